/*
 * Plays minigame2, a quiz in which each question shows two foods and the player clicks one, and
 * checks its screens, the GerenciadorMG2 log and the minigame2.csv file. Escolhe reads the correct
 * side from the current question, so the tests can answer right or wrong whatever question comes
 * up. The checks pin 7 points for a right answer, minus 3 for a wrong one, a 30 s clock whose
 * timeout counts an error, and the key for seven right answers out of ten.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class QuizTests
{
    static string Arquivo => Path.Combine(Application.streamingAssetsPath, "minigame2.csv");
    static GerenciadorMG2 Mg2 => Object.FindObjectOfType<GerenciadorMG2>();

    /// <summary>
    /// ladoCorreto is 0 or 1 and the buttons are numbered from 1: with ladoCorreto 1, right clicks
    /// Alimento2 and wrong clicks Alimento1.
    /// </summary>
    static string Escolhe(bool certo) => "click Alimento" + ((certo ? Mg2.infoAtual.ladoCorreto : 1 - Mg2.infoAtual.ladoCorreto) + 1);

    [Fact]
    public void RespostaCertaEErradaVaoAoLogEATelaDeResposta()
    {
        Jogo.Inicia("minigame2");
        Jogo.Roda("wait 1");
        var info = Mg2.infoAtual;
        var tela = Jogo.Tela();
        Assert.Contains("text TextoPergunta: " + info.textoPergunta, tela);
        Assert.Contains("text TextoAlimento1: " + info.textoAlimento1, tela);
        Assert.Contains("image Alimento2: " + info.alimento[1], tela);

        Jogo.Roda(Escolhe(true), "wait 0.1");
        tela = Jogo.Tela();
        Assert.Contains("text TextoResultado: Você acertou!", tela);
        Assert.Contains("text TextoResposta: " + info.textoResposta, tela);
        Assert.DoesNotContain("TextoPergunta", tela);
        // The question showed up on the load's frame; the clock ran the 1 s waited before the click.
        Assert.Equal(1f, Mg2.log.tempoTotal, 3);
        Assert.Equal(7, Mg2.log.pontuacao);

        Jogo.Roda("click Continuar", "wait 0.1");
        Jogo.Roda(Escolhe(false), "wait 0.5");
        tela = Jogo.Tela();
        Assert.Contains("text TextoResultado: Você errou!", tela);
        Assert.Contains("audio Som: shock", tela);
        Assert.Equal(1, Mg2.log.totalAcertos);
        Assert.Equal(1, Mg2.log.totalErros);
        // One right and one wrong: 7 − 3 = 4.
        Assert.Equal(4, Mg2.log.pontuacao);
        Assert.Empty(UnityEngine.PlayerLoop.EngineLoop.Errors);
    }

    [Fact]
    public void TempoEsgotadoEANovaPerguntaTemORelogioDeNovo()
    {
        Jogo.Inicia("minigame2");
        // The 30 s clock has not run out at 29.9 s but has by 30.4 s.
        Jogo.Roda("wait 29.9");
        Assert.Contains("TextoPergunta", Jogo.Tela());
        Jogo.Roda("wait 0.5");
        Assert.Contains("text TextoResultado: Tempo esgotado!", Jogo.Tela());
        Assert.Equal(1, Mg2.log.totalErros);
        Assert.Equal(0, Mg2.log.pontuacao);

        // 20 s into the next question is short of its own 30 s, so its clock started again.
        Jogo.Roda("click Continuar", "wait 20");
        var tela = Jogo.Tela();
        Assert.Contains("text TextoPergunta: ", tela);
        Assert.DoesNotContain("TextoResultado", tela);
        // Only the timed-out answer is logged, as the new question is still open.
        Assert.Single(Mg2.log.logRespostas);
    }

    [Theory]
    [InlineData(7, "Você ganhou a chave!")]
    [InlineData(6, "Você não ganhou a chave.")]
    public void RodadaInteiraDaAChavePelos70PorCentoEDesempenhoSalvaUmaVez(int certas, string chave)
    {
        // Deleting the file first lets the line count below see only this round's rows.
        File.Delete(Arquivo);
        Jogo.Inicia("minigame2");
        for (int i = 0; i < 10; i++)
        {
            Jogo.Roda("wait 0.1");
            Jogo.Roda(Escolhe(i < certas), "wait 0.1", "click Continuar");
        }
        Jogo.Roda("wait 0.2");
        Assert.Contains("text TextoChave: " + chave, Jogo.Tela());
        Assert.DoesNotContain("TextoAcertos", Jogo.Tela());

        // The performance screen follows the key screen about 10 s later.
        Jogo.Roda("wait 10.5");
        var tela = Jogo.Tela();
        Assert.Contains("text TextoAcertos: " + certas, tela);
        Assert.Contains("text TextoErros: " + (10 - certas), tela);
        // With 7 right: 49 − 9 = 40; with 6 right: 42 − 12 = 30.
        Assert.Contains("text TextoPontos: " + (7 * certas - 3 * (10 - certas)), tela);
        Assert.Contains("text TextoTempo: " + Mathf.Round(Mg2.log.tempoTotal) + " s", tela);

        Jogo.Roda("click Sair", "wait 0.1");
        Assert.StartsWith("scene menu", Jogo.Tela());
        var linhas = File.ReadAllLines(Arquivo, System.Text.Encoding.Latin1);
        // One header and ten answer rows; a second save would add more lines.
        Assert.Equal(11, linhas.Length);
        Assert.StartsWith("Id;Nome", linhas[0]);
        Assert.Empty(UnityEngine.PlayerLoop.EngineLoop.Errors);
    }
}
