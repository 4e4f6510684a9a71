using UnityEngine.UI;
using UnityEngine;

public class Posicion : MonoBehaviour
{
	Text texto;
	float tiempo;

	// Use this for initialization
	void Start () {
		texto = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Reads GameManager statics every frame, so the text follows position changes without
		// events.
		texto.text = "Pos: " + GameManager.playerposicion + "/" + GameManager.playernum;
	}
}
