using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the progress slider and shows how many questions remain in the list.
/// </summary>
public class ControleSlider : MonoBehaviour
{
    public Slider sliderContador;
    public GerenciadorMG2 gerenciador;
    public float valor;
    public Text TextoQtd;

    // Start is called before the first frame update
    void Start()
    {
        gerenciador = FindObjectOfType<GerenciadorMG2>();

        valor = 0;
        sliderContador.minValue = 0;
        // Fixed scale of 10; SetMaxValue is the only place that can change it.
        sliderContador.maxValue = 10;
    }

    // Update is called once per frame
    void Update()
    {
        sliderContador.value = valor;
        // Counts down as answered questions are removed from the front of the list.
        TextoQtd.text = gerenciador.infoPergunta.Count.ToString();
    }

    void SetMaxValue(float max_valor){
        sliderContador.maxValue = max_valor;
    }
}
