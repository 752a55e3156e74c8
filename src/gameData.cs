/*
 * Keeps one game-data object alive across scene loads, holding the player's summary record and
 * three lists of food ids. Awake loads the text asset "alimentos2", keeps the first instance as
 * the static instance, destroys later copies and passes the kept instance to AlimentoInfo.
 * setGeral and resetAll rebuild the summary record. The increment and setter methods then edit
 * that record in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class ListasAlimentos{

    public List<int> listaAlimentosPro;
    public List<int> listaAlimentosUltra;
    public List<int> listaAlimentosIn;
    /// <summary>
    /// The parameter order differs from the field order: l1 fills listaAlimentosIn, l2 fills
    /// listaAlimentosPro and l3 fills listaAlimentosUltra.
    /// </summary>
    public ListasAlimentos(List<int> l1, List<int> l2, List<int> l3){
        this.listaAlimentosIn = l1;
        this.listaAlimentosPro = l2;
        this.listaAlimentosUltra = l3;
    }

}


[Serializable]
public class Geral{
    public string id;
    public string nome;
    public int pontuacao;
    public int fase;
    
    public float forca;
    public float velocidade;
    public int nivel;
    
   
    public int totalIn;
    public int totalPro;
    public int totalUltra;
    public float eficienciaColeta;
    
    /// <summary>
    /// The arguments take nivel before forca and velocidade, unlike the field order, so callers
    /// must pass them in this sequence.
    /// </summary>
    public Geral( string id, string nome,  int pontuacao, int fase, int nivel, float forca,float velocidade, int totalIn, int totalPro, int totalUltra, float eficienciaColeta ){
        this.id = id;
        this.nome = nome;
        this.pontuacao = pontuacao;
        this.fase = fase;

        this.forca = forca;
        this.velocidade = velocidade;
        this.nivel = nivel;
        
        this.totalIn = totalIn;
        this.totalPro = totalPro;
        this.totalUltra = totalUltra;
        this.eficienciaColeta = eficienciaColeta;
    }

}



[Serializable]
public class gameData : MonoBehaviour
{
    public Geral geral;
    public ListasAlimentos alimentos;
    
    public static gameData instance;
    public static GameObject gameobject = null;

    public TextAsset fileAlimentos;
    public TextAsset fileCiclos;
    public string textoAlimentos;
    void Awake()
    {
        textoAlimentos = Resources.Load<TextAsset>("alimentos2").text;
       
       

       
        // The static gameobject is null only for the first instance to wake. It then stays the
        // kept object for the rest of the run.
        if(gameobject == null){
            gameobject = this.gameObject;
            instance = this;
        }else if (gameobject != this ){
            Destroy(this.gameObject);
        }
        // After the duplicate check, so AlimentoInfo is pointed at the kept instance.
        AlimentoInfo.setGameData(instance);
        
       

        DontDestroyOnLoad(this.gameObject);
        
    }

    public string nivel;
    public string total_de_erros;
    public string total_de_acertos;
    public string total_de_tempo;

    public string tempo_utilizado;
    public string tempo_nao_utilizado;

    public string inventario;
    
    public string pontos;
    public string bonus;
    public string total_pontos;

    public string velocidade;
    public string pulo;

    public bool isBonus;
    public bool isChave;
    public bool isMapa;
    public bool isPo;
    public bool isPocao;
    public bool isCajado;

    public float eficiencia_perguntas;

    public float[] matriz_tempos;
    public bool[] matriz_respostas;

    public string[] matriz_nivel = {"Básico","Intermediário","Avançado"};
    

    
    /// <summary>
    /// When a session is active, the passed id and nome are ignored. They are replaced by the
    /// selected player's id and by first name plus surname joined with one space, so
    /// jogador_selecionado must be set whenever someone is logged in.
    /// </summary>
    public void setGeral(string id, string nome, int pontuacao, int fase, int nivel, float forca, float velocidade, int totalIn, int totalPro, int totalUltra, float eficienciaColeta)
    {
        if(DataBaseManagement.isLogado()){
            nome = DataBaseManagement.jogador_selecionado.nome + " " + DataBaseManagement.jogador_selecionado.sobrenome;
            id = DataBaseManagement.jogador_selecionado.id;
            Debug.Log("QUEM EU SOU : " + id);
        }

        geral = new Geral(id, nome, pontuacao, fase, nivel, forca, velocidade, totalIn, totalPro, totalUltra, eficienciaColeta);
    }
    

    public void setListaAlimentos(List<int> l1, List<int> l2, List<int> l3){

        alimentos = new ListasAlimentos(l1,l2,l3);
    }

    public void resetAll(){
        // Zeroes every number and empties both strings. A logged-in session still fills id and
        // nome from the selected player.
        setGeral(String.Empty,String.Empty, 0,0,0,0,0,0,0,0,0);
        setListaAlimentos(new List<int> {},new List<int> {},new List<int> {});
    
    }

    /// <summary>
    /// These counters and SetPercentualColeta change the Geral that setGeral or resetAll last
    /// created, so one of those must run first.
    /// </summary>
    public void incrementaTotalIn(){
        geral.totalIn++;
    }

    public void incrementaTotalPro(){
        geral.totalPro++;
    }

    public void incrementaTotalUltra(){
        geral.totalUltra++;
    }

    public void SetPercentualColeta(float percentual){
        geral.eficienciaColeta = percentual;
    }



}
