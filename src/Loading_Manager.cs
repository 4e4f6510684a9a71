using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class Loading_Manager : MonoBehaviour
{
	public GameObject Loading_Screen;

	public void Load_Level(int level, float delay, bool showLoading)
	{
		StartCoroutine(Load(level, delay, showLoading));
	}

	IEnumerator Load(int level, float delay, bool showLoading)
	{
		// Levels show the loading screen for the delay before the scene changes.
		if(showLoading)
		{
			Loading_Screen.SetActive(true);
		}
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(level);
	}
}
