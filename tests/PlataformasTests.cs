/*
 * Plays the platform scenes plat1 and plat3 from a prepared start: Joga starts at the final scene,
 * gives gameData the food lists and previous phase a minigame would leave, deletes the platform's
 * log file and loads the platform. The tests then send keys, waits, spawns and touches, and check
 * the objective screen, the launched foods, the end and performance screens, the platform's log
 * file and the progress file. The progress file holds one field per phase, and passing a phase
 * sets only its own field.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.SceneManagement;
using Xunit;

public class PlataformasTests
{
    static gameData Dados => GameObject.Find("GameData").GetComponent<gameData>();

    /// <summary>Enters the platform with the food lists and the phase that the minigame before would leave.</summary>
    static void Joga(string cena, int[] inNatura, int[] pro, int[] ultra, int faseAnterior = 1)
    {
        Jogo.Inicia("final");
        Dados.setListaAlimentos(inNatura.ToList(), pro.ToList(), ultra.ToList());
        Dados.geral.fase = faseAnterior;
        // Deleting the log lets the line count below see only this run's rows.
        File.Delete(Path.Combine(Application.streamingAssetsPath, cena + ".csv"));
        Jogo.Roda("load " + cena);
    }

    [Fact]
    public void EspacoFechaOObjetivoEOsLancadoresContamOsAlimentosPelaClasse()
    {
        // Phase 2 comes in, so the later check shows that plat1 sets the phase to 1.
        Joga("plat1", new[] { 1 }, new[] { 2 }, new[] { 30 }, 2);
        Assert.Contains("text Objetivo:", Jogo.Tela());
        // The player appears only after Space closes the objective.
        Assert.Null(GameObject.Find("Player"));

        Jogo.Roda("key Space", "hold RightArrow", "release RightArrow", "wait 8");
        Assert.DoesNotContain("Objetivo", Jogo.Tela());
        Assert.True(GameObject.Find("Player").transform.position.x > 0);
        Assert.NotNull(GameObject.Find("Bruxa"));
        Assert.NotNull(GameObject.Find("Mago"));
        Assert.Equal(1, Dados.geral.fase);

        var itens = Object.FindObjectsOfType<Alimento>().Select(a => a.item).ToList();
        Assert.Contains(30, itens);
        // Each class list holds one item, so counting launched items by number gives the per-class
        // totals.
        Assert.Equal(itens.Count(i => i == 1), Dados.geral.totalIn);
        Assert.Equal(itens.Count(i => i == 2), Dados.geral.totalPro);
        Assert.Equal(itens.Count(i => i == 30), Dados.geral.totalUltra);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void UltraNoLimiteReprovaComMedidoresLogUnicoERetorno()
    {
        File.WriteAllText(Jogo.Progresso, "0,0,0,0,0");
        // Item 3 fills all three lists; its log rows name it Refrigerante, with class 2.
        Joga("plat1", new[] { 3 }, new[] { 3 }, new[] { 3 });
        Jogo.Roda("key Space", "wait 8");
        // Each water raises Hidra by 10, to 70 after seven, and adds a log row.
        for (int i = 0; i < 7; i++) Jogo.Roda("spawn Agua", "touch Player Agua(Clone)");
        Jogo.Roda("touch Player Alimento(Clone)", "touch Player Alimento(Clone)");
        // Two ultra-processed foods leave the phase running; the third ends it.
        Assert.Null(GameObject.Find("PlatFeedBack"));
        Jogo.Roda("touch Player Alimento(Clone)", "wait 0.1");
        Assert.Contains("text Titulo: Ops!", Jogo.Tela());

        Jogo.Roda("click SairInventario", "wait 0.1");
        var tela = Jogo.Tela();
        Assert.Contains("Ultraprocessados: 3    [Passou do limite] <==", tela);
        Assert.Contains("Kcal: 30    [OK]", tela);
        Assert.Contains("Hidra: 70    [Fora do intervalo]", tela);
        Assert.Contains("Pontuação: -90", tela);
        Assert.Contains("text SairDesempenhoTexto: Reniciar Fase", tela);

        var linhas = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "plat1.csv"), Encoding.Latin1);
        // Eleven lines: one header, seven water rows and three food rows.
        Assert.Equal(11, linhas.Length);
        Assert.Contains(";----;Garrafa de agua;----;", linhas[1]);
        Assert.Equal(10, float.Parse(linhas[1].Split(';')[9])); // Hidra after the first water
        Assert.Contains(";2;Refrigerante;2;", linhas[10]);

        Jogo.Roda("click SairDesempenho");
        // Failing plat1 sends the player back to its classification scene.
        Assert.Equal("escolha_basico_1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TempoEsgotadoReprova()
    {
        Joga("plat1", new[] { 1 }, new[] { 2 }, new[] { 3 });
        // The clock runs out between 89 s and 90.5 s after Space.
        Jogo.Roda("key Space", "wait 89");
        Assert.Null(GameObject.Find("PlatFeedBack"));
        Jogo.Roda("wait 1.5", "click SairInventario", "wait 0.1");
        Assert.Contains("[Tempo acabou] <==", Jogo.Tela());
    }

    [Fact]
    public void PassarAFaseTresLevaAEscolhaQuatroEMarcaSoOCampoTres()
    {
        File.WriteAllText(Jogo.Progresso, "1,1,0,0,0");
        Joga("plat3", new[] { 1 }, new[] { 2 }, new[] { 1 });
        // Salt and sugar set PA and Glic to 10 each; foods are then touched every 0.5 s, at most
        // 40 times, until the feedback screen shows.
        Jogo.Roda("key Space", "spawn Sal", "touch Player Sal(Clone)", "spawn Acucar", "touch Player Acucar(Clone)", "wait 5");
        for (int i = 0; i < 40 && GameObject.Find("PlatFeedBack") == null; i++) Jogo.Roda("wait 0.5", "touch Player Alimento(Clone)");
        Jogo.Roda("wait 0.1");
        Assert.Contains("Parabéns! |  Você concluiu a terceira fase!", Jogo.Tela());

        Jogo.Roda("click SairInventario", "wait 0.1");
        var tela = Jogo.Tela();
        Assert.Contains("Seu desempenho na Plataforma 3", tela);
        Assert.DoesNotContain("Insuficiente", tela);
        Assert.Contains("PA: 10    [OK]", tela);
        Assert.Contains("Glic: 10    [OK]", tela);
        Assert.Contains("text SairDesempenhoTexto: Prosseguir", tela);
        // Only the third field changes, from 0 to 1.
        Assert.Equal("1,1,1,0,0", File.ReadAllText(Jogo.Progresso));

        Jogo.Roda("click SairDesempenho");
        // Passing phase three leads on to escolha_basico_4.
        Assert.Equal("escolha_basico_4", SceneManager.GetActiveScene().name);
    }
}
