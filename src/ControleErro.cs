/*
 * Runs the screen shown after a wrong or missed answer. On Start it copies round settings from
 * Gerenciador, counts the error in Score, and removes 3 points for an omission or 5 otherwise. It
 * then shows the food's sprite and how many foods remain. Each frame it shows the correct
 * classification and counts timeLeft down. When time runs out or Space is held, it moves on to
 * TelaInicio, or, on the last food, stores results in gameData and spawns telaInventario. Unlike
 * the correct-answer screen, it gives no bonus and does not set velocity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleErro : MonoBehaviour {

	Gerenciador gerenciador; //referencia da classe principal
	public GameObject TelaInicio;
	public GameObject TelaChave;
	public GameObject TelaFalhouMg1;
	public GameObject TelaFeedMg1;
	public GameObject telaInventario;
	public Score score;
	public GameObject tela;

	public int ciclo_atual;
	public int indice;
	public int item;
	public int contador_alimentos;
	
	public float erros;
	public Slider slider;
	public Text descricao_alimento;
	public Text texto_resposta;
	public Text pontos;
	public Text numero_alimentos;
	public Text perde_ponto;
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
	public bool verifica_omissao;

	//float
	public float timeLeft = 10.0f;
	public float valor_acerto = 7;
	public int tira_ponto = 5;
	public int tira_ponto_omissao = 3;

	public gameData dados;	

	public void Awake()
	{
		// The GameData object must already exist, or this line throws.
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
		// This runs once per instance, so each error screen adds exactly one error.
		score.IncErros ();
		erros = score.erros;
		slider.value = score.GetChaveSlider ();

		indice = gerenciador.GetIndexNumber ();
		max_alim = gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);
		// For example, max_alim "8" and indice 2 show 6 foods left.
		contador_alimentos = int.Parse(max_alim) - indice;
		numero_alimentos.text = contador_alimentos.ToString();

		// score.isOmissao chooses the penalty. The label text is fixed and has to be kept in sync
		// with tira_ponto_omissao and tira_ponto by hand.
		if (score.isOmissao) {
			perde_ponto.text = "-3";
			score.TiraPonto (tira_ponto_omissao);
		} else {
			perde_ponto.text = "-5";
			score.TiraPonto (tira_ponto);
		}

		pontos.text = score.GetPonto().ToString();

		string_alimento = item.ToString();
		// The sprite name is the item number. If Resources has no such sprite, the result is null.
		sprite_alimento = Resources.Load<Sprite>(string_alimento);
		alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;
	
	}

	void Update () {

		// The shared index is read again each frame, so the answer text always shows Gerenciador's
		// current food.
		indice = gerenciador.GetIndexNumber ();
		max_alim= gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);
		
		descricao_alimento.text = gerenciador.GetNomeByItem (item);
		processamento = gerenciador.GetProcessamento (item);
		nome_alimento = gerenciador.GetNomeByItem (item);
		texto_resposta.text = "Ooops!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";		

		PegaEspaco ();
		
		timeLeft -= Time.deltaTime;
		// Rounding makes the screen close at timeLeft 0.5 or less. Mathf.Round rounds 0.5 to 0.
		if (Mathf.Round(timeLeft) < 0.1f) {
			indice = gerenciador.GetIndexNumber();
			// With max_alim "8", the final branch runs from indice 7 onward.
			if(indice >= int.Parse(max_alim) - 1) {
				TelaInventario telaInv = telaInventario.GetComponent<TelaInventario>();

				// Only the key flag decides whether the phase is passed. Errors do not change this
				// screen's outcome.
				if (score.isChave) {
					telaInv.passouFase = true;
					dados.isChave = true;
				} else {
					telaInv.passouFase = false;
				}

				// Passes Score's points, ciclo_atual minus one, unused time and velocity, together
				// with the fixed values 1 and zeros.
				dados.setGeral(dados.geral.id,dados.geral.nome,score.GetPonto(),1,score.ciclo_atual-1,score.GetTempoNaoUtilizado(),
				               score.GetVelocidade(),0,0,0,0.0f);

				dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());
				
				// Resetting the timer before Instantiate gives the new inventory copy a full 10
				// seconds.
				telaInv.timeLeft = 10.0f;
				CarregaTela(telaInventario);
			}else{
				// Advancing the index first lets TelaInicio pick up the next food.
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();

				CarregaTela (TelaInicio);	
			}
		}
	}

	/// <summary>
	/// This object is removed at the end of the frame, after the current Update finishes.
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

	public bool DestroiTela(GameObject nome){
		Destroy (nome);
		return true;
	}

	/// <summary>
	/// On the last food this goes to the menu scene. Otherwise it advances the index and swaps
	/// screens with CriaTela followed by Destroy.
	/// </summary>
	public void Continua(){
		if(indice >= int.Parse(max_alim) - 1) {
			
			SceneManager.LoadScene("menu");
		}else{
			indice = gerenciador.GetIndexNumber();
			gerenciador.IncrementaIndexNumber();
			indice = gerenciador.GetIndexNumber();
			tela = TelaInicio;
			CriaTela(tela);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Holding Space ends the screen early with the same results as the timer.
	/// </summary>
	public void PegaEspaco(){
		if (Input.GetKey (KeyCode.Space)) {
			if(indice >= int.Parse(max_alim) - 1) {

				TelaInventario telaInv = telaInventario.GetComponent<TelaInventario>();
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
