/*
 * Starting after one second, switches the object between two materials every half second and flips
 * isNormal each time. BallController pushes the ball upward only when isNormal is false.
 */
using System;
using UnityEngine;

[Serializable]
public class BoostController : MonoBehaviour
{
	public Material[] materials;

	public bool isNormal;

	public BoostController()
	{
	}

	public virtual void Start()
	{
		isNormal = true;
		InvokeRepeating("changeMaterial", 1f, 0.5f);
	}

	public virtual void Update()
	{
	}

	public virtual void changeMaterial()
	{
		if (isNormal)
		{
			renderer.material = materials[1];
			isNormal = false;
		}
		else
		{
			renderer.material = materials[0];
			isNormal = true;
		}
	}

	public virtual void Main()
	{
	}
}
