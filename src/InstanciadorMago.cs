/*
 * Spawns hazards and in or pro foods from a patrolling object. Start copies the in and pro lists
 * from GameData into lista_boa and schedules Instancia. Each call usually drops a random food from
 * that list and increments gameData's counter for its category. Sometimes it drops water instead,
 * or salt from phase 2 and sugar from phase 3. Movimentar reverses direction every mxDelay
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class InstanciadorMago : MonoBehaviour
{
    public LogPlat1 log;
    /// <summary>
    /// Starts true, so the first leg runs with rotation 0, along world right.
    /// </summary>
    public bool isEsquerda = true;
    public float velocidade = 5;
    public float mxDelay = 10;
    private float timeMovimento = 0;

    public float instanciadorTempo = 5;
    public float instanciadorDelay = 1;
    public int valorMinimoRandom = 0;

    private Gerenciador gerenciador;
    public Alimento alimento;
    public float cronometro;

    public int[] matriz_itens_escolhidos;
    public int fase;
    public Agua refAgua;
    public bool isAgua;

    public int qtdAgua = 15;
    public Sal refSal;
    public bool isSal;

    public int qtdSal = 15;

    public Acucar refAcucar;
    public bool isAcucar;

    public int qtdAcucar = 15;

    public List<int> lista_boa;
    public int indiceRandomicoBom;
    public bool isCaminhaoBom = false;

    public gameData dados;
    public float delay;
    void Awake()
    {

    }

    void Start()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        cronometro = 0;
        fase = dados.geral.fase;
        // Filled only in Start, so later changes to the source lists are not picked up.
        lista_boa.AddRange(dados.alimentos.listaAlimentosIn);
        lista_boa.AddRange(dados.alimentos.listaAlimentosPro); //Faz lista de alimentos bons

        // The first call comes after instanciadorTempo seconds, then one every instanciadorDelay
        // seconds.
        InvokeRepeating("Instancia", instanciadorTempo, instanciadorDelay); //chama método Instancia que instancia alimentos bons 
    }

    // Update is called once per frame
    void Update()
    {
        Movimentar();

    }

    void Instancia()
    {
        // Water has a 1 in 17 chance. Salt and sugar each get a fresh 1 in 15 draw, taken before
        // the phase test. At phase 1 a food spawns 16/17 of the time.
        if (UnityEngine.Random.Range(0, 17) == 1) 
        {
            isAgua = true;
            Agua clone = Instantiate(refAgua, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refAgua.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else if (UnityEngine.Random.Range(0, 15) == 1 && dados.geral.fase >= 2) //chance de instanciar sal, a partir da fase 2
        {
            isSal = true;
            Sal clone = Instantiate(refSal, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refSal.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else if (UnityEngine.Random.Range(0, 15) == 1 && dados.geral.fase >= 3) //chance de instanciar açúcar, a partir da fase 3
        {
            isAcucar = true;
            Acucar clone = Instantiate(refAcucar, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), refAcucar.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform; //coloca como filho de plataforma
        }
        else
        {
            // Integer Random.Range excludes the maximum, so any list index can be picked; an empty
            // list makes the lookup throw.
            this.indiceRandomicoBom = UnityEngine.Random.Range(valorMinimoRandom, lista_boa.Count);
            Alimento clone = Instantiate(alimento, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0), alimento.transform.rotation);
            clone.transform.parent = GameObject.Find("ObjetosPlataforma").transform;//coloca como filho de plataforma
            int natureza = 0;
            clone.SetAlimentoItem(lista_boa[this.indiceRandomicoBom]); //define o item do alimento sorteado
            // The stored item is 1-based, hence the minus one; np 0, 1 and 2 pick the In, Pro and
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
        timeMovimento += Time.deltaTime;
        if (timeMovimento <= mxDelay)
        {
            if (isEsquerda)
            {
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                transform.eulerAngles = new Vector2(0, 0);
            }
            else
            {
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                // With Y at 180, local right points to world left, so the same Translate moves the
                // other way.
                transform.eulerAngles = new Vector2(0, 180);
            }
        }
        else
        {
            // The object does not move on the switch frame, and the timer restarts from 0.
            isEsquerda = !isEsquerda;
            timeMovimento = 0;
        }

    }



}
