using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer screen: says whether the answer was right, wrong or out of time and shows why; the
/// continue button sets sairTela.
/// </summary>
public class TelaResposta : MonoBehaviour {

    public GerenciadorMG2 gerenciador;
    public Text textoResultado;
    public Text textoResposta;

    public bool sairTela;

    void Awake() {
        gerenciador = FindObjectOfType<GerenciadorMG2>();
    }

    // GerenciadorMG2 sets estadoAtual before activating, and infoAtual is still the answered question.
    void OnEnable() {
        sairTela = false;
        textoResposta.text = gerenciador.infoAtual.textoResposta;
        if (gerenciador.estadoAtual == "correto") {
            textoResultado.text = "Você acertou!";
        } else if (gerenciador.estadoAtual == "incorreto") {
            textoResultado.text = "Você errou!";
        } else {
            textoResultado.text = "Tempo esgotado!";
        }
    }

    public void Continua() {
        sairTela = true;
    }
}
