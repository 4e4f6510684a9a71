/*
 * Pauses the level by setting Time.timeScale to 0 and showing the pause canvas. Every navigation
 * button sets the scale back to 1 before it asks Loading_Manager for a scene, so the next scene
 * doesn't start frozen.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_Manager : MonoBehaviour
{
	public GameObject Canvas_Pause;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	public void On_Pause()
	{
		Time.timeScale = 0;
		Canvas_Pause.SetActive (true);
	}

	public void On_Resume()
	{
		Canvas_Pause.SetActive (false);
		Time.timeScale = 1;
	}

	public void On_Win()
	{
		
	}

	public void On_Lose()
	{
		
	}

	public void MoreGamesClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void On_Restart()
	{
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(Application.loadedLevel, 1.5f, true);
	}

	public void On_Main_Menu()
	{
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(1, 0.1f, false);

	}

	public void On_Next()
	{
		Time.timeScale = 1;
		// For example, scene index 5 loads 6, while index 13 or higher wraps back to scene 2.
		if(Application.loadedLevel < 13)
		FindObjectOfType<Loading_Manager>().Load_Level(Application.loadedLevel + 1, 1.5f, true);
		else
			FindObjectOfType<Loading_Manager>().Load_Level(2, 1.5f, true);
	}

	public void On_Store()
	{
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(14, 0, false);
	}
}
