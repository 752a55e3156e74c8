/*
 * Toggles mute on this object's AudioSource each time the handler runs and swaps the button sprite
 * to match. Calls made while Space is held are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlaSom : MonoBehaviour {

	public AudioSource som;
	public Button botao;
	public Sprite desligado;
	public Sprite ligado;

	// Use this for initialization
	void Start () {
		// Start replaces any AudioSource set in the Inspector with the one on this object.
		som = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void testa_som(){
		if (Input.GetKey (KeyCode.Space)) {
			return;
		}

		Debug.Log ("ControlaSom:testa_som()");
		if (som.mute) {
			som.mute = false;
			botao.image.sprite = ligado;
			Debug.Log ("ControlaSom:liguei");
		} else {
			som.mute = true;
			botao.image.sprite = desligado;
			Debug.Log ("ControlaSom:Desliguei");
		}
	}
}
