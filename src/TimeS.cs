/*
 * Shows elapsed play time in a UI Text as minutes and seconds. Awake restores normal time scale,
 * and each Update adds the scaled frame time.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TimeS : MonoBehaviour
{
	//Variable Declarations
	public Text timer; 
	public float Ctime = 0;
	private int minutes;
	private int seconds;
	private string now;
	
 	
	public virtual void  Start (){
		timer.text =  "0.00"; 
            
	}
	
	public virtual void  Awake (){
		Time.timeScale = 1f; 
	}
	
	public virtual void  Update (){
		Ctime += Time.deltaTime;
		// For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as "2:05".
		minutes = (int)(Ctime/60);
		seconds = (int)( Ctime % 60);
		now = string.Format("{0:0}:{1:00}", minutes,seconds );
		timer.text = now; 
	}
	
	public virtual void  Main (){
	}
}
