/*
 * When this object collides with one tagged "specialgem", it adds 10 to BallController's static
 * score and destroys both objects.
 */
using System;
using UnityEngine;

[Serializable]
public class Ball2Controller : MonoBehaviour
{
	public Ball2Controller()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "specialgem")
		{
			BallController.score += 10;
			UnityEngine.Object.Destroy(collision.gameObject);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
