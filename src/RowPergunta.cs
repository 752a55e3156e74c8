/*
 * Holds one generated question: two food ids in display order, the correct side, their sprites,
 * their names and np values as text, the timer, and the prompt and answer texts. The constructor
 * only copies its arguments.
 */
using UnityEngine;

[System.Serializable]
public class RowPergunta {
    /// <summary>
    /// alimento[ladoCorreto] is the correct food's id; ids start at 1.
    /// </summary>
    public int[] alimento;
    public int ladoCorreto;

    public Sprite imagem1;
    public Sprite imagem2;

    public float tempo;

    public string textoPergunta;
    public string textoResposta;
    public string textoAlimento1;
    public string textoAlimento2;
    public string infoNp;
    public string np1;
    public string np2;

    public RowPergunta(int[] alimento, int ladoCorreto, Sprite img1, Sprite img2, string textoPergunta, string textoResposta, string textoAlimento1, string textoAlimento2, float tempo, string infoNp, string np1, string np2) {
        this.alimento = alimento;
        this.ladoCorreto = ladoCorreto;
        this.imagem1 = img1;
        this.imagem2 = img2;
        this.textoPergunta = textoPergunta;
        this.textoResposta = textoResposta;
        this.textoAlimento1 = textoAlimento1;
        this.textoAlimento2 = textoAlimento2;
        this.tempo = tempo;
        this.infoNp = infoNp;
        this.np1 = np1;
        this.np2 = np2;
    }
}
