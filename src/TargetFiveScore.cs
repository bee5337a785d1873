/*
 * Adds five points when an arrow enters this trigger, then clears the collider's tag so no target
 * scores it again.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class TargetFiveScore : MonoBehaviour
{
	public ScoreManager scoreManager;
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Arrow"))
		{
			scoreManager.AddScore5();
		}
		other.tag = string.Empty;
	}
	public virtual void Main()
	{
	}
}
