using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Question screen of the classification minigame (the TelaInicio prefab): shows the current food
/// and waits for its answer. A right answer opens TelaAcerto and any other, or the end of the
/// Cronometro, opens TelaErro; the feedback screen then makes the next TelaInicio.
/// </summary>
public class TelaInicio : MonoBehaviour {

	public Gerenciador gerenciador;
	public Score score;
	public GameObject TelaAcerto;
	public GameObject TelaErro;
	public Text descricao_alimento;
	public GameObject alimento;
	public Cronometro cronometro;

	public int indice;
	public int item;
	public float tempo_inicial;

	void Start () {
		gerenciador = FindObjectOfType<Gerenciador> ();
		score = FindObjectOfType<Score> ();
		cronometro = GetComponent<Cronometro> ();
		tempo_inicial = cronometro.timeLeft;

		indice = gerenciador.GetIndexNumber ();
		item = gerenciador.GetItemNumberByIndex (indice);
		descricao_alimento.text = gerenciador.GetNomeByItem (item);
		alimento.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(item.ToString());
	}

	void Update () {
		// The same end as the Cronometro's own "Acabou o tempo!".
		if (Mathf.Round(cronometro.timeLeft) < 0.1f) {
			score.isOmissao = true;
			Instantiate (TelaErro);
			Destroy (gameObject);
		}
	}

	public void RespondeInNatura () {
		Responde (0);
	}

	public void RespondeProcessado () {
		Responde (1);
	}

	public void RespondeUltraprocessado () {
		Responde (2);
	}

	// np is the food's level: 0 in natura, 1 processed, 2 ultra-processed.
	void Responde (int np) {
		score.matriz_tempo_utilizado[indice] = tempo_inicial - cronometro.timeLeft;
		Instantiate (np == AlimentoInfo.valueOf(item-1).np ? TelaAcerto : TelaErro);
		Destroy (gameObject);
	}
}
