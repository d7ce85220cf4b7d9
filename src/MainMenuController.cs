/*
 * Draws three image buttons stacked below the screen position of the world origin. The first loads
 * scene 6, the second loads scene 7, and the third quits the application.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuController : MonoBehaviour
{
	[NonSerialized]
	public static string playerName = "Please enter your username";

	public GUISkin theme;

	public Texture newGame;

	public Texture highScores;

	public Texture exitGame;

	public MainMenuController()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		float x = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, 0f)).x;
		float y = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, 0f)).y;
		// Each button is 150 wide, so x - 75 centres it on the origin. The buttons' tops are 50
		// pixels apart.
		if (GUI.Button(new Rect(x - 75f, y + 60f, 150f, 40f), newGame))
		{
			Application.LoadLevel(6);
		}
		if (GUI.Button(new Rect(x - 75f, y + 110f, 150f, 40f), highScores))
		{
			Application.LoadLevel(7);
		}
		if (GUI.Button(new Rect(x - 75f, y + 160f, 150f, 40f), exitGame))
		{
			Application.Quit();
		}
	}

	public virtual void Main()
	{
	}
}
