/*
 * Deactivates its GameObject at start when the platform doesn't match the mobile flag. Android,
 * iPhone and WP8 players count as mobile.
 */
using UnityEngine.UI;
using UnityEngine;

public class mobileonly : MonoBehaviour
{
	public bool mobile = true;
	// Use this for initialization
	void Start () 
	{
		if(Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.WP8Player
			)
		{
			if(!mobile)
			{	
				gameObject.SetActive(false); 
				return;
			}

		}
		else
		{
			if(mobile)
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
