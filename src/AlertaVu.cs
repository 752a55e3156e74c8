/*
 * Blinks a warning image while the parent Slider's value is outside -60 to 60. After a one-second
 * timer, each frame checks the slider; TrocaCor swaps the two sprites and resets the timer, so out
 * of range the image alternates about once a second and the AudioSource restarts on each swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertaVu : MonoBehaviour
{
    public Sprite cor1;
    public Sprite cor2;
    public string string1;
    public string string2;
    public GameObject fundo;
    public float timeLeft;
    public float valor;
    public Slider slider;
    private float max_time = 1f;
    private float limite_max = 60;
    private float limite_min = -60;
    // Start is called before the first frame update
    void Start()
    {
        timeLeft = max_time;
        fundo = this.gameObject;
        string1 = "cor1";
        string2 = "cor20";
        cor1 = Resources.Load<Sprite>(string1);
        cor2 = Resources.Load<Sprite>(string2);
        fundo.GetComponent<Image>().overrideSprite = cor1;
        slider = this.gameObject.GetComponentInParent<Slider>();
        
    }

    // Update is called once per frame
    void Update()
    { 
        timeLeft -= Time.deltaTime;
        if(timeLeft < 0){
            VerificaLimites();
        }
        
    }

    public void TrocaCor()
    {
        // If the sprite is neither cor1 nor cor2, nothing changes and the timer stays expired.
        if (fundo.GetComponent<Image>().overrideSprite == cor2)
        {
            fundo.GetComponent<Image>().overrideSprite = cor1;
            timeLeft = max_time;
        }
        else if(fundo.GetComponent<Image>().overrideSprite == cor1)
        {
            fundo.GetComponent<Image>().overrideSprite = cor2;
            timeLeft = max_time;
        }

    }

    public void VerificaLimites()
    {
        valor = slider.value;
        // Bounds are inclusive, so exactly 60 or -60 already counts as out of range.
        if(valor <= limite_min || valor >= limite_max)
        {
            TrocaCor();
            fundo.GetComponent<AudioSource>().Play();
        }
        else
        {
            // The timer is not reset here, so the check repeats every frame while the value is in
            // range.
            fundo.GetComponent<Image>().overrideSprite = cor1;
            fundo.GetComponent<AudioSource>().Stop();
        }
    }

}
