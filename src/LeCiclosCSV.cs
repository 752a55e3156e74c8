using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cycle of ciclos.csv; the callers parse its fields.
/// </summary>
[System.Serializable]
public class RowCiclo
{
    public string ciclo;
    public string max_alim;
    public string taxa_in;
    public string taxa_pro;
    public string taxa_ultra;
    public string max_cron;
}

/// <summary>
/// Reads the cycles from the resource "ciclos" the first time one is asked for, so that a parent's
/// Awake can already ask.
/// </summary>
public class LeCiclosCSV : MonoBehaviour
{
    private List<RowCiclo> ciclos;

    public RowCiclo Find_ciclo(string ciclo)
    {
        if (ciclos == null)
        {
            Carregar();
        }
        return ciclos.Find(c => c.ciclo == ciclo);
    }

    void Carregar()
    {
        ciclos = new List<RowCiclo>();
        string[] linhas = Resources.Load<TextAsset>("ciclos").text.Split('\n');
        // The first line is the header: ciclo;max_alim;taxa_in;taxa_pro;taxa_ultra;max_cron
        for (int i = 1; i < linhas.Length; i++)
        {
            string[] campos = linhas[i].Trim().Split(';');
            if (campos.Length < 6)
            {
                continue;
            }
            RowCiclo row = new RowCiclo();
            row.ciclo = campos[0];
            row.max_alim = campos[1];
            row.taxa_in = campos[2];
            row.taxa_pro = campos[3];
            row.taxa_ultra = campos[4];
            row.max_cron = campos[5];
            ciclos.Add(row);
        }
    }
}
