/*
 * Turns the object with horizontal input and speeds it up with vertical input, up to 8.
 */
using UnityEngine.UI;
using UnityEngine;

public class movimiento : MonoBehaviour
{
	CharacterController cc;
	float velocity = 0;
	
	void Start ()
	{
		cc = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(new Vector3(0, Input.GetAxis("Horizontal")*2 , 0));
		cc.SimpleMove(transform.forward*velocity);
		velocity += Input.GetAxis("Vertical")*0.025f;
		velocity = Mathf.Min(velocity, 8);
		
		if(Input.GetAxis("Vertical")==0)
		{
			// Without vertical input the speed shrinks by 1% each frame.
			velocity*=0.99f;
		}
	} 
}
