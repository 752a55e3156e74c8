/*
 * Runs a food-processing quiz as a state machine keyed by strings and stepped once per frame in
 * Update. Awake binds the shared gameData record to the Log and hides every screen except the
 * slider. Start reads the cycle settings for nivel, builds max_alim questions with GerarPerguntas
 * and makes the first one current. In each state, Update opens one canvas, then waits across
 * frames until that screen reports a result through feedback or sairTela, logging each answer
 * before it moves on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class GerenciadorMG2 : MonoBehaviour {

    public int miniGame = 2;

    public Log log;
    public LeAlimentosCSV alimentos;
    public LeCiclosCSV ciclos;

    public GameObject canvasTelaPergunta;
    public GameObject canvasTelaResposta;
    public GameObject canvasTelaFeedback;
    public GameObject canvasSlider;
    public GameObject canvasTelaInventario;

    public TelaPergunta telaPergunta;
    public TelaResposta telaResposta;
    public TelaFeedback telaDesempenho;
    public TelaInventario telaInventario;

    public int max_alim;
    public float taxa_in;
    public float taxa_pro;
    public float taxa_ultra;
    public int max_cron;
    public int alimentos_disponiveis;
    public int qtdPerguntas;
    public int nivel;

    public int indiceAlimento;
    /// <summary>
    /// Pending questions, with the current one at index 0; Update removes the front entry only
    /// after its answer screen closes, and the last entry is never removed.
    /// </summary>
    public List<RowPergunta> infoPergunta;
    public AudioClip coin;
    public AudioClip shock;
    private AudioSource som;

    /// <summary>
    /// Holds pergunta, correto, incorreto, tempoEsgotou, Inventario or Feedback; Update matches
    /// these exact strings, so any other value makes it do nothing.
    /// </summary>
    public string estadoAtual;

    public RowPergunta infoAtual;
    public int tempo;
    public string textoPergunta;
    public string textoAlimento1;
    public string textoAlimento2;
    public Sprite imagem1;
    public Sprite imagem2;

    public GameObject GOdados;
    public gameData dados;

    void Awake() {
        dados = GOdados.GetComponent<gameData>();

        // Keeps id, nome and nivel from the existing general record and sets the other fields to
        // fixed values; it runs before setDadosToLog, so the Log copies pontuacao from the rebuilt
        // record.
        dados.setGeral(dados.geral.id, dados.geral.nome, 0, 2, dados.geral.nivel, 0.0f, 0.0f, 0, 0, 0, 0.0f);

        log = GetComponent<Log>();

        log.setDadosToLog(dados);
        estadoAtual = "pergunta";

        canvasTelaResposta.SetActive(false);
        canvasTelaPergunta.SetActive(false);
        canvasTelaFeedback.SetActive(false);
        canvasTelaInventario.SetActive(false);
        canvasSlider.SetActive(true);
    }

    void Start() {
        estadoAtual = "pergunta";

        alimentos = GetComponentInChildren<LeAlimentosCSV>();
        ciclos = GetComponentInChildren<LeCiclosCSV>();
        infoPergunta = new List<RowPergunta>();

        som = FindObjectOfType<AudioSource>();

        alimentos_disponiveis = AlimentoInfo.totalAlimentos;

        // Each setting is parsed from the cycle row looked up by nivel as text; a non-numeric
        // field makes Parse throw, which ends Start before any question exists.
        max_alim = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_alim);
        taxa_in = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_in);
        taxa_pro = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_pro);
        taxa_ultra = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_ultra);
        max_cron = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_cron);

        GerarPerguntas();

        infoAtual = infoPergunta[0];

        telaPergunta = canvasTelaPergunta.GetComponent<TelaPergunta>();
        telaResposta = canvasTelaResposta.GetComponent<TelaResposta>();
        telaDesempenho = canvasTelaFeedback.GetComponent<TelaFeedback>();
    }

    void Update() {
        switch (estadoAtual) {
        case "pergunta":
            // Entering a question makes the front entry current and opens its canvas; later frames
            // wait until the screen sets feedback to anything other than -1.
            if (!canvasTelaPergunta.activeInHierarchy) {
                infoAtual = infoPergunta[0];
                canvasTelaPergunta.SetActive(true);
            }
            else if(telaPergunta.feedback != -1){
                canvasTelaPergunta.SetActive(false);
                // feedback is checked against ladoCorreto (0 or 1) first, and 2 then means time
                // ran out. A correct answer scores 7 and a wrong one -3, and the response time is
                // max_cron minus the screen's remaining tempo, e.g. 30 - 22 = 8.
                if (telaPergunta.feedback == infoAtual.ladoCorreto) {
                    estadoAtual = "correto";
                    som.PlayOneShot(coin);
                    log.addLog(new LogRow(true, max_cron - telaPergunta.tempo, 7, DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),infoAtual, nivel));
                } else if (telaPergunta.feedback == 2) {
                    Debug.Log("Tempo esgotado!");
                    estadoAtual = "tempoEsgotou";
                    // A timeout scores -5, records a constant 30 as the response time and plays no
                    // sound.
                    log.addLog(new LogRow(false, 30f, -5, DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),infoAtual, nivel));
                } else {
                    estadoAtual = "incorreto";
                    som.PlayOneShot(shock);
                    log.addLog(new LogRow(false, max_cron - telaPergunta.tempo, -3, DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),infoAtual, nivel));
                }
            }
            break;
        case "tempoEsgotou":
        case "incorreto":
        case "correto":
            if (!canvasTelaResposta.activeInHierarchy) {
                canvasTelaResposta.SetActive(true);
            }else if (telaResposta.sairTela) {
                canvasTelaResposta.SetActive(false);
                // With max_alim 10, the first nine answers each remove their question; after the
                // tenth, Count is 1 and the state goes to Inventario with that entry still in
                // place.
                if (infoPergunta.Count > 1) {
                estadoAtual = "pergunta";
                infoPergunta.RemoveAt(0);
                } else {
                    estadoAtual = "Inventario";
                }
            }
            break;
        case "Feedback":
            if (!canvasTelaFeedback.activeInHierarchy && !telaDesempenho.sairTela) {
                canvasTelaFeedback.SetActive(true);
            } else if (telaDesempenho.sairTela) {
                estadoAtual = "Inventario";
            }
            break;
        case "Inventario":
            // The float cast avoids integer division: 7 hits out of 10 gives 0.7 and passes, while
            // 6 gives 0.6 and fails.
            bool passou = (float)log.totalAcertos/max_alim >= 0.7f;
            if (!canvasTelaInventario.activeInHierarchy && !telaInventario.sairTela) {
                canvasTelaInventario.SetActive(true);
                telaInventario.passouFase = passou;
                telaInventario.timeLeft = 10;
            } else if (telaInventario.sairTela) {
                estadoAtual = "Feedback";
            }
            break;
        }
    }

    /// <summary>
    /// Builds max_alim questions, each pairing a food id1 whose np type still has quota with an
    /// unused food id2 of a different type; id1 is always the answer.
    /// </summary>
    void GerarPerguntas() {
        bool[] alimentoUsado = new bool[(AlimentoInfo.totalAlimentos + 1)];

        for (int i = 0; i < (AlimentoInfo.totalAlimentos + 1); i++) {
            alimentoUsado[i] = false;
        }

        int[] qtdPorTipo = { 0, 0, 0 };
        int[] qtdTotalPorTipo = { 0, 0, 0 };

        // Quota per np type: for example, max_alim 10 with taxa_in 0.3 and taxa_pro 0.2 gives 3
        // and 2, and type 2 takes the remaining 5. Mathf.Round sends .5 to the even neighbour, so
        // 2.5 becomes 2.
        qtdTotalPorTipo[0] = (int) Mathf.Round(taxa_in*max_alim);
        qtdTotalPorTipo[1] = (int) Mathf.Round(taxa_pro*max_alim);
        qtdTotalPorTipo[2] = max_alim - (qtdTotalPorTipo[0] + qtdTotalPorTipo[1]);

        for (int i = 0; i < max_alim; i++) {
            bool repetido;
            int id1 = 0, id2 = 0;
            int np1 = 0, np2 = 0;
            // Redraws until id1 is unused and its type has quota left; continue jumps to the while
            // test, where repetido set to false repeats the loop. The loop only ends once such a
            // food can be found.
            do {
                repetido = true;
                id1 = UnityEngine.Random.Range(1, AlimentoInfo.totalAlimentos+1);

                if (alimentoUsado[id1]) {
                    repetido = false;
                    continue;
                }

                // Catalog lookups are zero-based while ids start at 1; np indexes the three quota
                // arrays, so it must be 0, 1 or 2.
                np1 = AlimentoInfo.valueOf(id1-1).np;

                if (qtdPorTipo[np1] < qtdTotalPorTipo[np1]) {
                    qtdPorTipo[np1]++;
                    do {
                        id2 = UnityEngine.Random.Range(1, AlimentoInfo.totalAlimentos+1);
                        np2 = AlimentoInfo.valueOf(id2-1).np;
                    } while ((alimentoUsado[id2]) || (np1 == np2));
                } else {
                    repetido = false;
                }
            } while (!repetido);

            alimentoUsado[id1] = true;
            alimentoUsado[id2] = true;

            // The prompt asks for whichever end of the pair id1 sits at: np1 2 against np2 0 gives
            // mais, so id1 is the right pick.
            string paraPergunta = np1 > np2 ? "mais" : "menos";

            // Range(0, 2) yields 0 or 1, and id1 goes on that side; for example, ladoCorreto 1
            // gives alimento {id2, id1}.
            int ladoCorreto = UnityEngine.Random.Range(0, 2);
            int[] alimento = new int[2];

            if (ladoCorreto == 0) {
                alimento[0] = id1;
                alimento[1] = id2;
            } else {
                alimento[0] = id2;
                alimento[1] = id1;
            }

            Sprite imagem1 = Resources.Load<Sprite>(alimento[0].ToString());
            Sprite imagem2 = Resources.Load<Sprite>(alimento[1].ToString());

            float tempo = max_cron;
            string np1Nome = AlimentoInfo.valueOf(alimento[0]-1).nome;
            string np2Nome = AlimentoInfo.valueOf(alimento[1]-1).nome;

            string textoPergunta = "Escolha o alimento "+paraPergunta+" processado";
            string textoResposta = "O alimento "+AlimentoInfo.valueOf(id1-1).nome+" é "+paraPergunta+" processado que "+AlimentoInfo.valueOf(id2-1).nome;
            string infoNp = id1 + " eh " + paraPergunta + " processado que " + id2;
            string np1str = AlimentoInfo.valueOf(alimento[0]-1).np.ToString();
            string np2str = AlimentoInfo.valueOf(alimento[1]-1).np.ToString();

            infoPergunta.Add(new RowPergunta(alimento, ladoCorreto, imagem1, imagem2, textoPergunta, textoResposta,
                                            np1Nome, np2Nome, tempo, infoNp, np1str, np2str));
            Debug.Log("Pergunta "+i+":");
            Debug.Log("              Alimento correto: "+AlimentoInfo.valueOf(id1-1).item
                                        +" "+AlimentoInfo.valueOf(id1-1).nome);
            Debug.Log("              Alimento errado:  "+AlimentoInfo.valueOf(id2-1).item
                                        +" "+AlimentoInfo.valueOf(id2-1).nome);
            Debug.Log("informação do alimento correto: "+paraPergunta+" processado");
            Debug.Log("-----------------------------------------------------");
        }

        alimentoUsado = null;
    }
}
