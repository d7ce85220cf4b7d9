/*
 * Saves the finished game's score for the player named at login and shows an end screen. Start
 * compares BallController.totalScore with the last value stored under the player's name in
 * PlayerPrefs. Only a higher total overwrites that entry and adds the name, once, to the shared
 * "users" list that the high-score screen reads.
 */
using UnityEngine;
using System;

[Serializable]
public class EndGameController : MonoBehaviour {
	
	public GUISkin theme;
	public Texture newGame;
	public Texture mainMenu;

	public virtual void Start () {
		int oldScore = 0;
		string currentPlayer = EnterUsernameController.username;
		System.Collections.Generic.List<string> updatedUsers = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<int> updatedScores = new System.Collections.Generic.List<int>();
		PlayerPrefsX script = (PlayerPrefsX)gameObject.GetComponent(typeof(PlayerPrefsX));
		updatedScores.Add(BallController.totalScore);
		// Leaves oldScore at the last stored element, or at 0 when the array is empty, so any
		// positive total is then saved.
		foreach (int i in PlayerPrefsX.GetIntArray(currentPlayer)) {
			oldScore = i;
		}
		if (BallController.totalScore > oldScore) {
			// Replaces the stored array with the single new total, so a stored [120] with a total
			// of 150 becomes [150].
			PlayerPrefsX.SetIntArray(currentPlayer, updatedScores.ToArray());
			bool playerAlreadyExists = false;
			if (PlayerPrefs.HasKey("users")) {
				// Copies every existing name so the rewrite keeps them, and the player is appended
				// only when absent, which keeps names unique.
				foreach (string s in PlayerPrefsX.GetStringArray("users")) {
					updatedUsers.Add(s);
					if (s == currentPlayer) {
						playerAlreadyExists = true;
					}
				}
				if (!playerAlreadyExists) {
					updatedUsers.Add(currentPlayer);
				}
				PlayerPrefsX.SetStringArray("users", updatedUsers.ToArray());
			} else {
				updatedUsers.Add(EnterUsernameController.username);
				PlayerPrefsX.SetStringArray("users", updatedUsers.ToArray());
			}
		}
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnGUI () {
		float x = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
		float y = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
		GUI.skin = theme;
		// All controls are placed relative to the world origin's screen position, so the layout
		// follows where the camera shows the origin.
		GUI.Label(new Rect((x - 170), ((y - 170) + 200), 400, 300), ("Your total score is: " + BallController.totalScore));
		if (GUI.Button(new Rect(((x - 170) + 5), ((y - 170) + 250), 150, 40), newGame)) {
			// The newGame button loads build scene 6 and the mainMenu button loads scene 0.
			Application.LoadLevel(6);
		}
		if (GUI.Button(new Rect(((x - 170) + 165), ((y - 170) + 250), 150, 40), mainMenu)) {
			Application.LoadLevel(0);
		}
	}
	
	public virtual void Main () {
	}
}
