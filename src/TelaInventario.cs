using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory screen: shows whether the key was won and sets sairTela when timeLeft runs out.
/// </summary>
public class TelaInventario : MonoBehaviour {

    public Text textoChave;

    public bool sairTela;
    public bool passouFase;
    public float timeLeft;

    // passouFase is set just after activation, so it is read here rather than in OnEnable.
    void Start() {
        textoChave.text = passouFase ? "Você ganhou a chave!" : "Você não ganhou a chave.";
    }

    void Update() {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0) {
            sairTela = true;
        }
    }
}
