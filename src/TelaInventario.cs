using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Inventory screen: shows whether the key was won and sets sairTela when timeLeft runs out; at the
/// end of a classification round escolha_basico_N it then loads the platform phase platN.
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
            string cena = SceneManager.GetActiveScene().name;
            if (cena.StartsWith("escolha_basico_")) {
                SceneManager.LoadScene("plat" + cena.Substring("escolha_basico_".Length));
            }
        }
    }
}
