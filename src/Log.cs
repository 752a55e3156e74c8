/*
 * Records one LogRow per answered question and exports them. setDadosToLog binds a gameData
 * record, copying its pontuacao and zeroing the counters. addLog adds each row's time and points
 * and counts the row as a hit or a miss. saveToFile turns every row into semicolon-separated
 * fields and appends them under a header to a CSV named after the active scene; when a player is
 * logged in, it also posts each row through SaveToDb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Text;
using UnityEngine.Networking;

/// <summary>
/// One answer: whether it was right, seconds taken, points awarded, the question asked, a timestamp
/// as text and the level.
/// </summary>
[System.Serializable]
public class LogRow {
    public int nivel;
    public bool acertou;
    public float tempoResposta;
    public int pontos;
    public RowPergunta infoPergunta;
    public string timeStamp;

    public LogRow(bool acertou, float tempoResposta, int pontos, string timeStamp, RowPergunta infoPergunta, int nivel) {
        this.acertou = acertou;
        this.tempoResposta = tempoResposta;
        this.pontos = pontos;
        this.infoPergunta = infoPergunta;
        this.timeStamp = timeStamp;
        this.nivel = nivel;
    }
}

public class Log : MonoBehaviour {
    public int dificuldade;
    public int pontuacao;
    public float tempoTotal;
    public int totalAcertos;
    public int totalErros;
    /// <summary>
    /// Nothing here creates this list, so addLog needs it to exist already.
    /// </summary>
    public List<LogRow> logRespostas;

    private WWW www;
    public gameData dados;

    public void setDadosToLog(gameData dados) {
        this.dados = dados;
        this.pontuacao = dados.geral.pontuacao;
        this.tempoTotal = 0;
        this.totalErros = 0;
        this.totalAcertos = 0;
    }

    public void addLog(LogRow aux) {
        tempoTotal += aux.tempoResposta;
        pontuacao += aux.pontos;
        // A row counts as a hit only when pontos is positive. The total is floored after adding:
        // pontuacao 2 plus -3 gives -1, which is stored as 0.
        if (aux.pontos <= 0) {
            totalErros++;
        } else {
            totalAcertos++;
        }
        pontuacao = (pontuacao <= 0) ? 0 : pontuacao;
        logRespostas.Add(aux);
    }

    public void saveToFile() {
        Scene cena = SceneManager.GetActiveScene();

        string nomecena = cena.name;
        // The file name comes from the active scene; for example, a scene MG2 writes MG2.csv under
        // the streaming assets folder, and each save appends a new header line as well.
        string path = Application.streamingAssetsPath + "/" + nomecena +".csv";

        string delimiter = ";";
        // The Pontuacao column is a running sum of raw row points, not the floored total: rows of
        // 7, -3 and -5 show 7, 4 and -1.
        int pontos = 0;

        string[] indices =  new string[]{"Id",
                                        "Nome",
                                        "Idade",
                                        "Fase",
                                        "Nivel",
                                        "Data e Hora",
                                        "Pergunta",
                                        "Alimento 1",
                                        "Np1",
                                        "Alimento 2",
                                        "Np2",
                                        "Resposta",
                                        "Acertou",
                                        "Pontuacao",
                                        "Tempo para resposta"};
        string[][] linhas = new string[logRespostas.Count][];

        for (int i = 0; i < logRespostas.Count; i++) {
            pontos += logRespostas[i].pontos;
            // Field order matches indices, and SaveToDb reads fields 3 to 14 by these positions,
            // so both must change together.
            linhas[i] = new string[]{dados.geral.id,
                                    dados.geral.nome,
                                    dados.geral.nivel.ToString(),
                                    "2",
                                    logRespostas[i].nivel.ToString(),
                                    logRespostas[i].timeStamp,
                                    logRespostas[i].infoPergunta.textoPergunta,
                                    logRespostas[i].infoPergunta.alimento[0].ToString(),
                                    logRespostas[i].infoPergunta.np1.ToString(),
                                    logRespostas[i].infoPergunta.alimento[1].ToString(),
                                    logRespostas[i].infoPergunta.np2.ToString(),
                                    logRespostas[i].infoPergunta.infoNp,
                                    logRespostas[i].acertou.ToString(),
                                    pontos.ToString(),
                                    logRespostas[i].tempoResposta.ToString()};
            // Each upload runs as its own coroutine and is not awaited; the CSV is written whether
            // or not the uploads finish.
            if (DataBaseManagement.isLogado()) {
                StartCoroutine(SaveToDb(linhas[i]));
                Debug.Log("oi");
            }
            
        }

        StringBuilder sb = new StringBuilder();

        sb.AppendLine(string.Join(delimiter, indices));

        for (int i = 0; i < logRespostas.Count; i++) {
            sb.AppendLine(string.Join(delimiter, linhas[i]));
        }

        File.AppendAllText(path, sb.ToString(), Encoding.GetEncoding("ISO-8859-1"));
    }

    // COROUTINES ---------------------------------------------------------
    IEnumerator SaveToDb(string[] dados)
    {
        // Player id, name and age come from DataBaseManagement.jogador_selecionado rather than
        // from the row; text fields are encoded as ISO-8859-1 to match the CSV.
        WWWForm wf = new WWWForm();

        wf.AddField("id", DataBaseManagement.jogador_selecionado.id);
        wf.AddField("nome", DataBaseManagement.jogador_selecionado.nome +" "+DataBaseManagement.jogador_selecionado.sobrenome, Encoding.GetEncoding("ISO-8859-1"));
        wf.AddField("idade", DataBaseManagement.jogador_selecionado.idade);
        wf.AddField("fase", dados[3]);
        wf.AddField("nivel", dados[4]);
        wf.AddField("data", dados[5]);
        wf.AddField("pergunta", dados[6], Encoding.GetEncoding("ISO-8859-1"));
        wf.AddField("alimento1", dados[7], Encoding.GetEncoding("ISO-8859-1"));
        wf.AddField("np1", dados[8]);
        wf.AddField("alimento2", dados[9], Encoding.GetEncoding("ISO-8859-1"));
        wf.AddField("np2", dados[10]);
        wf.AddField("resposta", dados[11], Encoding.GetEncoding("ISO-8859-1"));
        wf.AddField("acertou", dados[12]);
        wf.AddField("pontuacao", dados[13]);
        wf.AddField("tempo", dados[14]);

        www = new WWW("https://servidor-jogo.example/vidasaudavel/saveTODBmg2.php",wf);
        // Yielding the request suspends the coroutine until the request completes; the response is
        // not read afterwards.
        yield return www;
    }
}
