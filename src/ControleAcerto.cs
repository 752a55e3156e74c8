/*
 * Runs the screen shown after a correct answer. On Start it copies round settings from
 * Gerenciador, counts the hit in Score, adds valor_acerto points and shows the current food's
 * sprite and how many foods remain. Each frame it rewrites the message and counts timeLeft down.
 * When time runs out or Space is held, it either advances Gerenciador's shared index and spawns
 * TelaInicio, or, on the last food, stores results in gameData and spawns telaInventario. Spawning
 * a screen destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleAcerto : MonoBehaviour {

	public Gerenciador gerenciador; //referencia da classe principal
	public GameObject TelaInicio;
	public GameObject TelaChave;
	public GameObject TelaFalhouMg1;
	public GameObject TelaFeedMg1;
	public GameObject telaInventario;
	public Score score;
	public GameObject tela;

	public int indice;
	public int item;
	public int ciclo_atual;
	public int contador_alimentos;

	public float acertos;
	public Slider slider;
	public Text descricao_alimento;
	public Text texto_resposta;
	public Text pontos;
	public Text numero_alimentos;
	public string nome_alimento;
	public string processamento;
	public string ciclo;
	public string max_alim;
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;
	public Sprite sprite_alimento;
	public GameObject alimento;
	public string string_alimento;
	public gameData dados;

	//float
	public float timeLeft = 10.0f;
	public float valor_acerto = 7;


	public void Awake()
	{
		// If no object named GameData exists, Find returns null and GetComponent throws here.
		dados = GameObject.Find("GameData").GetComponent<gameData>();
	}

	// Use this for initialization
	void Start () {
		gerenciador = FindObjectOfType<Gerenciador> ();
		score = FindObjectOfType<Score> ();

		ciclo = gerenciador.ciclo;
		taxa_pop_pouca = gerenciador.taxa_in;
		taxa_pop_media = gerenciador.taxa_pro;
		taxa_pop_alta = gerenciador.taxa_ultra;
		max_alim = gerenciador.max_alim;
		max_cron = gerenciador.max_cron;
		ciclo_atual = gerenciador.ciclo_atual;

		pontos.text = score.GetPonto().ToString();
		// This runs once per instance, so each correct-answer screen adds exactly one hit.
		score.IncAcertos ();
		acertos = score.acertos;
		slider.value = score.GetChaveSlider ();

		indice = gerenciador.GetIndexNumber ();
		max_alim = gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);
		// Shows the foods still left. For example, max_alim "10" and indice 3 show 7. int.Parse
		// throws if max_alim is not a whole number.
		contador_alimentos = int.Parse(max_alim) - indice;
		numero_alimentos.text = contador_alimentos.ToString();

		// The float is cast to int, so the default 7 adds 7 points.
		score.SomaPonto ((int) valor_acerto);
		pontos.text = score.GetPonto().ToString();

		string_alimento = item.ToString();
		// The sprite is loaded from Resources by using the item number as its name, so item 12
		// loads "12". A missing sprite leaves the renderer with null.
		sprite_alimento = Resources.Load<Sprite>(string_alimento);
		alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

	}

	void Update () {

		// These values are read again every frame, so the text follows any change to Gerenciador's
		// index.
		indice = gerenciador.GetIndexNumber ();
		max_alim= gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);

		descricao_alimento.text = gerenciador.GetNomeByItem (item);
		processamento = gerenciador.GetProcessamento (item);
		nome_alimento = gerenciador.GetNomeByItem (item);
		texto_resposta.text = "Parabéns!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";
		

		PegaEspaco ();

		timeLeft -= Time.deltaTime;
		// Because the time is rounded, the screen closes once timeLeft is 0.5 or less, not at
		// zero. Mathf.Round(0.5) gives 0. With the default of 10, this is about 9.5 seconds.
		if (Mathf.Round(timeLeft) < 0.1f) {
			indice = gerenciador.GetIndexNumber();
			// Indices start at zero, so with max_alim "10" this branch runs when indice is 9.
			if(indice >= int.Parse(max_alim) - 1) {
				
				TelaInventario telaInv = telaInventario.GetComponent<TelaInventario>();
				// The bonus is given only when score.acertos equals score.max_alimentos.
				if (score.acertos == score.max_alimentos) {
					score.AddBonus ();
				}
				score.SetVelocidade (score.acertos);
				// The key flag in Score decides whether the inventory screen shows the phase as
				// passed. A true value is also copied to gameData.
				if (score.isChave) {
					telaInv.passouFase = true;
					dados.isChave = true;
				} else {
					telaInv.passouFase = false;
				}

				dados.setGeral(dados.geral.id,dados.geral.nome,score.GetPonto(),1,score.ciclo_atual-1,score.GetTempoNaoUtilizado(),
				               score.GetVelocidade(),0,0,0,0.0f);

				dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());

				// The timer is set on the referenced object before Instantiate, so the new copy
				// starts with 10 seconds.
				telaInv.timeLeft = 10.0f;
				CarregaTela(telaInventario);

			}else{
				indice = gerenciador.GetIndexNumber();
				// The index is advanced before TelaInicio is created, so the next start screen
				// reads the next food.
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				CarregaTela (TelaInicio);	
			}
		}
	}

	/// <summary>
	/// Destroy happens at the end of the frame, so the caller's Update keeps running after this
	/// returns.
	/// </summary>
	public GameObject CarregaTela(GameObject nome){
		Destroy (gameObject);
		tela = Instantiate (nome);
		return tela;
	}

	public GameObject CriaTela(GameObject nome){
		tela = Instantiate (nome);
		return tela;
	}

	/// <summary>
	/// Always returns true. The object is removed at the end of the frame.
	/// </summary>
	public bool DestroiTela(GameObject nome){
		Destroy (nome);
		return true;
	}

	/// <summary>
	/// Uses the indice cached by the last Update. On the last food it loads the menu scene instead
	/// of the inventory screen.
	/// </summary>
	public void Continua(){
		if(indice >= int.Parse(max_alim) - 1) {
			
			SceneManager.LoadScene("menu");
		}else{
			indice = gerenciador.GetIndexNumber();
			gerenciador.IncrementaIndexNumber();
			indice = gerenciador.GetIndexNumber();
			CarregaTela (TelaInicio);	
		}
	}

	/// <summary>
	/// Input.GetKey is true on every frame the key is down. The outcomes match the timer branch in
	/// Update.
	/// </summary>
	public void PegaEspaco(){
		if (Input.GetKey (KeyCode.Space)) {
			if(indice >= int.Parse(max_alim) - 1) {

				TelaInventario telaInv = telaInventario.GetComponent<TelaInventario>();
				if (score.acertos == score.max_alimentos) {
					score.AddBonus ();
				}
				score.SetVelocidade (score.acertos);
				if (score.isChave) {
					telaInv.passouFase = true;
					dados.isChave = true;
				} else {
					telaInv.passouFase = false;
				}

				dados.setGeral(dados.geral.id,dados.geral.nome,score.GetPonto(),1,score.ciclo_atual-1,score.GetTempoNaoUtilizado(),
				               score.GetVelocidade(),0,0,0,0.0f);

				dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());
				
				telaInv.timeLeft = 10.0f;
				CarregaTela(telaInventario);

			}else{
				indice = gerenciador.GetIndexNumber();
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				CarregaTela (TelaInicio);	
			}
		}
	}

	
	
	
	
	
}
