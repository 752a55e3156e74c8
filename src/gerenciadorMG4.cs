using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drag-and-drop minigame: deals the foods to the food slots and lists the foods that the player
/// has put on the four answer slots.
/// </summary>
public class gerenciadorMG4 : MonoBehaviour
{
    public List<int> listaItensResposta;
    public List<sheetScript> listaSheets;
    public Text nomeAlimento;
    private List<UIElementDragger> listaSlots = new List<UIElementDragger>();
    private List<Vector3> posicoesResposta = new List<Vector3>();

    void Start()
    {
        List<int> sorteados = new List<int>();
        foreach (UIElementDragger slot in FindObjectsOfType<UIElementDragger>())
        {
            // The answer slots move when a food is dropped on them, so their places are kept here.
            if (slot.emptySlot)
            {
                posicoesResposta.Add(slot.transform.position);
            }
            else
            {
                // Each food slot gets a different food: slots with equal items would all start the
                // same drag.
                int id = Random.Range(1, AlimentoInfo.totalAlimentos + 1);
                while (sorteados.Contains(id))
                {
                    id = Random.Range(1, AlimentoInfo.totalAlimentos + 1);
                }
                sorteados.Add(id);
                slot.setImagem(id);
                listaSlots.Add(slot);
            }
        }
    }

    public void alimentoStartDrag(UIElementDragger d)
    {
        nomeAlimento.text = AlimentoInfo.valueOf(d.item).nome;
    }

    /// <summary>
    /// Rebuilds listaItensResposta from the food slots that now stand on an answer slot's place.
    /// </summary>
    public void updateListaItensSelecionados()
    {
        listaItensResposta.Clear();
        foreach (UIElementDragger slot in listaSlots)
        {
            if (posicoesResposta.Contains(slot.transform.position))
            {
                listaItensResposta.Add(slot.item);
            }
        }
    }
}
