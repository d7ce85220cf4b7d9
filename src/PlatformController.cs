/*
 * Rotates the object by horizontal input like Platform2Controller, gated by its own static flag.
 * Start sets that flag, so this platform steers first, and BallController clears it on contact
 * with platform2.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformController : MonoBehaviour
{
	public int rotationSpeed;

	[NonSerialized]
	public static bool isActive;

	public PlatformController()
	{
	}

	public virtual void Start()
	{
		isActive = true;
	}

	public virtual void Update()
	{
		if (isActive)
		{
			float rotation = rotationSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
			transform.Rotate(Vector3.forward * -rotation);
		}
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
