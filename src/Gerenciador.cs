using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main script of the classification minigame: reads the row of ciclo_atual from its child
/// LeCiclosCSV and draws the round's foods; the feedback screens walk them by index.
/// </summary>
public class Gerenciador : MonoBehaviour
{
    public string ciclo, max_alim, max_cron, taxa_in, taxa_pro, taxa_ultra;
    public int ciclo_atual = 1;

    private int indice;
    private List<int> listaItens;
    private List<int> listaAlimentosIn;
    private List<int> listaAlimentosPro;
    private List<int> listaItensUltra;
    private string[] processamento = {"in natura","processado","ultraprocessado"};

    void Awake()
    {
        RowCiclo row = GetComponentInChildren<LeCiclosCSV>().Find_ciclo(ciclo_atual.ToString());
        ciclo = row.ciclo;
        max_alim = row.max_alim;
        max_cron = row.max_cron;
        taxa_in = row.taxa_in;
        taxa_pro = row.taxa_pro;
        taxa_ultra = row.taxa_ultra;

        SorteiaAlimentos();
    }

    /// <summary>
    /// Draws max_alim different foods in random order, split by the rates as GerenciadorMG2.GerarPerguntas
    /// does: 10 foods with rates 0.3 and 0.4 give 3 in natura, 4 processed and the remaining 3
    /// ultra-processed.
    /// </summary>
    void SorteiaAlimentos()
    {
        int total = int.Parse(max_alim);
        int[] qtdTotalPorTipo = { 0, 0, 0 };
        qtdTotalPorTipo[0] = (int) Mathf.Round(float.Parse(taxa_in)*total);
        qtdTotalPorTipo[1] = (int) Mathf.Round(float.Parse(taxa_pro)*total);
        qtdTotalPorTipo[2] = total - (qtdTotalPorTipo[0] + qtdTotalPorTipo[1]);

        listaItens = new List<int>();
        listaAlimentosIn = new List<int>();
        listaAlimentosPro = new List<int>();
        listaItensUltra = new List<int>();
        List<int>[] listaPorTipo = { listaAlimentosIn, listaAlimentosPro, listaItensUltra };

        // A drawn food is kept only if it is new and its level still has quota left.
        while (listaItens.Count < total)
        {
            int item = Random.Range(1, AlimentoInfo.totalAlimentos+1);
            int np = AlimentoInfo.valueOf(item-1).np;
            if (!listaItens.Contains(item) && listaPorTipo[np].Count < qtdTotalPorTipo[np])
            {
                listaPorTipo[np].Add(item);
                listaItens.Add(item);
            }
        }
    }

    public int GetIndexNumber()
    {
        return indice;
    }

    public void IncrementaIndexNumber()
    {
        indice++;
    }

    public int GetItemNumberByIndex(int i)
    {
        return listaItens[i];
    }

    public string GetNomeByItem(int item)
    {
        return AlimentoInfo.valueOf(item-1).nome;
    }

    public string GetProcessamento(int item)
    {
        return processamento[AlimentoInfo.valueOf(item-1).np];
    }

    public List<int> GetListaAlimentosIn()
    {
        return listaAlimentosIn;
    }

    public List<int> GetListaAlimentosPro()
    {
        return listaAlimentosPro;
    }

    public List<int> GetListaItensUltra()
    {
        return listaItensUltra;
    }
}
