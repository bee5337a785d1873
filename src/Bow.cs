/*
 * Fires arrows on mouse release and runs each round. A shot starts a two-second cooldown, shows
 * the second camera for the last second, then moves the player to a random x and restores the
 * first camera. With no arrows left, a click loads the next level, level 0 or the same level,
 * depending on score.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Bow : MonoBehaviour
{
	public Rigidbody projectile;
	public int speed = 300;
	public float countDownTimer;
	public float Arrows = 3;
	public ScoreManager scoreManager;
	private GameObject hud;
	private GameObject gplayer;
	public GameObject camera1;
	public GameObject camera2;
	public bool posFlag;
	public int posMin;
	public int posMax;
	public virtual void Start()
	{
		gplayer = GameObject.Find("/Player");
		var tempPos = gplayer.transform.position;
		// Random.Range with int arguments excludes the upper bound, so x lies between posMin and
		// posMax minus one.
		tempPos.x = UnityEngine.Random.Range(posMin, posMax);
		gplayer.transform.position = tempPos;
		hud = GameObject.Find("/_ArrowManager");
		camera1.camera.enabled = true;
		camera2.camera.enabled = false;
	}
	public virtual void Update()
	{
		hud.guiText.text = Arrows.ToString();
		// While idle the timer keeps falling below zero, and any value at or below zero allows a
		// shot.
		if (Input.GetMouseButtonUp(0) && countDownTimer <= 0 && Arrows >= 1)
		{
			Rigidbody instantiatedProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, transform.position, transform.rotation);
			instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0f, 0f, speed));
			countDownTimer = 2;
			Arrows -= 1;
			posFlag = true;
		}
		else
		{
			countDownTimer -= Time.deltaTime;
		}
		if (countDownTimer <= 1 && countDownTimer > 0)
		{
			camera1.camera.enabled = false;
			camera2.camera.enabled = true;
		}
		// posFlag limits the repositioning to once per shot rather than every idle frame.
		if (countDownTimer <= 0 && posFlag)
		{
			var tempPos = gplayer.transform.position;
			tempPos.x = UnityEngine.Random.Range(posMin, posMax);
			gplayer.transform.position = tempPos;
			camera1.camera.enabled = true;
			camera2.camera.enabled = false;
			posFlag = false;
		}
		if (countDownTimer <= 0 && Arrows == 0)
		{
			camera1.camera.enabled = false;
			camera2.camera.enabled = true;
			scoreManager.FinalScore();
			// Pushing the arrow counter far off screen hides it for the end screen.
			hud.guiText.pixelOffset = new Vector2(9999, 9999);
			if (Input.GetMouseButtonUp(0))
			{
				if (scoreManager.GetScore() >= 10)
				{
					// The 10-point gate matches ScoreManager's messages, and after the last level
					// play wraps to level 0.
					if (Application.loadedLevel < Application.levelCount - 1)
					{
						Application.LoadLevel(Application.loadedLevel + 1);
					}
					else
					{
						Application.LoadLevel(0);
					}
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
