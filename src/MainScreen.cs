/*
 * Keeps the last instance to run Awake in a static field, and UpdateGUI shows Game.noOfCoinsLeft
 * as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScreen : MonoBehaviour {

	internal static MainScreen instance;
	public Text coinsText;

	void Awake () {
		instance = this;
	}

	internal void UpdateGUI () {
		coinsText.text = Game.noOfCoinsLeft.ToString ();
	}
}
