using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour
{
    // Start is called before the first frame update
    public Text contador;
    public float timeLeft = 30;


    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
       
        // The display shows whole seconds and goes negative once time runs out.
        contador.text = Mathf.Round(timeLeft).ToString();

        // After rounding, this triggers from about timeLeft ≤ 0.5. It then logs every frame while
        // timeLeft keeps falling.
        if (Mathf.Round(timeLeft) < 0.1f) // se chegar a menos de 0,1 segundos, avisa que acabou o tempo
        {
            Debug.Log("Cronometro: Acabou o tempo!");
        }


    }


}
