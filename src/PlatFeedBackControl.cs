/*
 * Runs the end-of-platform feedback screen. Enabling the component saves the level log, cancels
 * pending invokes, hides the platform objects and both panels, and updates the checkpoint save.
 * Start then reads the pass flag from the log and fills the inventory panel with title, character
 * and sound. It also fills the performance panel with counts, meters, score and timer. Update
 * shows the inventory panel first and switches to the performance panel once its close button is
 * pressed; that panel's button loads the next or the same phase's choice scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatFeedBackControl : MonoBehaviour
{
    public GameObject GOInventario;
    public GameObject GODesempenho;
    public GameObject GOObjetosPlataforma;
    public GameObject GOGameOver;
    public GameObject plataforma;

    public InstanciadorMago instanciadorAstutor;
    public InstanciadorBruxa instanciadorBruxa;
    public Player1 player;
    public LogPlat1 log;

    /// <summary>
    /// Set in Start from log.passouFase and read by both panels and by exitTelaDesempenho.
    /// </summary>
    public bool passouFase = false;

    public Text infotxt;
    public Text txtPlataforma;

    /// <summary>
    /// Indexed by phase minus one, so phases 1 to 5 are expected; phase 5 reads "o jogo".
    /// </summary>
    public string[] fase = { "a primeira fase", "a segunda fase", "a terceira fase", "a quarta fase", "o jogo" };
    /// <summary>
    /// Indexed directly by dados.geral.nivel, so levels 0 to 2 are expected.
    /// </summary>
    public string[] nivel = { "Básico", "Intermediário", "Avançado" };

    /// <summary>
    /// Together with sairTelaInventario, this drives which panel Update shows.
    /// </summary>
    public bool sairTelaDesempenho = false;

    // Desempenho
    public int Nivel;
    public int contIn;
    public int contPro;
    public int contUltra;
    public float Kcal;
    public float Hidra;
    public float PA;
    public float Glic;
    public int pontuacao;
    public Button botaoSairDesempenho;
    public Button botaoIrParaMenu;
    public int fase_atual;

    /// <summary>
    /// Needs at least two images: index 0 is shown on a pass and index 1 on a fail.
    /// </summary>
    public Image[] personagen;
    public Text txtTitulo;
    public Button botaoSairInv;
    public bool sairTelaInventario = false;

    public gameData dados;

    public AudioSource audioSource;
    public AudioClip audioClipPalmas;
    public AudioClip audioClipGrilo;


    public bool versaoBeta = false;

    public CheackPoint cp;

    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        audioSource = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Logging happens before anything else on enable, and only here: the file is appended to.
        CancelInvoke();
        log.saveToFile();
        // Stops pending Invoke calls on both spawners, as CancelInvoke above does for this
        // component.
        instanciadorAstutor.CancelInvoke();
        instanciadorBruxa.CancelInvoke();
        GOObjetosPlataforma.SetActive(false);
        // Both panels start hidden; Update activates the inventory panel on the first frame after
        // this.
        GODesempenho.SetActive(false);
        GOInventario.SetActive(false);
        editaSaveFile();



    }

    // Use this for initialization
    void Start()
    {
        //Espaço para comentar fases que não estarão na beta
        versaoBeta = false;

        // Must be set before initTelaDesempenho, because the meter lines shown depend on it.
        fase_atual = dados.geral.fase; // faseAtual = 1,2,3,4 ou 5


        //atenção
        //passouFase
        // 0 = false
        // 1 = true
        // -1 = player ainda não jogou

        passouFase = (log.passouFase == 0) ? false : true;



        // Both init calls read passouFase and fase_atual, so they must stay after those
        // assignments; a log.passouFase still at -1 also yields true here.
        initTelaDesempenho();
        initTelaInventario();

        // Zeroes the PA and Glic fields for phases whose screen omits those meters; the panel text
        // reads row.medidores instead.
        if (fase_atual == 1)
        {
            PA = 0;
            Glic = 0;
        }
        if (fase_atual == 2)
        {
            Glic = 0;
        }


    }

    void initTelaDesempenho()
    {
        LogPlatRow row;
        // With no logged rows, a placeholder row is built from dados.geral.pontuacao,
        // log.medidores and log.cronometro with zero or empty values elsewhere.
        if (log.logList.Count == 0)
        {
            row = new LogPlatRow(string.Empty, 0, 0, 0, 0, 0, dados.geral.pontuacao, log.medidores, log.cronometro, 0);
        }
        else
        {
            row = log.logList[log.logList.Count - 1];
        }

        // Only the label differs; exitTelaDesempenho decides where to go from passouFase.
        if (passouFase)
        {
            botaoSairDesempenho.GetComponentInChildren<Text>().text = "Prosseguir";
        }
        else
        {
            botaoSairDesempenho.GetComponentInChildren<Text>().text = "Reniciar Fase";
        }
        botaoSairDesempenho.onClick.AddListener(exitTelaDesempenho);

        botaoIrParaMenu.onClick.AddListener(exitParaMenu);

        txtPlataforma.text = "Seu desempenho na Plataforma " + (dados.geral.fase) + " :";


        string aux = string.Empty;

        aux = aux + "Nível: " + nivel[dados.geral.nivel] + "\n\n";

        aux = aux + "In Natura ou Minimamente Processados.: " + row.Qin;
        // Strictly below the minimum is insufficient; with minIn 5, a count of 5 shows OK.
        if (row.Qin < player.minIn)
        {
            aux = aux + "    [Insuficiente]\n\n";
        }
        else
        {
            aux = aux + "    [OK]\n\n";
        }

        aux = aux + "Processados: " + row.Qpro;
        if (row.Qpro < player.minPro)
        {
            aux = aux + "    [Insuficiente]\n\n";
        }
        else
        {
            aux = aux + "    [OK]\n\n";
        }

        aux = aux + "Ultraprocessados: " + row.Qultra;
        // Reaching the limit already counts as over: with maxUltra 3, a count of 3 shows "Passou
        // do limite".
        if (row.Qultra >= player.maxUltra)
        {
            aux = aux + "    [Passou do limite] <==\n\n";
        }
        else
        {
            aux = aux + "    [OK]\n\n";
        }

        aux = aux + "Medidores\n";

        // Phase 1 shows Kcal and Hidra, phase 2 adds PA, and phases 3 and above add Glic.
        if (fase_atual >= 1)
        {
            aux = aux + "Kcal: " + row.medidores[0].ToString("0");
            // A meter whose absolute value is beyond intervaloToWin is reported as out of range,
            // and one within it as OK. Example: with intervaloToWin 10, a value of -5 shows "OK"
            // and 15 shows "Fora do intervalo".
            if (System.Math.Abs(row.medidores[0]) > player.intervaloToWin)
            {
                aux = aux + "    [Fora Do intervalo]\n";
            }
            else
            {
                aux = aux + "    [OK]\n";
            }

            aux = aux + "Hidra: " + row.medidores[1].ToString("0");
            if (System.Math.Abs(row.medidores[1]) > player.intervaloToWin)
            {
                aux = aux + "    [Fora do intervalo]\n";
            }
            else
            {
                aux = aux + "    [OK]\n";
            }
        }
        if (fase_atual >= 2)
        {
            aux = aux + "PA: " + row.medidores[2].ToString("0");
            if (System.Math.Abs(row.medidores[2]) > player.intervaloToWin)
            {
                aux = aux + "    [Fora do intervalo]\n";
            }
            else
            {
                aux = aux + "    [OK]\n";
            }
        }
        if (fase_atual >= 3)
        {
            aux = aux + "Glic: " + row.medidores[3].ToString("0");
            if (System.Math.Abs(row.medidores[3]) > player.intervaloToWin)
            {
                aux = aux + "    [Fora do intervalo]\n";
            }
            else
            {
                aux = aux + "    [OK]\n";
            }
        }

        aux = aux + "Pontuação: " + row.pontuacao + "\n";
        // The cast truncates toward zero, so 0.7 seconds left shows 0 and "Tempo acabou", as does
        // any negative value.
        aux = aux + "Cronometro: " + (int)(log.cronometro);
        if ((int)(log.cronometro) <= 0)
        {
            aux = aux + "    [Tempo acabou] <==\n\n";
        }
        else
        {
            aux = aux + "    [OK]\n";
        }

        // P1 multiplies by 100 with one decimal, so 0.853 shows about 85.3 %; the absolute value
        // is displayed, but the comparison below uses the signed value.
        aux = aux + "Percentual de Coleta: " + System.Math.Abs(dados.geral.eficienciaColeta).ToString("P1");
        if (dados.geral.eficienciaColeta < player.percentualColetaAlimentosToWin)
        {
            aux = aux + "    ";
        }
        else
        {
            aux = aux + "   \n";
        }

        infotxt.text = aux;
    }

    void initTelaInventario()
    {
        botaoSairInv.onClick.AddListener(exitTelaInventario);

        if (passouFase)
        {
            // Plays through the AudioSource taken from this object in Awake.
            audioSource.PlayOneShot(audioClipPalmas);

            personagen[0].enabled = true;
            personagen[1].enabled = false;
            txtTitulo.text = "Parabéns!\n Você concluiu " + fase[(dados.geral.fase) - 1] + "!";

        }
        else
        {
            audioSource.PlayOneShot(audioClipGrilo);

            personagen[0].enabled = false;
            personagen[1].enabled = true;
            txtTitulo.text = "Ops!\nVocê não conseguiu passar para a próxima fase!";
        }
    }

    void Update()
    {
        // Once both flags are true, Update stops switching panels.
        if (!sairTelaInventario || !sairTelaDesempenho)
        {
            // The activeInHierarchy checks keep SetActive from being called on every frame.
            if (!sairTelaInventario && !GOInventario.activeInHierarchy)
            {
                GODesempenho.SetActive(false);
                GOInventario.SetActive(true);
            }
            else if (sairTelaInventario && !GODesempenho.activeInHierarchy)
            {
                GOInventario.SetActive(false);
                GODesempenho.SetActive(true);
            }
        }

    }

    void exitTelaInventario()
    {
        sairTelaInventario = true;
    }

    void exitTelaDesempenho()
    {
        sairTelaDesempenho = true;
        // The platform object is destroyed before the scene load is requested.
        Destroy(plataforma);

        if (passouFase)
        {
            if (versaoBeta)
            {
                SceneManager.LoadScene("GameOver");
            }
            else
            {
                // Only on a pass is the latest row's score carried into the shared data for the
                // next scene.
                dados.geral.pontuacao = log.pontuacao;
                // Re-read from the shared data; phases 4 and 5 both lead to "final".
                fase_atual = dados.geral.fase;
                if (fase_atual == 1)
                {
                    SceneManager.LoadScene("escolha_basico_2");
                }
                if (fase_atual == 2)
                {
                    SceneManager.LoadScene("escolha_basico_3");
                }
                if (fase_atual == 3)
                {
                    SceneManager.LoadScene("escolha_basico_4");
                }
                if (fase_atual == 4)
                {
                    SceneManager.LoadScene("final");
                }
                if (fase_atual == 5)
                {
                    SceneManager.LoadScene("final");
                }
            }

        }
        else
        {
            // Nao passou fase Fase 1 ou 2 ou 3 ou 4

            if (fase_atual == 1)
            {
                // On a fail, the same phase's choice scene is reloaded; phase 5 matches none of
                // these branches, so no scene is loaded.
                SceneManager.LoadScene("escolha_basico_1");
            }
            if (fase_atual == 2)
            {
                SceneManager.LoadScene("escolha_basico_2");
            }
            if (fase_atual == 3)
            {
                SceneManager.LoadScene("escolha_basico_3");
            }
            if (fase_atual == 4)
            {
                SceneManager.LoadScene("escolha_basico_4");
            }
        }

    }

    void exitParaMenu()
    {
        SceneManager.LoadScene("menu");
    }

    void editaSaveFile()
    {
        // Maps scene names plat1 to plat5 to the numbers 1 to 5 passed to editFile; any other
        // scene name makes no call.
        if (SceneManager.GetActiveScene().name.Equals("plat1"))
        {
            cp.editFile(1);
        }
        if (SceneManager.GetActiveScene().name.Equals("plat2"))
        {
            cp.editFile(2);
        }
        if (SceneManager.GetActiveScene().name.Equals("plat3"))
        {
            cp.editFile(3);
        }
        if (SceneManager.GetActiveScene().name.Equals("plat4"))
        {
            cp.editFile(4);
        }
        if (SceneManager.GetActiveScene().name.Equals("plat5"))
        {
            cp.editFile(5);
        }
    }
}
