using UnityEngine;

/// <summary>
/// A pickup that the spawners throw; Player1 tells it apart by this component.
/// </summary>
public class Sal : MonoBehaviour
{
}
