// Plays Unity's part: builds the store's and a level's objects as the Inspector wires them, calls
// Start, then runs a line of standard input and a frame of Update at a time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
	/// <summary>
	/// Deactivated at once, so GameObject.Find misses it and Frame sends it nothing until a script
	/// shows it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static Text Label(string name) => new GameObject(name).AddComponent<Text>();

	/// <summary>
	/// Sends the message to each active object in list order. The list is copied first because a
	/// handler can Destroy an object, which removes it from the list at once and would break a
	/// foreach over the list itself.
	/// </summary>
	public static void Frame(string method)
	{
		foreach (GameObject g in GameObject.sceneObjects.ToArray())
			if (g.activeSelf)
				g.SendMessage(method);
	}

	static Store store;
	static Mesh mesh;

	public static void Build()
	{
		// Scene 2 stands for the level in play; with 1080 px at 96 dpi, TabletOnly keeps itself
		// shown after Start.
		Application.loadedLevel = 2;
		Screen.height = 1080;
		Screen.dpi = 96;
		GameObject cam = new GameObject("Main Camera");
		// AddComponent returns the new component, so .gameObject chains another component onto the
		// same object; Camera.main finds this one as the first active object with a Camera.
		cam.AddComponent<Camera>().gameObject.AddComponent<Never_Sleep>();
		// Ten skins named Skin 0 to Skin 9, so the printed skin name tells which index the store
		// shows.
		cam.AddComponent<Colors_Textures>().Tex_Car = Enumerable.Range(0, 10).Select(i => new Texture { name = "Skin " + i }).ToArray();
		new GameObject("Loading_Manager").AddComponent<Loading_Manager>().Loading_Screen = Hidden("Loading_Screen");

		store = new GameObject("Store").AddComponent<Store>();
		store.rCar = new GameObject("ATV").AddComponent<MeshRenderer>();
		store.ButtonBuyATV = new GameObject("ButtonBuyATV");
		store.ButtonSelectATV = new GameObject("ButtonSelectATV");
		store.Prompt = Hidden("Prompt");
		store.T_PriceATV = Label("T_PriceATV");
		store.T_Money = Label("T_Money");
		store.PriceATV = 500;

		new GameObject("UI_Manager").AddComponent<UI_Manager>().Canvas_Pause = Hidden("Canvas_Pause");
		Label("Posicion").gameObject.AddComponent<Posicion>();
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("Player").AddComponent<CharacterController>().gameObject.AddComponent<movimiento>();
		new GameObject("Coin").AddComponent<moneda>();
		new GameObject("MobileOnly").AddComponent<mobileonly>();
		new GameObject("TabletOnly").AddComponent<tabletonly>();
		new GameObject("UnlockField").AddComponent<InputField>().gameObject.AddComponent<unlockall>();

		// Vertex 0 lies under the triangle, which faces down to it; vertex 1 is open to the sun above.
		mesh = new Mesh
		{
			vertices = new[] { new Vector3(0, 0, 0), new Vector3(3, 0, 3), new Vector3(-1, 1, -1), new Vector3(2, 1, -1), new Vector3(-1, 1, 2) },
			normals = Enumerable.Repeat(new Vector3(0, 1, 0), 5).ToArray(),
			triangles = new[] { 2, 3, 4 },
		};
		GameObject shaded = new GameObject("Shaded");
		shaded.AddComponent<MeshFilter>().mesh = mesh;
		shaded.AddComponent<MeshCollider>().sharedMesh = mesh;
		VertexShadows shadows = shaded.AddComponent<MeshRenderer>().gameObject.AddComponent<VertexShadows>();
		shadows.shadowColor = new Color(0.2f, 0.2f, 0.4f);
		shadows.shadowColorTransparencia = new Color(0.6f, 0.6f, 0.8f);
		shadows.sun = new GameObject("Sun").transform;
		// Pitch 90 turns the sun's forward from (0, 0, 1) to (0, -1, 0), so it shines straight
		// down onto the mesh.
		shadows.sun.eulerAngles = new Vector3(90, 0, 0);
	}

	static void Main()
	{
		Build();
		Frame("Start");
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Lines of fewer than two words are skipped and not echoed.
			if (words.Length < 2)
				continue;
			Console.WriteLine("> " + line);
			int frames = 1;
			// axes H V N sets both axes, which stay set for later lines, and runs N frames; any
			// other line is an object, a method and an optional argument, where an unknown or
			// hidden object is passed over and one frame runs.
			if (words[0] == "axes" && words.Length == 4)
			{
				Input.axes["Horizontal"] = float.Parse(words[1]);
				Input.axes["Vertical"] = float.Parse(words[2]);
				frames = int.Parse(words[3]);
			}
			else
				GameObject.Find(words[0])?.SendMessage(words[1], words.Length > 2 ? words[2] : null);
			for (int i = 0; i < frames; i++)
				Frame("Update");

			// Lists every object, hidden ones too, with the text of any Text label.
			foreach (GameObject g in GameObject.sceneObjects)
				Console.WriteLine("  " + g.name + (g.activeSelf ? "" : " (hidden)") + (g.GetComponent<Text>() is Text t ? ": " + t.text : ""));
			Console.WriteLine("  ATV skin: " + store.rCar.material.mainTexture.name + ", scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", sleepTimeout " + Screen.sleepTimeout);
			Console.WriteLine("  Player at " + GameObject.Find("Player").transform.position);
			Console.WriteLine("  Shaded vertex colours: " + string.Join(" ", mesh.colors));
		}
	}
}
