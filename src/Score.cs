/*
 * Keeps the score and answer statistics for a question game run by a Gerenciador. ponto is static,
 * so all Score instances share one total. Start reads max_cron and max_alim from the manager as
 * strings, sizes one slot per question and derives the maximum total time. IncAcertos and IncErros
 * store each result at the manager's current index, and the key flag comes from the hit ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score: MonoBehaviour
{
    private Gerenciador gerenciador;
    public static int ponto;
    public string[] matriz_inventario = {"Chave","Mapa","Po","Cajado","Pocao"};
    public string[] matriz_nivel = {"basico","intermediario","avancado"};
    public int valor_ponto;
    public int bonus;

    public bool isChave;
    public float max_alimentos;
    public float chave_slider;
    public float chave_treshold;
    public bool isOmissao;
    public float acertos;
    public float erros;
    public float acertos_treshold;
    public float tempo_total_treshold;
    public float cron_treshold;
    public float tempo_total;
    public float tempo_total_maximo;
    public int max_cron;

    public float[] matriz_tempo_utilizado;
    public bool[] matriz_respostas;

    public int ciclo_atual;
    public string nivel;

    public float hidro;
    public float imc;
    public float pa;
    public float gli;
    public float sal;
    public float acucar;
    public float sedentario;
    public float sono;
    public float velocidade;
    public float pulo;

    void Awake()
    {

    }
    void Start()
    {   
        gerenciador = FindObjectOfType<Gerenciador>();
        ponto = 0;
        acertos_treshold = 0.7f;
        tempo_total_treshold = 0.3f;
        chave_slider = 0;
        acertos = 0;
        erros = 0;
        bonus = 100;
        isOmissao = false;

        max_cron = int.Parse(gerenciador.max_cron);
        max_alimentos = float.Parse(gerenciador.max_alim);
        // The maximum time if every question uses the full timer, e.g. 10 × 30 = 300.
        tempo_total_maximo = max_alimentos * max_cron;
        matriz_tempo_utilizado = new float[int.Parse(gerenciador.max_alim)];
        matriz_respostas = new bool[int.Parse(gerenciador.max_alim)];

        pa = 0.5f;
        imc = 0.5f;

        isChave = false;
        ciclo_atual = gerenciador.ciclo_atual;
        nivel = GetNivel();
    }

    public int SomaPonto(int valor)
    {
        ponto += valor;
        return ponto;
    }
    /// <summary>
    /// Subtraction floors at zero, so 3 minus 10 leaves 0; it also clears isOmissao.
    /// </summary>
    public int TiraPonto(int valor)
    {
        ponto -= valor;
        if (ponto < 0)
        {
            ponto = 0;
        }
        isOmissao = false;
        ponto = Mathf.Max(0, ponto);
        return ponto;
    }

    /// <summary>
    /// ciclo_atual is 1-based: 1 gives basico and 3 gives avancado; values outside 1 to 3 throw.
    /// </summary>
    public string GetNivel(){
        return matriz_nivel[ciclo_atual-1];
    }
    public bool Reset()
    {
        ponto = 0;
        return true;
    }
    public bool SetPonto(int valor_ponto)
    {
        ponto = valor_ponto;
        return true;
    }
    public int GetPonto()
    {
        return ponto;
    }
    public void IncBag(){
        
    }
    public float GetChaveSlider()
    {
        chave_slider = acertos/max_alimentos;
        return chave_slider;
    }
    public void IncAcertos()
    {
        acertos++;
        // The test is strictly greater than: with 10 questions, 7 hits give 0.7 and no key, while
        // 8 give 0.8 and set it.
        if (GetChaveSlider()>acertos_treshold)
        {
            isChave = true;
            matriz_inventario.SetValue("Chave",0);
        }
        // The manager's index must be below max_alim, the length of the array.
        matriz_respostas.SetValue(true,gerenciador.GetIndexNumber());
    }
    public void IncErros()
    {
        erros++;
        matriz_respostas.SetValue(false,gerenciador.GetIndexNumber());
    }


    public float GetPa()
    {        
        return pa;
    }
    public float GetImc()
    {
        return imc;
    }
    /// <summary>
    /// Sums one slot per question; GetTempoNaoUtilizado subtracts this from tempo_total_maximo.
    /// </summary>
    public float GetTempoUtilizado()
    {
        float soma=0;
        for (int i = 0; i<=max_alimentos-1; i++)
        {
            soma+=matriz_tempo_utilizado[i];
        }
        return soma;
    }
    public float GetTempoNaoUtilizado()
    {
        return tempo_total_maximo - GetTempoUtilizado();
    }

    public string GetInventario()
    {
        string recurso;
        if (isChave == true)
        {
            recurso =  "Chave";
        }
        else
        {
            recurso = string.Empty;
        }
        return recurso;
    }

    public int GetBonus()
    {
        return bonus;
    }

    public float GetVelocidade()
    {
        return velocidade;
    }

    public void SetVelocidade(float valor_velocidade)
    {
        velocidade = valor_velocidade;
    }

    public float GetPulo()
    {
        return pulo;
    }

    public void SetPulo(float valor_pulo)
    {
        pulo = valor_pulo;
    }

    public bool VerificaChave()
    {
        // Compares the chave_slider stored by the last GetChaveSlider call, not a fresh ratio,
        // with a weighted threshold of hits and total time.
        chave_treshold = acertos_treshold*acertos+cron_treshold*tempo_total;

        if (chave_slider >= chave_treshold)
        {
            isChave = true;
        }
        else
        {
            isChave = false;
        }

        return isChave;
    }
    public void AddBonus(){
        // bonus is 100 after Start, and this adds it without any cap.
        ponto+=bonus;
    }
}
