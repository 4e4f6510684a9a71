using UnityEngine.UI;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	// Race position of the player and the number of racers; Posicion shows both every frame.
	public static int playerposicion;
	public static int playernum;
}
