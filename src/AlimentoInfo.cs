using System.Collections.Generic;

/// <summary>
/// The foods of alimentos2.csv (item;nome;np), read from the text that gameData loads. valueOf takes
/// the zero-based index, that is, the food's id minus 1.
/// </summary>
public class AlimentoInfo
{
    public int item;
    public string nome;
    public int np;

    private static List<AlimentoInfo> alimentos = new List<AlimentoInfo>();

    public static int totalAlimentos
    {
        get { return alimentos.Count; }
    }

    public static void setGameData(gameData dados)
    {
        alimentos = new List<AlimentoInfo>();
        string[] linhas = dados.textoAlimentos.Split('\n');
        // The first line is the header.
        for (int i = 1; i < linhas.Length; i++)
        {
            string[] campos = linhas[i].Trim().Split(';');
            if (campos.Length < 3)
            {
                continue;
            }
            AlimentoInfo alimento = new AlimentoInfo();
            alimento.item = int.Parse(campos[0]);
            alimento.nome = campos[1];
            alimento.np = int.Parse(campos[2]);
            alimentos.Add(alimento);
        }
    }

    public static AlimentoInfo valueOf(int indice)
    {
        return alimentos[indice];
    }
}
