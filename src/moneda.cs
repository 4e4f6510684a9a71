using UnityEngine.UI;
using UnityEngine;

public class moneda : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Any collider entering the trigger removes the coin; no tag check is made.
	/// </summary>
	void OnTriggerEnter()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
