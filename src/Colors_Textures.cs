using UnityEngine.UI;
using UnityEngine;

public class Colors_Textures : MonoBehaviour
{
	// The ATV skins, set in the Inspector; Store shows Tex_Car[0] to Tex_Car[9].
	public Texture[] Tex_Car;
}
