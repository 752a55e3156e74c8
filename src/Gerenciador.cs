using System.Collections.Generic;
using UnityEngine;

public class Gerenciador : MonoBehaviour
{
    public string ciclo, max_alim, max_cron, taxa_in, taxa_pro, taxa_ultra;
    public int ciclo_atual = 1;
    public int GetIndexNumber() { return 0; }
    public void IncrementaIndexNumber() { }
    public int GetItemNumberByIndex(int i) { return 1; }
    public string GetNomeByItem(int item) { return ""; }
    public string GetProcessamento(int item) { return ""; }
    public List<int> GetListaAlimentosIn() { return null; }
    public List<int> GetListaAlimentosPro() { return null; }
    public List<int> GetListaItensUltra() { return null; }
}
