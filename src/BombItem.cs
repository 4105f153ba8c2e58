using UnityEngine;

/// <summary>
/// The bomb icon's countdown. Items_Manager sets it on reveal (3 to 5) and ticks it on taps,
/// Game_Controller.BombCheck after each reveal; both write it to the icon's Text child themselves.
/// </summary>
public class BombItem : MonoBehaviour {

	public int countdown;
}
