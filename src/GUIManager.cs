/*
 * Keeps the most recently awakened instance in a static field, and UpdateGUI writes
 * Game.noOfCoinsLeft into its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {

	internal static GUIManager instance;
	public Text coinsText;

	void Awake () {
		instance = this;
	}

	internal void UpdateGUI () {
		coinsText.text = Game.noOfCoinsLeft.ToString ();
	}
}
