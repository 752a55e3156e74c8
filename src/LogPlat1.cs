/*
 * Collects per-event rows for a platform level and writes them out. Gameplay code passes each
 * LogPlatRow to addLog, which appends it and keeps that row's score. saveToFile turns every row
 * into a 19-column string array and appends them under a header to a semicolon-separated CSV in
 * the streaming assets folder. When the player is logged in, it also posts each row to a web
 * script through the saveToDB coroutine. Player id, name and level come from the shared gameData
 * object found in Awake.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LogPlat1 : MonoBehaviour
{
    /// <summary>
    /// Rows in the order addLog received them; saveToFile reads this list without clearing it, so a
    /// second call writes the same rows again.
    /// </summary>
    public List<LogPlatRow> logList;
    /// <summary>
    /// Holds the score of the most recently added row, not a sum of rows.
    /// </summary>
    public int pontuacao;
    /// <summary>
    /// Starts at -1; PlatFeedBackControl treats any value other than 0 as a passed phase.
    /// </summary>
    public int passouFase = -1;

    public float[] medidores;

    public float cronometro;

    public gameData dados;

    /// <summary>
    /// Active scene name captured in Awake; it becomes the CSV file stem and the table name sent to
    /// the server.
    /// </summary>
    private string nome_cena;

    void Awake()
    {
        // Needs a scene object named "GameData" carrying gameData; if none exists, Find returns
        // null and GetComponent throws.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        nome_cena = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        Debug.Log(dados.geral.pontuacao.ToString());
    }

    public void addLog(LogPlatRow aux)
    {
        logList.Add(aux);
        // Overwritten on every call, so after three rows scoring 10, 20 and 15 it holds 15.
        pontuacao = aux.pontuacao;
    }

    public int saveToFile()
    {
        // The field itself is changed, so this renaming sticks for later calls and for saveToDB;
        // scene "minigame2" writes mg2.csv.
        if (nome_cena.Equals("minigame2"))
        {
            nome_cena = "mg2";
        }
        string filePath = Application.streamingAssetsPath + "/" + nome_cena + ".csv";

        string delimiter = ";";

        int totalPontuacao = 0;

        // Each row array is sized from this header, so its 19 entries fix the column count and
        // order used below and in saveToDB.
        string[] tituloLog = { "Data", "Id", "Nome", "Nivel", "Id Alimento", "Descricao", "NP", "GA", "Kcal", "Hidra", "PA", "Glic", "In Natura", "Processado",
        "Ultraprocessados", "Total", "Pontuacao", "Tempo", "Eficiência"};

        string[][] listaLog = new string[logList.Count][];

        for (int i = 0; i < logList.Count; i++)
        {
            int alimento = logList[i].alimento;
            totalPontuacao += logList[i].pontuacao;

            listaLog[i] = new string[tituloLog.Length];
            listaLog[i][0] = logList[i].timeStamp;
            listaLog[i][1] = dados.geral.id;
            listaLog[i][2] = dados.geral.nome;
            listaLog[i][3] = dados.geral.nivel.ToString();

            // Codes -1 to -5 are reserved for non-food events and get a fixed description; any
            // other code is looked up through AlimentoInfo for its name and NP.
            if (alimento != -1 && alimento != -2 && alimento != -3 && alimento != -4 && alimento != -5)
            {
                listaLog[i][4] = alimento.ToString();
                listaLog[i][5] = AlimentoInfo.valueOf(alimento).nome;
                listaLog[i][6] = AlimentoInfo.valueOf(alimento).np.ToString();
            } 
            else if (alimento == -1)
            {
                listaLog[i][4] = "----";
                listaLog[i][5] = "Garrafa de agua";
                listaLog[i][6] = "----";
            }
            else if (alimento == -2)
            {
                listaLog[i][4] = "----";
                listaLog[i][5] = "Sal";
                listaLog[i][6] = "----";
            }
            else if (alimento == -3)
            {
                listaLog[i][4] = "----";
                listaLog[i][5] = "Acucar";
                listaLog[i][6] = "----";
            }
            else if (alimento == -4)
            {
                listaLog[i][4] = "----";
                listaLog[i][5] = "Sedentario";
                listaLog[i][6] = "----";
            }
            else if (alimento == -5)
            {
                listaLog[i][4] = "----";
                listaLog[i][5] = "Sono";
                listaLog[i][6] = "----";
            }

            // The GA column is always written as a placeholder.
            listaLog[i][7] = "----";
            // Meters 0 to 3 fill the Kcal, Hidra, PA and Glic columns, so each row needs at least
            // four meters; ToString uses the current culture's decimal separator.
            listaLog[i][8] = logList[i].medidores[0].ToString("0.00");
            listaLog[i][9] = logList[i].medidores[1].ToString("0.00");
            listaLog[i][10] = logList[i].medidores[2].ToString("0.00");
            listaLog[i][11] = logList[i].medidores[3].ToString("0.00");
            listaLog[i][12] = logList[i].Qin.ToString();
            listaLog[i][13] = logList[i].Qpro.ToString();
            listaLog[i][14] = logList[i].Qultra.ToString();
            listaLog[i][15] = logList[i].total.ToString();
            listaLog[i][16] = logList[i].pontuacao.ToString();
            listaLog[i][17] = logList[i].tempo.ToString("0.00");
            listaLog[i][18] = logList[i].eficienciaColeta.ToString("0.00");
            Debug.Log("ESTOU LOGADO  ? : " + DataBaseManagement.isLogado());

            // Each row starts its own coroutine, so N rows send N separate requests.
            if (DataBaseManagement.isLogado())
            {
                // StartCoroutine runs saveToDB up to its first yield, which sends the request;
                // the coroutine waits for the answer, so the main thread goes on.
                StartCoroutine(saveToDB(listaLog[i], nome_cena));
            }
               
        }

        StringBuilder sb = new StringBuilder();

        // The header is appended on every call, so each saved batch in the file begins with its
        // own header line.
        sb.AppendLine(string.Join(delimiter, tituloLog));


        for (int i = 0; i < logList.Count; i++)
        {
            sb.AppendLine(string.Join(delimiter, listaLog[i]));
        }

       // AppendAllText creates the file if it is absent; text is written as ISO-8859-1, so
       // characters outside that set are replaced by the encoder's fallback.
       File.AppendAllText(filePath, sb.ToString(), Encoding.GetEncoding("ISO-8859-1"));

        // Returns 1 on every path that reaches here.
        return 1;
    }

    /// <summary>
    /// Assigned by each saveToDB run before it yields, so it refers to the request started most
    /// recently.
    /// </summary>
    private WWW www;
    /// <summary>
    /// Sends one row as form fields; the array indices follow tituloLog, so adding a column means
    /// updating both places.
    /// </summary>
    private System.Collections.IEnumerator saveToDB(string[] dado_coletado, string nome_cena)
    {
        WWWForm form = new WWWForm();
        form.AddField("nome_tabela", nome_cena);
        form.AddField("Data", dado_coletado[0]);
        form.AddField("Id", dado_coletado[1]);
        // Nome and Descricao are encoded as ISO-8859-1, matching the CSV file's encoding.
        form.AddField("Nome", dado_coletado[2], System.Text.Encoding.GetEncoding("ISO-8859-1"));
        form.AddField("Nivel", dado_coletado[3]);
        form.AddField("Id_Alimento", dado_coletado[4]);
        form.AddField("Descricao", dado_coletado[5], System.Text.Encoding.GetEncoding("ISO-8859-1"));
        form.AddField("NP", dado_coletado[6]);
        form.AddField("GA", dado_coletado[7]);
        form.AddField("KCAL", dado_coletado[8]);
        form.AddField("HIDRA", dado_coletado[9]);
        form.AddField("PA", dado_coletado[10]);
        form.AddField("GLIC", dado_coletado[11]);
        form.AddField("In_Natura", dado_coletado[12]);
        form.AddField("Processados", dado_coletado[13]);
        form.AddField("Ultraprocessados", dado_coletado[14]);
        form.AddField("Total", dado_coletado[15]);
        form.AddField("Pontuacao", dado_coletado[16]);
        form.AddField("Tempo", dado_coletado[17]);
        form.AddField("Eficiencia", dado_coletado[18]);
    

        www = new WWW("https://gamedata.example/scripts/SetDadosPlat.php", form);
        // Yielding the WWW suspends the coroutine until the request finishes, after which the
        // response text is logged.
        yield return www;
        Debug.Log("RETORNO " + www.text);
     
    }

    /// <summary>
    /// Replaces each character of comAcentos with the character at the same index in semAcentos;
    /// both strings have 46 characters. Example: "Açúcar" becomes "Acucar", and characters not in
    /// the table are left unchanged.
    /// </summary>
    public string removerAcentos(string texto)
    {
        string comAcentos = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
        string semAcentos = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";
        for (int i = 0; i < comAcentos.Length; i++)
        {
            texto = texto.Replace(comAcentos[i].ToString(), semAcentos[i].ToString());
        }
        return texto;


    }

 }
