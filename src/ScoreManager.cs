/*
 * Keeps a running score that the target scripts raise through the AddScore methods and writes it
 * to this object's GUIText every frame. FinalScore enlarges and moves that text and picks a
 * closing message by score.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ScoreManager : MonoBehaviour
{
	public float score;
	public GUIText messageText;
	public virtual void Update()
	{
		guiText.text = score.ToString();
	}
	public virtual void AddScore1()
	{
		score += 1;
	}
	public virtual void AddScore2()
	{
		score += 2;
	}
	public virtual void AddScore3()
	{
		score += 3;
	}
	public virtual void AddScore5()
	{
		score += 5;
	}
	public virtual void AddScore10()
	{
		score += 10;
	}
	public virtual float GetScore()
	{
		return score;
	}
	public virtual void FinalScore()
	{
		guiText.text = RuntimeServices.op_Addition("score: ", score);
		guiText.fontSize = 100;
		guiText.pixelOffset = new Vector2(30, -270);
		// For example, 9 gives the retry message, 10 to 19 gives awesome, and 20 or more gives
		// marksman.
		if (score >= 10)
		{
			if (score <= 19)
			{
				messageText.text = "awesome! tap to continue!";
			}
			else
			{
				messageText.text = "true marksman! tap to continue!";
			}
		}
		else
		{
			messageText.text = "need 10 pts to progress, try again!";
		}
	}
	public virtual void Main()
	{
	}
}
