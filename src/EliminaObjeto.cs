using UnityEngine;

public class EliminaObjeto : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D colisor)
    {
        Debug.Log("EliminaObjeto.OnCollisionEnter2D: Colidiu!");
        // Only contact with a "Player"-tagged object removes this object; other collisions just
        // log.
        if (colisor.gameObject.tag == "Player")
        {
            Destroy(this.gameObject);
        }
    }
}
