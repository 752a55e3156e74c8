using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Performance screen: shows the Log's totals; its button saves the Log and leaves for the menu.
/// </summary>
public class TelaFeedback : MonoBehaviour {

    public Log log;
    public Text textoAcertos;
    public Text textoErros;
    public Text textoPontos;
    public Text textoTempo;

    public bool sairTela;

    void Awake() {
        log = FindObjectOfType<Log>();
    }

    void OnEnable() {
        textoAcertos.text = log.totalAcertos.ToString();
        textoErros.text = log.totalErros.ToString();
        textoPontos.text = log.pontuacao.ToString();
        textoTempo.text = Mathf.Round(log.tempoTotal).ToString() + " s";
    }

    public void Sair() {
        sairTela = true;
        log.saveToFile();
        SceneManager.LoadScene("menu");
    }
}
