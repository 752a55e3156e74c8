using UnityEngine;

/// <summary>
/// Serializable lets Unity serialization store the public fields.
/// </summary>
[System.Serializable]
public class LogPlatRow
{
    public string timeStamp;
    public int alimento;
    public int Qin;
    public int Qpro;
    public int Qultra;
    public int total;
    public float tempo;
    public int pontuacao;
    public float[] medidores;
    public float eficienciaColeta;

    /// <summary>
    /// The parameter order differs from the field order: pontuacao comes before medidores, and
    /// tempo after it. Callers must follow this signature.
    /// </summary>
    public LogPlatRow(string timeStamp, int alimento, int Qin, int Qpro, int Qultra, int total, int pontuacao, float[] medidores, float tempo, float eficienciaColeta)
    {
        this.timeStamp = timeStamp; //linha lida
        this.Qin = Qin; // quantidade de itens in consumidos
        this.Qpro = Qpro; // quantidade de itens pro consumidos
        this.Qultra = Qultra; // quantidade de itens ultra consumidos
        this.total = total; // consumo total
        this.pontuacao = pontuacao; // pontuação atual do jogador
        this.tempo = tempo;
        // The array is kept by reference, so later changes by the caller show up in this row.
        this.medidores = medidores;// medidores de energia, fome, sono
        this.alimento = alimento;
        this.eficienciaColeta = eficienciaColeta;
    }
}
