/*
 * Shows an objective panel that hides the objects tagged Player, Bruxa and Mago. A button click or
 * the Space key destroys the panel and shows them again.
 */
using UnityEngine;
using UnityEngine.UI;



public class ObjetivoDaFase : MonoBehaviour
{
    public Button b;
    public GameObject player;
    public GameObject bruxa;
    public GameObject mago;

    
    // Start is called before the first frame update
    void Start()
    {
        b.onClick.AddListener(clickDestroy);
    }

    /// <summary>
    /// This runs in Awake because FindGameObjectWithTag only finds active objects, and the code
    /// then disables them.
    /// </summary>
    void Awake() {
        player =  GameObject.FindGameObjectWithTag("Player");
        bruxa = GameObject.FindGameObjectWithTag("Bruxa");
        mago = GameObject.FindGameObjectWithTag("Mago");
        player.SetActive(false);
        mago.SetActive(false);
        bruxa.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown ("space"))
        {
            clickDestroy();
        }        
    }
    
    void clickDestroy()
    {
         Debug.Log("CLICKO");
         // Destroy takes effect at the end of the frame, so the SetActive calls below still run.
         Destroy(gameObject);
         player.SetActive(true);
         mago.SetActive(true);
         bruxa.SetActive(true);
    }


}
