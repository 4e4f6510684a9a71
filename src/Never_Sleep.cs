/*
 * Stops the screen from dimming or sleeping once this starts.
 */
using UnityEngine.UI;
using UnityEngine;

public class Never_Sleep : MonoBehaviour
{
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
	}

}
