using System.Collections.Generic;
using UnityEngine;
public class gerenciadorMG4 : MonoBehaviour
{
    public List<int> listaItensResposta;
    public List<sheetScript> listaSheets;
    public void alimentoStartDrag(UIElementDragger d) { }
    public void updateListaItensSelecionados() { }
}
