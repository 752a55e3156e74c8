using UnityEngine;
public class Player1 : MonoBehaviour
{
    public int minIn, minPro, maxUltra;
    public float intervaloToWin, percentualColetaAlimentosToWin;
}
