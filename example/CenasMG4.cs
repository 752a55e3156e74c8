// The minigame4 scene: the sheets, then the four empty answer slots and the food slots on top of them.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PlayerLoop;

public static partial class Cenas
{
    static partial void RegistrarMG4()
    {
        EngineLoop.RegisterScene("minigame4", () =>
        {
            DadosDoJogo();
            // Gives the scene an EventSystem object.
            Objeto("EventSystem").AddComponent<EventSystem>();
            var g = Objeto("GerenciadorMG4");
            var ger = g.AddComponent<gerenciadorMG4>();
            g.AddComponent<ChangeImage>();
            g.AddComponent<MouseUtils>();
            ger.nomeAlimento = Texto("NomeAlimento", null);
            // Four sheets are placed at y 400 and x 150, 300, 450 and 600, and added to
            // listaSheets in that order.
            for (int i = 1; i <= 4; i++) ger.listaSheets.Add(Imagem("Folha" + i, null, i * 150, 400).gameObject.AddComponent<sheetScript>());
            // The answer slots use the same positions, so each Resposta i lies over Folha i and is
            // marked emptySlot.
            for (int i = 1; i <= 4; i++) Slot("Resposta" + i, i * 150, 400).emptySlot = true;
            // Six food slots sit in a row at y 100, from x 150 to x 900.
            for (int i = 1; i <= 6; i++) Slot("Alimento" + i, i * 150, 100);
        });
    }

    static UIElementDragger Slot(string nome, float x, float y)
    {
        var i = Imagem(nome, null, x, y);
        // Tagged with UIElementDragger's DRAGABLE_TAG constant before the dragger is attached.
        i.tag = UIElementDragger.DRAGABLE_TAG;
        return i.gameObject.AddComponent<UIElementDragger>();
    }
}
