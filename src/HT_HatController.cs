/*
 * Holds one shared static flag, pausePlayer, which pausing sets to true.
 */
using UnityEngine;

public class HT_HatController : MonoBehaviour {
	public static bool pausePlayer = false;
}
