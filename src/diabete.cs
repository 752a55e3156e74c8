using UnityEngine;

public class diabete : MonoBehaviour
{
    public Player1 p1;
    public SpriteRenderer mySR;
    // Start is called before the first frame update
    void Start()
    {
        mySR = gameObject.GetComponent<SpriteRenderer>();
        
    }

    // Update is called once per frame
    void Update()
    {
       // p1 is not looked up here, so it must be assigned in the Inspector.
       float posicao_jogador = p1.transform.position.x;
       float posicao_diabete = gameObject.transform.position.x;
       float distancia = posicao_diabete - posicao_jogador;
       // flipX is set when the player is to the right and cleared when the player is to the left
       // or at the same x.
       if (distancia < 0){
           mySR.flipX = true;
       }else{
           mySR.flipX = false;
       }
        
    }
}
