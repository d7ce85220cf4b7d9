/*
 * Shows a username field and two buttons placed relative to where the world origin falls on
 * screen. Start Game reads the int array stored under the username through PlayerPrefsX. It then
 * resets BallController's total score, lives and level, and loads scene 1. The other button loads
 * scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class EnterUsernameController : MonoBehaviour
{
	[NonSerialized]
	public static string username = "Please enter your username";

	public PlayerPrefsX playerPrefsX;

	[NonSerialized]
	public static int highestScore;

	public GUISkin theme;

	public Texture startGame;

	public Texture mainMenu;

	public EnterUsernameController()
	{
	}

	public virtual void Start()
	{
		playerPrefsX = (PlayerPrefsX)gameObject.GetComponent(typeof(PlayerPrefsX));
		highestScore = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		float x = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, 0f)).x;
		float y = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, 0f)).y;
		GUI.skin = theme;
		username = GUI.TextField(new Rect(x - 150f, y + 50f, 320f, 28f), username);
		if (GUI.Button(new Rect(x - 150f, y + 90f, 150f, 40f), startGame))
		{
			int index = 0;
			int[] scores = PlayerPrefsX.GetIntArray(username);
			// The loop leaves highestScore holding the array's last element. If the array is
			// empty, it keeps the 0 set in Start.
			while (index < scores.Length)
			{
				highestScore = scores[index];
				index++;
			}
			BallController.totalScore = 0;
			BallController.lives = 5;
			BallController.level = 1;
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(x + 20f, y + 90f, 150f, 40f), mainMenu))
		{
			Application.LoadLevel(0);
		}
	}

	public virtual void Main()
	{
	}
}
