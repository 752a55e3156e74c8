using UnityEngine;
public class sheetScript : MonoBehaviour
{
    public void updateColor() { }
}
