/*
 * Tilts the arrow on spawn, then removes its rigidbody on first trigger contact so physics stops
 * moving it.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Arrow : MonoBehaviour
{
	public virtual void Start()
	{
		transform.Rotate(10f, 0f, 0f);
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		UnityEngine.Object.Destroy(rigidbody);
	}
	public virtual void Main()
	{
	}
}
