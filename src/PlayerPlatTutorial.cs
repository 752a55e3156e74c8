using UnityEngine;

/// <summary>
/// The tutorial's player; Alimento reads only its position.
/// </summary>
public class PlayerPlatTutorial : MonoBehaviour
{
}
