using UnityEngine;

[System.Serializable]
public class quit : MonoBehaviour
{
	//Variable Declarations

	public virtual void  Start (){
	}
	

	public virtual void  Update (){
		// Escape also reports the Android back button, so either one quits the application.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit ();
		}
   }
	
	public virtual void  Main (){
	}
}
