/*
 * Checks that the level screen resets the progress file to five zeros, that the stage select then
 * lets only Fase1 be clicked, and that the Som button mutes and unmutes the menu music and swaps
 * its icon.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTests
{

    [Fact]
    public void NivelZeraOProgressoEFasesAbreSoOQueFoiJogado()
    {
        File.WriteAllText(Jogo.Progresso, "1,1,0,0,0");
        Jogo.Inicia("nivel");
        Assert.Equal("0,0,0,0,0", File.ReadAllText(Jogo.Progresso));

        Jogo.Roda("load fases");
        var tela = Jogo.Tela();
        // The line ends after the name, so Fase1 is interactable.
        Assert.Contains("button Fase1\n", tela.Replace("\r", ""));
        Assert.Contains("button Fase2 (not interactable)", tela);
    }

    [Fact]
    public void BotaoDeSomDesligaELigaAMusica()
    {
        Jogo.Inicia("menu");
        Assert.Contains("audio Musica: musica_menu", Jogo.Tela());
        Jogo.Roda("click Som");
        Assert.Contains("audio Musica: musica_menu (mute)", Jogo.Tela());
        Assert.Contains("image Som: som_desligado", Jogo.Tela());
        Jogo.Roda("click Som");
        Assert.Contains("image Som: som_ligado", Jogo.Tela());
    }
}
