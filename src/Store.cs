/*
 * Runs a skin shop for the vehicle and keeps all of its state in PlayerPrefs: owned flags under
 * "Atv_Bought_" plus the skin index, the chosen skin and the money. Start loads the saved
 * selection and money and shows it. The next and previous buttons move CurrentATV through skins 0
 * to 9, and each move calls Show_Color_ATV to swap the texture and pick which button to show.
 * Buying and selecting write to PlayerPrefs right away and then refresh the same view.
 */
using UnityEngine.UI;
using UnityEngine;

public class Store : MonoBehaviour
{

	public int SelectedATV;
	public Renderer rCar;
	Colors_Textures CT;
	public int CurrentATV;
	public int PriceATV;
	public GameObject ButtonBuyATV,ButtonSelectATV;
	public Text T_PriceATV;
	public Text T_Money;
	public int Money;
	public bool resetData;
	public GameObject Prompt;
	public static bool isPlay;



	// Use this for initialization
	void Start () {

		Time.timeScale = 1;

		// A reset only clears the owned flags for skins 1 to 9, together with the selection, the
		// money and both completion flags.
		if(resetData)
		{
			for(int i = 1; i<10; i++)
			{
				PlayerPrefs.SetInt("Atv_Bought_" + i.ToString(),0);
			}
			PlayerPrefs.SetInt("Selected_ATV_Skin", 0);
			PlayerPrefs.SetInt("Current_Money",0);

			PlayerPrefs.SetInt("CompletedSnow",0);
			PlayerPrefs.SetInt("CompletedGreen",0);
			PlayerPrefs.Save();
		}

		// Skin 0 is marked as owned on every start, so the default skin can never be offered for
		// sale.
		PlayerPrefs.SetInt("Atv_Bought_0",1);
		PlayerPrefs.Save();

		// CT has to be set before Show_Color_ATV runs, because that method indexes CT.Tex_Car by
		// CurrentATV.
		CT = Camera.main.GetComponent<Colors_Textures>();

		SelectedATV = PlayerPrefs.GetInt("Selected_ATV_Skin",0);

		CurrentATV = SelectedATV;


		Show_Color_ATV();

		Money = PlayerPrefs.GetInt("Current_Money",0);
	
	}

	void Update()
	{
		T_Money.text = "You Have : $" + Money.ToString();
	}

	public void OnNext_ATV()
	{
		CurrentATV ++;
		// Going up from 9 wraps to 0, so Tex_Car needs at least ten textures.
		if(CurrentATV == 10)
		{
			CurrentATV = 0;
		}
		Show_Color_ATV();
	}

	public void OnPrevious_ATV()
	{
		
		CurrentATV --;
		if(CurrentATV < 0)
		{
			CurrentATV = 9;
		}
		Show_Color_ATV();
	}
	/// <summary>
	/// The selected skin is checked first, so it reads "Selected" whatever its owned flag is. An
	/// owned skin shows only the Select button, and any other skin shows Buy with the one shared
	/// price.
	/// </summary>
	void Show_Color_ATV()
	{
		rCar.material.mainTexture = CT.Tex_Car[CurrentATV];

		if(CurrentATV == SelectedATV)
		{
			ButtonBuyATV.SetActive (false);
			ButtonSelectATV.SetActive (false);
			T_PriceATV.text = "Selected";
		}

		else if(PlayerPrefs.GetInt("Atv_Bought_" + CurrentATV, 0) == 1)
		{
			ButtonBuyATV.SetActive (false);
			ButtonSelectATV.SetActive (true);
			T_PriceATV.text = "Skin " + CurrentATV.ToString() + " Purchased" ;

		}
		else
		{
			ButtonBuyATV.SetActive (true);
			ButtonSelectATV.SetActive (false);
			T_PriceATV.text = "Buy skin " + CurrentATV.ToString() + " for $" + PriceATV.ToString();

		}

	}

	public void Select_ATV()
	{
		PlayerPrefs.SetInt("Selected_ATV_Skin",CurrentATV);
        PlayerPrefs.Save();
		SelectedATV = CurrentATV;
		Show_Color_ATV();
	}

	public void Purchase_ATV()
	{
		// For example, Money 500 and PriceATV 300 leave 200, which is saved together with the
		// owned flag in a single Save call.
		if(Money >= PriceATV)   //Can buy
		{
			Money -= PriceATV;
			PlayerPrefs.SetInt("Current_Money",Money);
			PlayerPrefs.SetInt("Atv_Bought_" + CurrentATV, 1);
            PlayerPrefs.Save();
			Show_Color_ATV();
		}
		else
		{
			// When there isn't enough money, only the prompt appears and nothing is saved.
			Prompt.SetActive(true);
			print("Dont Have enough money");

		}
	}

	public void MoreGamesClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void On_MainMenu()
	{
		isPlay = true;

		FindObjectOfType<Loading_Manager>().Load_Level(1, 0.1f, false);
	}

}
