/*
 * Drives minigame4, where the foods dealt to slots along y = 100 are dragged onto answer slots
 * along y = 400, slot i sitting at x = i × 150. Through gerenciadorMG4 and the scene's objects the
 * tests check that a drag swaps the food with the answer slot it lands on, adds or removes its
 * item in listaItensResposta, and paints the matching leaf with the food's class colour or back to
 * white. Arrasta sends each drag as a mouse move, press, move and release.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MG4Tests
{
    static gerenciadorMG4 Gerenciador => Object.FindObjectOfType<gerenciadorMG4>();
    static Vector3 Pos(string nome) => GameObject.Find(nome).transform.position;
    static int Item(string nome) => GameObject.Find(nome).GetComponent<UIElementDragger>().item;
    static Color CorDaFolha(string nome) => GameObject.Find(nome).GetComponent<Image>().color;
    /// <summary>
    /// Colour per np, 0 to 2: green, yellow, red; the item goes to AlimentoInfo.valueOf as it
    /// stands, with no minus one.
    /// </summary>
    static Color CorDoNp(int item) => new[] { Color.green, Color.yellow, Color.red }[AlimentoInfo.valueOf(item).np];

    static void Arrasta(int x1, int y1, int x2, int y2)
        => Jogo.Roda($"mouse {x1} {y1}", "mousedown", $"mouse {x2} {y2}", "mouseup");

    [Fact]
    public void ComecaComAlimentosDiferentesNosSlotsDeAlimento()
    {
        // Seed 3 draws the same food twice among the first six draws.
        Jogo.Inicia("minigame4", 3);
        var tela = Jogo.Roda("wait 0.1", "screen");
        // The item number of each food image is read from the screen lines, and none of the six
        // may repeat.
        var ids = Regex.Matches(tela, @"image Alimento\d: (\d+)").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(6, ids.Count);
        Assert.Equal(6, ids.Distinct().Count());
        Assert.DoesNotContain("image Resposta", tela);
    }

    [Fact]
    public void ArrastarAlimentoParaARespostaTrocaOsLugaresListaEColoreAFolha()
    {
        Jogo.Inicia("minigame4");
        Jogo.Roda("wait 0.1");
        // Drags the first food from its slot at (150, 100) onto the first answer slot at (150,
        // 400).
        Arrasta(150, 100, 150, 400);

        // The food and the answer slot trade places.
        Assert.Equal(new Vector3(150, 400, 0), Pos("Alimento1"));
        Assert.Equal(new Vector3(150, 100, 0), Pos("Resposta1"));
        Assert.Equal(new[] { Item("Alimento1") }, Gerenciador.listaItensResposta);
        Assert.Equal(CorDoNp(Item("Alimento1")), CorDaFolha("Folha1"));
        // Only the leaf of the filled answer slot takes a colour.
        Assert.Equal(Color.white, CorDaFolha("Folha2"));
    }

    [Fact]
    public void AoComecarOArrastoMostraONomeDoAlimento()
    {
        Jogo.Inicia("minigame4");
        // A press on the second food's slot, with no move yet, is enough to show its name.
        Jogo.Roda("wait 0.1", "mouse 300 100", "mousedown");
        Assert.Contains("text NomeAlimento: " + AlimentoInfo.valueOf(Item("Alimento2")).nome + "\n", Jogo.Tela().Replace("\r", ""));
    }

    [Fact]
    public void TirarOAlimentoDaRespostaEsvaziaAListaEBranqueiaAFolha()
    {
        Jogo.Inicia("minigame4");
        Jogo.Roda("wait 0.1");
        Arrasta(150, 100, 150, 400);
        // Dragging the food back to its old place swaps again and undoes the answer.
        Arrasta(150, 400, 150, 100);

        Assert.Equal(new Vector3(150, 100, 0), Pos("Alimento1"));
        Assert.Empty(Gerenciador.listaItensResposta);
        Assert.Equal(Color.white, CorDaFolha("Folha1"));
    }

    [Fact]
    public void ComQuatroRespostasNenhumArrastoComeca()
    {
        Jogo.Inicia("minigame4", 1);
        Jogo.Roda("wait 0.1");
        for (int i = 1; i <= 4; i++) Arrasta(i * 150, 100, i * 150, 400);
        Assert.Equal(4, Gerenciador.listaItensResposta.Count);
        // The dealt foods cover the three kinds of processing, each with its colour.
        Assert.Equal(3, Enumerable.Range(1, 4).Select(i => AlimentoInfo.valueOf(Item("Alimento" + i)).np).Distinct().Count());
        for (int i = 1; i <= 4; i++) Assert.Equal(CorDoNp(Item("Alimento" + i)), CorDaFolha("Folha" + i));

        // Screen text before the refused drag, to compare with afterwards.
        var nome = Jogo.Tela();
        // With four answers, a drag from the fifth food onto the fourth answer slot must change
        // nothing: both stay put, and the screen text, name line included, is as before.
        Arrasta(750, 100, 600, 400);
        Assert.Equal(new Vector3(750, 100, 0), Pos("Alimento5"));
        Assert.Equal(new Vector3(600, 400, 0), Pos("Alimento4"));
        Assert.Equal(nome, Jogo.Tela());
    }
}
