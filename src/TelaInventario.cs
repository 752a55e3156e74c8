using UnityEngine;
public class TelaInventario : MonoBehaviour
{
    public bool sairTela;
    public bool passouFase;
    public float timeLeft;
    public int feedback = -1;
    public float tempo;
}
