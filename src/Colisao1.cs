using UnityEngine;

public class Colisao1 : MonoBehaviour
{
    public bool isCollision;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    

    /// <summary>
    /// The flag is set by a collision with anything and is never cleared here.
    /// </summary>
    void OnCollisionEnter2D(Collision2D colisor)
    {
        isCollision = true;
    }
}
