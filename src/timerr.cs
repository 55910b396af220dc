/*
 * Counts myTimer down by frame time and, on reaching zero, clamps it to 0, sets gameoveractive and
 * freezes the game with timeScale 0; OnGUI shows the time and, once over, gameovertext.
 */
using System;
using UnityEngine;

[Serializable]
public class timerr : MonoBehaviour {
	public float myTimer = 15.0f;
	public string gameovertext = "Вы проиграли";
	public bool gameoveractive;
	
	public virtual void Update ()
	{
		// Returns early once expired, so the timeScale of 0 stays set.
		if (myTimer <= 0)
		{
	    	return;
	    }
		myTimer = myTimer-Time.deltaTime;
		Debug.Log("Время:" + myTimer);
		Time.timeScale = 1;
		if (myTimer <= 0)
		{
		Debug.Log("Конец");
		gameoveractive = true;
		myTimer = 0;
		Time.timeScale = 0;
		}
	}
	public virtual void OnGUI(){
		GUIStyle myStyle = new GUIStyle();
		myStyle.fontSize = 20;
		myStyle.normal.textColor = Color.white;
		GUI.Label (new Rect (320,10,100,100), "Время: " + myTimer, myStyle);
		if (gameoveractive)
		{
		GUI.Label (new Rect (Screen.width / 2 - 50,Screen.height / 2 - 50,100, 100), gameovertext, myStyle);
		}
	}
}
