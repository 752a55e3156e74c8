/*
 * Drives the food-classification scene escolha_basico_1 through Jogo's commands and checks its
 * screen text, its Gerenciador, Score and gameData objects and the scene it moves to. The helpers
 * read the current food from Gerenciador to click the right or a wrong class button and to build
 * the expected answer line, so the checks hold for whatever foods the seeded draw deals. The tests
 * at the round's end first answer nine foods right, then the tenth right or wrong. The scoring
 * they pin is 7 for a right answer, minus 5 for a wrong one and minus 3 for a food left
 * unanswered.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.SceneManagement;
using Xunit;

public class ClassificacaoTests
{
    /// <summary>
    /// Indexed by a food's np, 0 to 2, in the same class order as the button names below.
    /// </summary>
    static readonly string[] Processamento = { "in natura", "processado", "ultraprocessado" };
    /// <summary>
    /// In np order, so Botoes[np] is the right class button.
    /// </summary>
    static readonly string[] Botoes = { "InNatura", "Processado", "Ultraprocessado" };

    static Gerenciador Gerenciador => Object.FindObjectOfType<Gerenciador>();
    static gameData Dados => GameObject.Find("GameData").GetComponent<gameData>();

    static string Resposta(int indice)
    {
        // Item numbers start at 1 while AlimentoInfo.valueOf takes an index from 0, hence the
        // minus one.
        var info = AlimentoInfo.valueOf(Gerenciador.GetItemNumberByIndex(indice) - 1);
        return "O alimento " + info.nome + " é " + Processamento[info.np] + "!!!";
    }

    /// <summary>Clicks the question screen's right button, or a wrong one, for the current food.</summary>
    static void Responde(bool certo)
    {
        int np = AlimentoInfo.valueOf(Gerenciador.GetItemNumberByIndex(Gerenciador.GetIndexNumber()) - 1).np;
        // A wrong answer picks the next class round the three: np 2 gives (2 + 1) % 3 = 0, the
        // InNatura button.
        Jogo.Roda("click " + Botoes[certo ? np : (np + 1) % 3]);
    }

    /// <summary>Answers the first nine foods right after 2 s each, advancing with Space.</summary>
    static void AcertaNove()
    {
        Jogo.Inicia("escolha_basico_1");
        for (int i = 0; i < 9; i++) { Jogo.Roda("wait 2"); Responde(true); Jogo.Roda("key Space"); }
        // This last wait gives the tenth food its 2 s too, and its answer is left to the caller.
        Jogo.Roda("wait 2");
    }

    /// <summary>The saved lists hold the round's ten foods, 3 in natura, 4 processed and 3 ultra-processed, each in its class; returns them.</summary>
    static List<int> ListasSalvas()
    {
        var a = Dados.alimentos;
        var listas = new List<int>[] { a.listaAlimentosIn, a.listaAlimentosPro, a.listaAlimentosUltra };
        // Counts per list in np order: 3 in natura, 4 processed, 3 ultra-processed.
        Assert.Equal(new[] { 3, 4, 3 }, listas.Select(l => l.Count));
        for (int np = 0; np < 3; np++)
            Assert.All(listas[np], item => Assert.Equal(np, AlimentoInfo.valueOf(item - 1).np));
        // Both sides are sorted, so the saved lists must hold exactly the round's ten items in any
        // order, and the Distinct count rules out a food dealt twice.
        var rodada = Enumerable.Range(0, 10).Select(Gerenciador.GetItemNumberByIndex).OrderBy(i => i);
        Assert.Equal(rodada, listas.SelectMany(l => l).OrderBy(i => i));
        Assert.Equal(10, rodada.Distinct().Count());
        return listas.SelectMany(l => l).ToList();
    }

    [Fact]
    public void AcertoEErroMostramPontosEAlimentoEAvancamComEspacoEPorTempo()
    {
        Jogo.Inicia("escolha_basico_1");
        Assert.Contains("text Descricao: " + AlimentoInfo.valueOf(Gerenciador.GetItemNumberByIndex(0) - 1).nome, Jogo.Tela());
        Responde(true);
        var tela = Jogo.Tela();
        // One right answer gives 7 points, and the key slider stands at 1 of 10, 0.1.
        Assert.Contains("text Pontos: 7", tela);
        Assert.Contains("text NumeroAlimentos: 10", tela);
        Assert.Contains("slider Chave: 0.1", tela);
        Assert.True(Object.FindObjectOfType<Score>().matriz_respostas[0]);
        Assert.Contains("text Resposta: Parabéns!!!. " + Resposta(0), tela);
        Assert.Null(GameObject.Find("TelaInicio"));

        Jogo.Roda("key Space");
        // Space leaves the answer screen at once and moves to the second food.
        Assert.Equal(1, Gerenciador.GetIndexNumber());
        Assert.DoesNotContain("text Pontos", Jogo.Tela());

        Responde(false);
        tela = Jogo.Tela();
        // A wrong answer takes 5: 7 − 5 = 2.
        Assert.Contains("text Pontos: 2", tela);
        Assert.Contains("text PerdePonto: -5", tela);
        Assert.Contains("text NumeroAlimentos: 9", tela);
        Assert.Contains("text Resposta: Ooops!!!. " + Resposta(1), tela);

        // The answer screen stays 10 s: after 9 s the index is still 1, after one more second it
        // is 2.
        Jogo.Roda("wait 9");
        Assert.Equal(1, Gerenciador.GetIndexNumber());
        Jogo.Roda("wait 1");
        Assert.Equal(2, Gerenciador.GetIndexNumber());
        Assert.Contains("text Descricao: " + AlimentoInfo.valueOf(Gerenciador.GetItemNumberByIndex(2) - 1).nome, Jogo.Tela());
        Assert.Single(Object.FindObjectsOfType<TelaInicio>());
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SemRespostaAoFimDoCronometroPerdeTres()
    {
        Jogo.Inicia("escolha_basico_1");
        Responde(true);
        // The next food's clock runs out between 29.4 s and 29.6 s after Space: its question
        // screen is still up at the first check and gone at the second.
        Jogo.Roda("key Space", "wait 29.4");
        Assert.NotNull(GameObject.Find("TelaInicio(Clone)"));
        Jogo.Roda("wait 0.2");
        var tela = Jogo.Tela();
        Assert.Null(GameObject.Find("TelaInicio(Clone)"));
        Assert.Contains("text PerdePonto: -3", tela);
        // Unanswered costs 3: 7 − 3 = 4.
        Assert.Contains("text Pontos: 4", tela);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TodasCertasGanhamBonusSalvamTempoEListasELevamAPlat1()
    {
        AcertaNove();
        Responde(true);
        Jogo.Roda("key Space", "wait 0.1");
        Assert.Contains("text TextoChave: Você ganhou a chave!", Jogo.Tela());
        // Ten right answers give 10 × 7 = 70, plus a bonus of 100.
        Assert.Equal(70 + 100, Dados.geral.pontuacao);
        Assert.Equal("Básico", Dados.matriz_nivel[Dados.geral.nivel]);
        Assert.Equal(300 - 10 * 2, Dados.geral.forca, 0); // 2 s a food, the first shown one frame more
        Assert.Equal(10, Dados.geral.velocidade);
        Assert.True(Dados.isChave);
        var salvos = ListasSalvas();

        // The key screen holds the scene for about 10 s; only after that do Space and 8 s bring
        // the player into plat1.
        Jogo.Roda("wait 9.8");
        Assert.Equal("escolha_basico_1", SceneManager.GetActiveScene().name);
        Jogo.Roda("wait 0.2", "key Space", "wait 8");
        Assert.Equal("plat1", SceneManager.GetActiveScene().name);
        var lancados = Object.FindObjectsOfType<Alimento>().Select(a => a.item).ToList();
        Assert.NotEmpty(lancados);
        // Every food the platform launches comes from the lists saved by the classification round.
        Assert.All(lancados, item => Assert.Contains(item, salvos));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ErroNoUltimoPorTempoSalvaPontosNivelEListas()
    {
        AcertaNove();
        Responde(false);
        Jogo.Roda("wait 10");

        Assert.NotNull(GameObject.Find("TelaInventario(Clone)"));
        // Nine right and one wrong: 9 × 7 − 5 = 58, with no bonus.
        Assert.Equal(63 - 5, Dados.geral.pontuacao);
        Assert.Equal(0, Dados.geral.nivel);
        // Nine right answers out of ten still win the key.
        Assert.True(Dados.isChave);
        ListasSalvas();
    }

    [Fact]
    public void Fase1LevaAEscolhaBasico1()
    {
        Jogo.Inicia("nivel");
        // From the level screen, fases opens the stage select, and Fase1 leads to the
        // classification scene.
        Jogo.Roda("load fases", "wait 0.1", "click Fase1", "wait 0.1");
        Assert.StartsWith("scene escolha_basico_1", Jogo.Tela());
        Assert.Empty(EngineLoop.Errors);
    }
}
