/*
 * Drives the player ball and keeps score, lives and level in static fields so they survive scene
 * loads. Gem pickups add points and advance levels, and a fall below the screen costs a life and
 * reloads a scene. Tagged collisions recolour the ball, move rotation control to the second
 * platform, or push the ball upward. OnGUI shows these values next to the username and high score
 * from EnterUsernameController.
 */
using System;
using UnityEngine;

[Serializable]
public class BallController : MonoBehaviour
{
	[NonSerialized]
	public static int level = 1;

	[NonSerialized]
	public static int totalScore;

	[NonSerialized]
	public static int lives = 5;

	[NonSerialized]
	public static int score;

	public int gems;

	public bool platformTouched;

	public Material[] materials;

	public float downmost;

	public GUISkin theme;

	public BallController()
	{
	}

	public virtual void Start()
	{
		score = 0;
		gems = 2;
		platformTouched = false;
	}

	public virtual void FixedUpdate()
	{
		// This is the bottom edge of the view in world space, taken at depth 5. Within 5 units
		// above it the ball switches to material 2, and at or below it the ball counts as fallen.
		downmost = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 5f)).y;
		if (!(transform.position.y > downmost + 5f))
		{
			renderer.material = materials[2];
		}
		if (!(transform.position.y > downmost))
		{
			lives--;
			if (lives == 0)
			{
				totalScore += score;
				Application.LoadLevel(5);
			}
			else
			{
				Application.LoadLevel(level);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "gem")
		{
			// Points for each gem are lives times level, so 3 lives on level 2 gives 6.
			score += lives * level;
			gems--;
			UnityEngine.Object.Destroy(other.gameObject);
			if (gems == 0)
			{
				// Once both gems are taken, levels 2 and 3 load with 5 lives. Past level 3, level
				// resets to 1 and scene 4 loads.
				level++;
				if (level <= 3)
				{
					totalScore += score;
					lives = 5;
					Application.LoadLevel(level);
				}
				else
				{
					totalScore += score;
					level = 1;
					Application.LoadLevel(4);
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "platform")
		{
			renderer.material = materials[0];
			platformTouched = true;
		}
		if (collision.gameObject.tag == "platform2")
		{
			PlatformController.isActive = false;
			Platform2Controller.isActive = true;
		}
		if (collision.gameObject.tag == "boost")
		{
			BoostController boostController = (BoostController)collision.gameObject.GetComponent(typeof(BoostController));
			if (!boostController.isNormal)
			{
				rigidbody.AddForce(Vector3.up * 600f);
			}
		}
		if (collision.gameObject.tag == "ball2")
		{
			collision.gameObject.rigidbody.AddRelativeForce(Vector3.back);
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		if (collision.gameObject.tag == "platform" && platformTouched)
		{
			renderer.material = materials[1];
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = theme;
		GUI.Label(new Rect(50f, 20f, 500f, 500f), "Username: " + EnterUsernameController.username);
		GUI.Label(new Rect(50f, 60f, 200f, 150f), "Highest Score: " + EnterUsernameController.highestScore);
		GUI.Label(new Rect(50f, 100f, 200f, 150f), "Current Score: " + score);
		GUI.Label(new Rect(50f, 140f, 200f, 150f), "Total Score: " + totalScore);
		GUI.Label(new Rect(50f, 180f, 200f, 150f), "Lives: " + lives);
	}

	public virtual void Main()
	{
	}
}
