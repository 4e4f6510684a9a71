using UnityEngine.UI;
using UnityEngine;

public class unlockall : MonoBehaviour
{
	public static bool unlocked = false;
	// Use this for initialization
	void Start () {
	
	}

	public void unlock(string s)
	{
	
		// Only the exact string unlocks; the field then hides itself so it cannot be reused.
		if(s == "openall")
		{
			unlocked = true;
			GetComponent<InputField>().interactable = false;
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
