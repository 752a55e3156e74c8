using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

public class ClassificacaoTests
{
    static readonly string[] Processamento = { "in natura", "processado", "ultraprocessado" };

    static Gerenciador Gerenciador => Object.FindObjectOfType<Gerenciador>();
    static gameData Dados => GameObject.Find("GameData").GetComponent<gameData>();

    static string Resposta(int indice)
    {
        var info = AlimentoInfo.valueOf(Gerenciador.GetItemNumberByIndex(indice) - 1);
        return "O alimento " + info.nome + " é " + Processamento[info.np] + "!!!";
    }

    /// <summary>Answers the first nine foods right, advancing with Space.</summary>
    static void AcertaNove()
    {
        Jogo.Inicia("escolha_basico_1");
        Jogo.Roda("wait 0.1");
        for (int i = 0; i < 9; i++) Jogo.Roda("spawn TelaAcerto", "key Space");
    }

    /// <summary>The saved lists hold the round's ten foods, 3 in natura, 4 processed and 3 ultra-processed, each in its class.</summary>
    static void ListasSalvas()
    {
        var a = Dados.alimentos;
        var listas = new List<int>[] { a.listaAlimentosIn, a.listaAlimentosPro, a.listaAlimentosUltra };
        Assert.Equal(new[] { 3, 4, 3 }, listas.Select(l => l.Count));
        for (int np = 0; np < 3; np++)
            Assert.All(listas[np], item => Assert.Equal(np, AlimentoInfo.valueOf(item - 1).np));
        var rodada = Enumerable.Range(0, 10).Select(Gerenciador.GetItemNumberByIndex).OrderBy(i => i);
        Assert.Equal(rodada, listas.SelectMany(l => l).OrderBy(i => i));
        Assert.Equal(10, rodada.Distinct().Count());
    }

    [Fact]
    public void AcertoEErroMostramPontosEAlimentoEAvancamComEspacoEPorTempo()
    {
        Jogo.Inicia("escolha_basico_1");
        Jogo.Roda("wait 0.1", "spawn TelaAcerto");
        var tela = Jogo.Tela();
        Assert.Contains("text Pontos: 7", tela);
        Assert.Contains("text NumeroAlimentos: 10", tela);
        Assert.Contains("slider Chave: 0.1", tela);
        Assert.Contains("text Resposta: Parabéns!!!. " + Resposta(0), tela);

        Jogo.Roda("key Space");
        Assert.Equal(1, Gerenciador.GetIndexNumber());
        Assert.DoesNotContain("text Pontos", Jogo.Tela());

        Jogo.Roda("spawn TelaErro");
        tela = Jogo.Tela();
        Assert.Contains("text Pontos: 2", tela);
        Assert.Contains("text PerdePonto: -5", tela);
        Assert.Contains("text NumeroAlimentos: 9", tela);
        Assert.Contains("text Resposta: Ooops!!!. " + Resposta(1), tela);

        Jogo.Roda("wait 9");
        Assert.Equal(1, Gerenciador.GetIndexNumber());
        Jogo.Roda("wait 1");
        Assert.Equal(2, Gerenciador.GetIndexNumber());
        Assert.DoesNotContain("text Pontos", Jogo.Tela());
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TodasCertasComEspacoGanhamBonusESalvamNivelBasicoEListas()
    {
        AcertaNove();
        Jogo.Roda("spawn TelaAcerto", "key Space");

        Jogo.Roda("wait 0.1");
        Assert.Contains("text TextoChave: Você ganhou a chave!", Jogo.Tela());
        Assert.Empty(EngineLoop.Errors);
        Assert.Equal(70 + 100, Dados.geral.pontuacao);
        Assert.Equal("Básico", Dados.matriz_nivel[Dados.geral.nivel]);
        ListasSalvas();
    }

    [Fact]
    public void ErroNoUltimoPorTempoSalvaPontosNivelEListas()
    {
        AcertaNove();
        Jogo.Roda("spawn TelaErro", "wait 10");

        Assert.NotNull(GameObject.Find("TelaInventario(Clone)"));
        Assert.Equal(63 - 5, Dados.geral.pontuacao);
        Assert.Equal(0, Dados.geral.nivel);
        ListasSalvas();
    }

    [Fact]
    public void Fase1LevaAEscolhaBasico1()
    {
        Jogo.Inicia("nivel");
        Jogo.Roda("load fases", "wait 0.1", "click Fase1", "wait 0.1");
        Assert.StartsWith("scene escolha_basico_1", Jogo.Tela());
        Assert.Empty(EngineLoop.Errors);
    }
}
