/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AtualizaSlider : MonoBehaviour
{
    void Start()
    {

        
    }
 
    void Update()
    {
    }
}
