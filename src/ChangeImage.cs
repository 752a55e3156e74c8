using UnityEngine;

public class ChangeImage : MonoBehaviour {

    public  Sprite[] alimentos;
	public GameObject alimento;

	// Use this for initialization
	void Awake () {
		// Runs in Awake so alimentos is filled before any Start reads it.
		alimentos = Resources.LoadAll<Sprite>("");


	}

    public void Start()
    {
		
    }
	
	// Update is called once per frame
	void Update () {
	}
}
