/*
 * Rebuilds the example's scene before every test and drives the game's scripts as Unity and the UI
 * would, by calling handlers, sending messages, setting Input axes and running frames through
 * Program. The constructor seeds PlayerPrefs before it builds the scene and sends Start, so Start
 * sees them. Static fields such as Time.timeScale, Application.platform and Input.axes are not
 * reset between tests, so a test that needs them sets them itself.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the example's scene: skin 0 selected, 9 bought, 1 to 8 not, and $150.
public class GameTests
{
	Store store;
	UI_Manager ui;

	public GameTests()
	{
		// Build adds to the static list, so without this the previous test's objects would still
		// be found first by name.
		GameObject.sceneObjects.Clear();
		PlayerPrefs.SetInt("Current_Money", 150);
		PlayerPrefs.SetInt("Selected_ATV_Skin", 0);
		for (int i = 1; i < 10; i++)
			PlayerPrefs.SetInt("Atv_Bought_" + i, i / 9);
		Program.Build();
		Program.Frame("Start");
		store = Get<Store>("Store");
		ui = Get<UI_Manager>("UI_Manager");
	}

	static T Get<T>(string name) where T : Component => GameObject.sceneObjects.Find(g => g.name == name).GetComponent<T>();

	/// <summary>
	/// Shows the object again before re-running Start, so false means the script hid its own
	/// object.
	/// </summary>
	static bool KeptAfterStart(Component c)
	{
		c.gameObject.SetActive(true);
		c.gameObject.SendMessage("Start");
		return c.gameObject.activeSelf;
	}

	void AssertShown(int skin, string label, bool buy, bool select)
	{
		Assert.Equal(("Skin " + skin, label, buy, select), (store.rCar.material.mainTexture.name, store.T_PriceATV.text, store.ButtonBuyATV.activeSelf, store.ButtonSelectATV.activeSelf));
	}

	/// <summary>
	/// Works because the stub runs a loading coroutine to its end at once and LoadLevel sets
	/// loadedLevel directly.
	/// </summary>
	static int LevelAfter(Action handler)
	{
		handler();
		return Application.loadedLevel;
	}

	[Fact]
	public void KeepAwake()
	{
		Screen.sleepTimeout = 0;
		KeptAfterStart(Get<Never_Sleep>("Main Camera"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void RacePositionFollowsGameManager()
	{
		GameManager.playerposicion = 2;
		GameManager.playernum = 4;
		Program.Frame("Update");
		Assert.Equal("Pos: 2/4", Get<Text>("Posicion").text);
	}

	[Fact]
	public void StoreBrowseWrapsAndShowsEachSkinState()
	{
		AssertShown(0, "Selected", false, false);
		// Previous from skin 0 wraps round to 9; two Nexts then go 9, 0, 1.
		store.OnPrevious_ATV();
		AssertShown(9, "Skin 9 Purchased", false, true);
		store.OnNext_ATV();
		store.OnNext_ATV();
		AssertShown(1, "Buy skin 1 for $500", true, false);
	}

	[Fact]
	public void StoreBuyNeedsEnoughMoney()
	{
		store.OnNext_ATV();
		store.Purchase_ATV();
		// $150 is short of $500, so the prompt shows and neither money nor skin changes.
		Assert.True(store.Prompt.activeSelf);
		Assert.Equal((150, 0), (store.Money, PlayerPrefs.GetInt("Atv_Bought_1", 0)));

		store.PriceATV = 100;
		store.Purchase_ATV();
		// Read from the file, so the purchase was saved and not only set; 150 - 100 leaves 50.
		Assert.Contains("Atv_Bought_1=1", File.ReadAllLines("playerprefs.txt"));
		Assert.Equal(50, PlayerPrefs.GetInt("Current_Money", 0));
		AssertShown(1, "Skin 1 Purchased", false, true);
	}

	[Fact]
	public void StoreSelectSavesTheSkin()
	{
		store.OnPrevious_ATV();
		store.Select_ATV();
		Assert.Equal(9, PlayerPrefs.GetInt("Selected_ATV_Skin", 0));
		AssertShown(9, "Selected", false, false);
	}

	[Fact]
	public void StoreResetClearsAllButSkinZero()
	{
		PlayerPrefs.SetInt("CompletedSnow", 1);
		PlayerPrefs.SetInt("CompletedGreen", 1);
		store.resetData = true;
		KeptAfterStart(store);
		// Defaults of 1 make a 0 mean the completion keys were written as 0.
		Assert.Equal((0, 1, 0, 0), (store.Money, PlayerPrefs.GetInt("Atv_Bought_0", 0), PlayerPrefs.GetInt("CompletedSnow", 1), PlayerPrefs.GetInt("CompletedGreen", 1)));
		store.OnPrevious_ATV();
		AssertShown(9, "Buy skin 9 for $500", true, false);
	}

	[Fact]
	public void StoreBackToMenu()
	{
		Store.isPlay = false;
		Assert.Equal(1, LevelAfter(store.On_MainMenu));
		Assert.True(Store.isPlay);
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		store.MoreGamesClick();
		ui.MoreGamesClick();
		// Split yields one piece more than the matches, so 3 means each handler opened the page
		// once.
		Assert.Equal(3, output.ToString().Split("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio").Length);
	}

	[Fact]
	public void PauseAndLevelFlow()
	{
		GameObject loading = Get<Loading_Manager>("Loading_Manager").Loading_Screen;
		ui.On_Pause();
		Assert.Equal((0f, true), (Time.timeScale, ui.Canvas_Pause.activeSelf));
		ui.On_Resume();
		Assert.Equal((1f, false), (Time.timeScale, ui.Canvas_Pause.activeSelf));

		Assert.Equal(1, LevelAfter(ui.On_Main_Menu));
		Assert.Equal(14, LevelAfter(ui.On_Store));
		// The store loads without the loading screen; restart below shows it and puts timeScale
		// back to 1 after the pause.
		Assert.False(loading.activeSelf);
		Application.loadedLevel = 5;
		ui.On_Pause();
		Assert.Equal(5, LevelAfter(ui.On_Restart));
		Assert.Equal((1f, true), (Time.timeScale, loading.activeSelf));
		Assert.Equal(6, LevelAfter(ui.On_Next));
		Application.loadedLevel = 13;
		Assert.Equal(2, LevelAfter(ui.On_Next));
	}

	[Fact]
	public void VertexShadowsShadeHiddenVerticesByRenderQueue()
	{
		Mesh mesh = Get<MeshFilter>("Shaded").mesh;
		// Each expected colour lies halfway from the shadow colour to white: (0.2 + 1) / 2 = 0.6,
		// (0.4 + 1) / 2 = 0.7; at queue 3000 the transparency colour gives 0.8 and 0.9.
		Assert.Equal("RGBA(0.600, 0.600, 0.700, 1.000)", mesh.colors[0].ToString());
		Assert.Equal(Color.white, mesh.colors[1]);
		Get<Renderer>("Shaded").material.renderQueue = 3000;
		KeptAfterStart(Get<VertexShadows>("Shaded"));
		Assert.Equal("RGBA(0.800, 0.800, 0.900, 1.000)", mesh.colors[0].ToString());
		Assert.Equal(Color.white, mesh.colors[1]);
	}

	[Fact]
	public void PlatformAndTabletOnlyObjects()
	{
		mobileonly mobile = Get<mobileonly>("MobileOnly");
		// Application.platform starts as LinuxPlayer, the enum's first value, so the mobile object
		// hid itself.
		Assert.False(mobile.gameObject.activeSelf);
		Application.platform = RuntimePlatform.Android;
		Assert.True(KeptAfterStart(mobile));
		mobile.mobile = false;
		Assert.False(KeptAfterStart(mobile));
		Application.platform = RuntimePlatform.LinuxPlayer;

		tabletonly tablet = Get<tabletonly>("TabletOnly");
		Assert.True(tablet.gameObject.activeSelf);
		Screen.height = 1440;
		Screen.dpi = 480;
		Assert.False(KeptAfterStart(tablet));
		tablet.forTablet = false;
		Screen.height = 1920;
		Assert.False(KeptAfterStart(tablet));
	}

	[Fact]
	public void CoinLeavesWhenTriggered()
	{
		// Sent without an argument, so a collider parameter receives null.
		GameObject.Find("Coin").SendMessage("OnTriggerEnter");
		Assert.Null(GameObject.Find("Coin"));
	}

	[Fact]
	public void DrivingAcceleratesToEightDecaysAndSteers()
	{
		Transform player = GameObject.Find("Player").transform;
		Func<float> step = () =>
		{
			float z = player.position.z;
			Program.Frame("Update");
			return player.position.z - z;
		};
		Input.axes["Vertical"] = 1;
		for (int i = 0; i < 400; i++)
			step();
		// Top speed 8 per second times 0.02 s a frame is 0.16 a frame; the step just after release
		// is not checked, the next is 1% less.
		Assert.Equal(8 * 0.02f, step(), 4);
		Input.axes["Vertical"] = 0;
		step();
		Assert.Equal(8 * 0.02f * 0.99f, step(), 4);

		Input.axes["Horizontal"] = 1;
		for (int i = 0; i < 45; i++)
			step();
		// Forward (1, 0, 0) means the player has turned 90 degrees towards +x.
		Assert.Equal(1, player.forward.x, 4);
		Assert.True(player.position.x > 0);
	}

	[Fact]
	public void UnlockCodeOpensAllOnlyForOpenall()
	{
		unlockall.unlocked = false;
		GameObject field = GameObject.Find("UnlockField");
		// The code is case-sensitive: openAll leaves everything locked and the field shown.
		field.SendMessage("unlock", "openAll");
		Assert.Equal((false, true), (unlockall.unlocked, field.activeSelf));
		field.SendMessage("unlock", "openall");
		Assert.Equal((true, false, false), (unlockall.unlocked, field.activeSelf, field.GetComponent<InputField>().interactable));
	}
}
