/*
 * Start launches an endless coroutine that flips displayLabel every half second, a one-second
 * blink cycle that lasts until the object is deactivated or destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class blinktext : MonoBehaviour
{
	//Variable Declarations

	bool displayLabel  ;


	public virtual void  Start (){
		StartCoroutine(FlashLabel());
	}
	
	public virtual IEnumerator FlashLabel (){
		for(;;){
			displayLabel =  true;
			// WaitForSeconds uses scaled time, so the blink halts while Time.timeScale is 0.
			yield return new WaitForSeconds(0.5f);
			displayLabel =  false;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public virtual void  Main (){
	}
}
