/*
 * Runs a 120-second countdown while the static starttime flag is set, and draws the remaining
 * seconds unless collision.hide is set. When the countdown reaches zero, stop stays false until
 * the next Update, and collision reads that as time over.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang;

[System.Serializable]
public class Timer : MonoBehaviour
{
	//Variable Declarations

	public static bool stop = true;

 
	public static bool starttime ;
	public float timerended;
 	public	GUIStyle	style ;	public	Font	font   ;
	
	
	public Timer (){
		timerended = 120.0f;
	}

	public virtual void  Update (){

		if(starttime){
			timerended -= Time.deltaTime;

		}

		if(timerended <= 0){
		
		stop = false;

		// Setting the time to 1 and clearing starttime keeps the next Update out of this branch,
		// so stop goes back to true.
		timerended = 1;
		starttime = false;
	

		}

		else
			stop =  true;
	
	

	}

	public virtual void  Start (){
		
		style.normal.textColor = Color.red;
		style.fontSize = 40;
		style.fontStyle = FontStyle.BoldAndItalic;
		
	}

	public virtual void  OnGUI (){


		if(collision.hide == false){
		GUI.skin.box.font = font;	

		// The "0" format rounds to whole seconds, so 12.6 shows as 13.
		GUI.Box(new Rect(0,0,150,30),timerended.ToString("0"), style);

		GUI.color = Color.red;

		}

	}
	
	public virtual void  Main (){
	}
}
