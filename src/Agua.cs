using UnityEngine;

public class Agua : MonoBehaviour
{
    public GameObject agua;
    public float timeLeft;
    public Player1 p1;
    // Start is called before the first frame update
    void Start()
    {
        p1 = FindObjectOfType<Player1>();
        // Water lasts 15 seconds.
        timeLeft = 15;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        // It expires only when a Player1 was found at Start; otherwise it stays.
        if (timeLeft < 0 && p1 != null){
            Destroy(gameObject);
        }
    }
}
