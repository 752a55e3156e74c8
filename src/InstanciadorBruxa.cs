/*
 * Spawns hazards and ultra foods from an object that patrols back and forth. Start reads the phase
 * and the ultra list from the GameData object and schedules Instancia. Each call drops water,
 * salt, sugar or a sedentary item, with later ones unlocked by phase. Otherwise it drops a random
 * food from lista_ruim and bumps gameData's counter for that food's category. All clones are
 * parented under the object named ObjetosPlataforma.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class InstanciadorBruxa : MonoBehaviour
{
    public LogPlat1 log;
    public bool isEsquerda;
    public float velocidade = 5;
    public float mxDelay = 10;
    private float timeMovimento = 0;

    public float instanciadorTempo = 5;
    public float instanciadorDelay = 1;
    public int valorMinimoRandom = 0;

    private Gerenciador gerenciador;
    public Alimento alimento; //prefab

    public float cronometro;

    public int[] matriz_itens_escolhidos;
    public int fase;

    public Agua refAgua; // prefab
    public bool isAgua;

    public int qtdAgua = 15;

    public Sal refSal;
    public bool isSal;

    public int qtdSal = 15;

    public Acucar refAcucar;
    public bool isAcucar;

    public int qtdAcucar = 15;

    public Sedentario refSedentario;
    public bool isSedentario;

    public int qtdSedentario = 15;
    public float delay;

    public List<int> lista_ruim;
    public int indiceRandomicoRuim;
    public bool isCaminhaoBom = false;

    public gameData dados;
    void Awake(){
        
    }

    void Start()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        cronometro = 0;
        fase = dados.geral.fase;
        // lista_ruim holds 1-based item numbers, as the minus one in Instancia shows.
        lista_ruim.AddRange(dados.alimentos.listaAlimentosUltra); //añade os itens de nível ruim

        // The first call comes after instanciadorTempo seconds (5 by default), then one every
        // instanciadorDelay seconds (1); the method is found by its name.
        InvokeRepeating("Instancia", instanciadorTempo, instanciadorDelay); //invoca repetidamente o método Instancia pelo spawner de itens ruins
    }

    // Update is called once per frame
    void Update()
    {
        Movimentar();
        // Appends the whole list again each frame, so lista_ruim grows by that list's count every
        // frame.
        lista_ruim.AddRange(dados.alimentos.listaAlimentosUltra); //cria a lista de alimentos ruins

    }

    //método que instancia itens
    void Instancia()
    {
        // Each branch draws its own number from 0 to 2, a 1 in 3 chance, and the draw happens
        // before the phase test. At phase 4 the odds are water 1/3, salt 2/9, sugar 4/27,
        // sedentary 8/81 and food 16/81; at phase 1 food gets 2/3.
        if (UnityEngine.Random.Range(0, 3) == 1)
        {
            isAgua = true;
            Agua clone = Instantiate(refAgua, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refAgua.transform.rotation);
            // Assigning the parent keeps the clone's world position.
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 2)
        {
            isSal = true;
            Sal clone = Instantiate(refSal, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refSal.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 3)
        {
            isAcucar = true;
            Acucar clone = Instantiate(refAcucar, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refAcucar.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else if (UnityEngine.Random.Range(0, 3) == 1 && dados.geral.fase >= 4)
        {
            isSedentario = true;
            Sedentario clone = Instantiate(refSedentario, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refSedentario.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so the index lies in
            // valorMinimoRandom to Count-1. An empty list gives index 0, and the lookup throws.
            indiceRandomicoRuim = UnityEngine.Random.Range(valorMinimoRandom, lista_ruim.Count);
            Alimento clone = Instantiate(alimento, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0), alimento.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
            int natureza = 0;
            clone.SetAlimentoItem(lista_ruim[indiceRandomicoRuim]);
            // Item minus one reads the AlimentoInfo entry; np 0, 1 and 2 select the In, Pro and
            // Ultra counters.
            natureza = AlimentoInfo.valueOf(clone.GetItem() - 1).np;
            if (natureza == 0)
            {
                dados.incrementaTotalIn();
            }
            if (natureza == 1)
            {
                dados.incrementaTotalPro();
            }
            if (natureza == 2)
            {
                dados.incrementaTotalUltra();
            }
        }



    }
    
    void Movimentar()
    {
        // For mxDelay seconds the object moves along its local right at velocidade units per
        // second. It then flips direction and the timer restarts, so with 5 and 10 it travels
        // about 50 units each way.
        timeMovimento += Time.deltaTime;
        Vector2 posicao = Vector2.right * velocidade * Time.deltaTime;
        if (timeMovimento <= mxDelay)
        {
            if (isEsquerda)
            {
                transform.Translate(posicao);
                transform.eulerAngles = new Vector2(0, 0);
            }
            else
            {
                transform.Translate(posicao);
                // Rotating 180 about Y turns local right into world left, because Translate uses
                // local space by default.
                transform.eulerAngles = new Vector2(0, 180);
            }
        }
        else
        {
            // The object does not move on the frame it flips.
            isEsquerda = !isEsquerda;
            timeMovimento = 0;
        }

    }

    void FoodCast()
    {
        Vector2 posicaoInicial = gameObject.transform.position;
        Vector2 posicaoFinal = posicaoInicial;
        posicaoFinal = new Vector2(posicaoFinal.x, posicaoFinal.y - 2);
        RaycastHit2D hit;
        float distMax = 2f;

        // Casts from the object's position along the vector posicaoFinal for up to 2 units and
        // only logs whether a collider was hit.
        hit = Physics2D.Raycast(posicaoInicial, posicaoFinal, distMax);
        if (hit.collider)
        {
            Debug.Log("encontrei alguem");
        }
        else
        {
            Debug.Log("ninguem");
        }
    }
}
