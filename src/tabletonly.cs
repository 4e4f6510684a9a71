using UnityEngine.UI;
using UnityEngine;

public class tabletonly : MonoBehaviour
{
	public bool forTablet = true;
	// Use this for initialization
	void Start () 
	{
		// Screen height in inches; below 3.1 the device counts as a phone. Example: 1920 px at 480
		// dpi gives 4.0, a tablet.
		float pantallagrande = Screen.height/Screen.dpi;
		if(pantallagrande < 3.1)
		{
			if(forTablet)
			{	
				gameObject.SetActive(false); 
				return;
			}
			
		}
		else
		{
			if(!forTablet)
			{
				gameObject.SetActive(false); 
				return;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
