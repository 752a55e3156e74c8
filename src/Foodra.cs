using UnityEngine;

/// <summary>
/// This class has no behaviour; both of its methods are empty.
/// </summary>
public class Foodra : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
