/*
 * Rotates the object about its forward axis by horizontal input times rotationSpeed and frame
 * time, only while the static isActive is set. Start clears that flag, and BallController sets it
 * on contact with platform2.
 */
using System;
using UnityEngine;

[Serializable]
public class Platform2Controller : MonoBehaviour
{
	public int rotationSpeed;

	[NonSerialized]
	public static bool isActive;

	public Platform2Controller()
	{
	}

	public virtual void Start()
	{
		isActive = false;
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
