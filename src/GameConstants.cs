/*
 * Static fields hold game-wide settings and flags that any script reads without an instance of
 * this component.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {

	public static string keyForLevel	=	"LevelNo";
	public static string rateUsUrl		=	"https://play.google.com/store/apps/details?id=com.example.construction.simulator.excavator";
	/// <summary>
	/// Being static, it keeps its value across scene loads.
	/// </summary>
	public static bool videoAdShown		=	false;
	public static float score;
	public static float highscore;
	public static bool splashAdShown	=	false;

	public static int SelectedVehicle	= 	1;
}
