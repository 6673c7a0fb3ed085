/*
 * Entering any trigger logs a win and sets finishflag. After that, OnGUI shows a button that loads
 * the CompleteScene level.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour
{
	//Variable Declarations
	public	bool	finishflag   ;
	public virtual void  OnTriggerEnter (){
 
		Debug.Log("You Win");
		finishflag = true;

	
	}
	
	public virtual void  OnGUI (){
 
		if (finishflag)
		if (GUI.Button(new Rect (10, 50, 100, 50), "Restart Game")) {
			Debug.Log("Restart Button Pressed");
			Application.LoadLevel("CompleteScene");}
	
	}

	public	virtual void  Main (){
	}
}
