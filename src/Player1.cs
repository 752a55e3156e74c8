using UnityEngine;

/// <summary>
/// The player of the platform phases: collects what the spawners throw, moves the meters, logs each
/// pickup and ends the phase, passed or failed, by activating the feedback screen.
/// </summary>
public class Player1 : MonoBehaviour
{
    public float speed = 5;
    public int fase = 1; // fase da cena: 1 em plat1
    public int minIn, minPro, maxUltra;
    public float intervaloToWin, percentualColetaAlimentosToWin;
    public float valorMedidor = 10; // quanto cada coleta move um medidor
    public GameObject platFeedBack;
    public LogPlat1 log;

    private int pontuacao;
    private int Qin, Qpro, Qultra;
    private float eficienciaColeta;
    private gameData dados;

    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        // The spawners and PlatFeedBackControl read the phase from gameData.
        dados.geral.fase = fase;
        pontuacao = dados.geral.pontuacao;
        log.medidores = new float[4]; // Kcal, Hidra, PA, Glic
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }

        log.cronometro -= Time.deltaTime;
        if (log.cronometro <= 0)
        {
            FimDeFase(0);
        }
    }

    /// <summary>
    /// A food counts by its np; water, salt, sugar and sedentary are logged with the codes -1 to -4.
    /// Anything else (the floor) is ignored.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        int codigo;
        Alimento alimento = col.gameObject.GetComponent<Alimento>();
        if (alimento != null)
        {
            codigo = alimento.GetItem() - 1;
            pontuacao += alimento.GetValorAlimento(codigo);
            int natureza = AlimentoInfo.valueOf(codigo).np;
            if (natureza == 0)
            {
                Qin++;
            }
            if (natureza == 1)
            {
                Qpro++;
            }
            if (natureza == 2)
            {
                Qultra++;
            }
            log.medidores[0] += valorMedidor;
        }
        else if (col.gameObject.GetComponent<Agua>() != null)
        {
            codigo = -1;
            log.medidores[1] += valorMedidor;
        }
        else if (col.gameObject.GetComponent<Sal>() != null)
        {
            codigo = -2;
            log.medidores[2] += valorMedidor;
        }
        else if (col.gameObject.GetComponent<Acucar>() != null)
        {
            codigo = -3;
            log.medidores[3] += valorMedidor;
        }
        else if (col.gameObject.GetComponent<Sedentario>() != null)
        {
            codigo = -4;
            log.medidores[0] -= valorMedidor;
        }
        else
        {
            return;
        }

        // Collected over spawned; nothing spawned yet counts as 0.
        float lancados = dados.geral.totalIn + dados.geral.totalPro + dados.geral.totalUltra;
        eficienciaColeta = lancados > 0 ? (Qin + Qpro + Qultra) / lancados : 0;

        log.addLog(new LogPlatRow(System.DateTime.Now.ToString(), codigo, Qin, Qpro, Qultra, Qin + Qpro + Qultra, pontuacao,
            (float[])log.medidores.Clone(), log.cronometro, eficienciaColeta));

        if (Qin >= minIn && Qpro >= minPro)
        {
            FimDeFase(1);
        }
        else if (Qultra >= maxUltra)
        {
            FimDeFase(0);
        }
    }

    /// <summary>
    /// Activating PlatFeedBackControl saves the log, stops the spawners and shows the end screens.
    /// </summary>
    void FimDeFase(int passou)
    {
        log.passouFase = passou;
        dados.SetPercentualColeta(eficienciaColeta);
        platFeedBack.SetActive(true);
        enabled = false;
    }
}
