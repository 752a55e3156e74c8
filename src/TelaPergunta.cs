using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Question screen: shows GerenciadorMG2.infoAtual; feedback is -1 until the player picks the left
/// (0) or right (1) food, or 2 when tempo runs out.
/// </summary>
public class TelaPergunta : MonoBehaviour {

    public GerenciadorMG2 gerenciador;
    public Text textoPergunta;
    public Text textoAlimento1;
    public Text textoAlimento2;
    public Image imagem1;
    public Image imagem2;

    public int feedback = -1;
    public float tempo;

    void Awake() {
        gerenciador = FindObjectOfType<GerenciadorMG2>();
    }

    // Each activation is a new question: GerenciadorMG2 sets infoAtual just before activating.
    void OnEnable() {
        feedback = -1;
        tempo = gerenciador.infoAtual.tempo;
        textoPergunta.text = gerenciador.infoAtual.textoPergunta;
        textoAlimento1.text = gerenciador.infoAtual.textoAlimento1;
        textoAlimento2.text = gerenciador.infoAtual.textoAlimento2;
        imagem1.sprite = gerenciador.infoAtual.imagem1;
        imagem2.sprite = gerenciador.infoAtual.imagem2;
    }

    void Update() {
        // The clock stops once answered, so max_cron - tempo is the time the answer took.
        if (feedback == -1) {
            tempo -= Time.deltaTime;
            if (tempo <= 0) {
                tempo = 0;
                feedback = 2;
            }
        }
    }

    public void EscolheAlimento1() {
        feedback = 0;
    }

    public void EscolheAlimento2() {
        feedback = 1;
    }
}
