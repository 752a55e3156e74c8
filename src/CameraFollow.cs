/*
 * Moves the camera along x toward the player with SmoothDamp, keeping y and z at 0, and toggles
 * its AudioSource mute with F2.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform player;
    private Vector2 velocidade ;
    public float elevacao;
    public float smooth = 0.5f;

    void Start()
    {
        velocidade = new Vector2(0.5f, 0.5f);

    }

    // Update is called once per frame
    void Update()
    {
        Vector2 posXY = Vector2.zero;
        // velocidade.x carries SmoothDamp's current speed between frames; smooth is the
        // approximate time to reach the target.
        posXY.x = Mathf.SmoothDamp(this.transform.position.x, player.position.x , ref velocidade.x, smooth);

        Vector3 posicao = new Vector3(posXY.x, posXY.y, 0);
        // Slerp clamps t to 1, so once the first second of play has passed, the position is set
        // straight to posicao.
        this.transform.position = Vector3.Slerp(this.transform.position, posicao, Time.time);
        
        if (Input.GetKeyDown(KeyCode.F2))
        {
            if (gameObject.GetComponent<AudioSource>().mute == true){
                gameObject.GetComponent<AudioSource>().mute = false;
            } else {
                gameObject.GetComponent<AudioSource>().mute = true;
            }
        }

    }
}
