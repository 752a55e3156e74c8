using UnityEngine;

public class MouseUtils : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity calls this every frame the cursor is over this object's collider. It only logs.
    /// </summary>
    void OnMouseOver()
    {
        Debug.Log(" Mouse está sobre item um");
    }
}
