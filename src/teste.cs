using UnityEngine;

/// <summary>
/// Empty behaviour with no fields or logic; attaching it changes nothing.
/// </summary>
public class teste : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
