/*
 * Drives one food pickup. Start sets its label and sprite from the item number, and each frame the
 * food's name shows only while the player is within raio and a Control key is held. It expires
 * after 15 seconds when a Player1 exists, and it also destroys itself once two recorded food
 * clones touch it at the same time. GetValorAlimento maps an item's category to points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public enum TipoAlimento
{
    PeixeA, PeixeB, PeixeC, PeixeD, PeixeE,
    VegetalA, VegetalB, VegetalC, VegetalD, VegetalE,
    CarneA, CarneB, CarneC, CarneD,
    FrangoA, FrangoB, FrangoC, FrangoD,
    LaticinioA, LaticinioB, LaticinioC, LaticinioD,
    Junk_food
}
public class Alimento : MonoBehaviour
{
    public Text descricao;
    public int item;
    public int index;
    public int ponto_coleta;
    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;
    public float timeLeft;
    public bool isRaio;
    public float raio;
    public Vector2 pontoPosicao;


    /// <summary>
    /// Points and outline colour per category np: 0 gives 10, 1 gives 3, 2 gives -30.
    /// </summary>
    public int[] pontoAlimento = {10, 3, -30};
    public Color[] corContorno = { Color.green, Color.yellow, Color.red };
    private Gerenciador gerenciador;
    private Player1 player1;
    private PlayerPlatTutorial playerTutorial;
    private Score score;
    public AudioSource audioIn;
    public AudioSource audioPro;
    public AudioSource audioUltra;
    public SpriteRenderer moldura;
    private List<Collider2D> list_colisao = new List<Collider2D>();
    public int alimentos_colisao;
    public bool teste;
    void Start()
    {
        timeLeft = 15;
        isRaio = false;
        raio = 2f;
        player1 = FindObjectOfType<Player1>();
        // Without a Player1, PlayerPerto measures distance to the PlayerPlatTutorial instead.
        if (player1 == null)
        {
            playerTutorial = FindObjectOfType<PlayerPlatTutorial>();
        }


        // item is 1-based while AlimentoInfo is indexed from 0, so item 3 reads entry 2.
        descricao.text = AlimentoInfo.valueOf(item - 1).nome;
        string_alimento = item.ToString();
        // The sprite is loaded from a Resources asset named by the item number, for example "3".
        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;
    }


    // Update is called once per frame
    void Update()
    {
        CheckListCollison();
        int idx = item - 1;
        if (PlayerPerto(raio) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
        {
            descricao.text = AlimentoInfo.valueOf(idx).nome;
        }
        else
        {
            descricao.text = string.Empty;
        }
        timeLeft -= Time.deltaTime;
        // With no Player1 found, the food never expires.
        if(timeLeft < 0 && player1 != null){
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("collision ENTER " + col.gameObject.name);
        // Matches by name, so only objects named exactly "Alimento(Clone)" are recorded.
        if (col.gameObject.name.Equals("Alimento(Clone)"))
        {
            alimentos_colisao++;
            Debug.Log("" + alimentos_colisao);
            list_colisao.Add(col.collider);
        }
       
    }
    

    public bool PlayerPerto(float raio)
    {
        float distancia;
        if (player1 == null){
            // Vector2.Distance drops z, so only the xy distance counts. The bound is inclusive, so
            // a player exactly 2 units away counts as near.
            distancia = Vector2.Distance(playerTutorial.transform.position, gameObject.transform.position);
        }else{
            distancia = Vector2.Distance(player1.transform.position, gameObject.transform.position);
        }
        if (distancia <= raio)
        {
            return true;
        }
        return false;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Zeroing and then adding keeps only the x and y of the position.
        pontoPosicao = Vector2.zero;
        pontoPosicao.x += gameObject.transform.position.x;
        pontoPosicao.y += gameObject.transform.position.y;
        
        Gizmos.DrawWireSphere(pontoPosicao, raio);
    }

    public int GetValorAlimento(int item)
    {
        // Uses the argument directly as the AlimentoInfo index, with no minus one as in Start and
        // Update.
        ponto_coleta = pontoAlimento[AlimentoInfo.valueOf(item).np];
        return ponto_coleta;
    }

    public void SetAlimentoItem(int item_alimento)
    {
        item = item_alimento;
    }

    public int GetItem()
    {
        return item;
    }

    private void CheckListCollison()
    {
        int idx = 0;
        foreach(Collider2D c in list_colisao){
            // Recorded colliders are never removed, so each frame rechecks every one ever hit; idx
            // counts those still touching.
            if( gameObject.GetComponent<Rigidbody2D>().IsTouching(c) ){
                idx++;
            }
            // Two simultaneous contacts destroy this food; one alone is not enough.
            if(idx >= 2){
                Destroy(gameObject);
            }
         }
    }


}
