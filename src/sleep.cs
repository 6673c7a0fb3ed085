/*
 * Shows the ad banner once at Start, and sets NeverSleep every frame so the screen never dims.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang;

[System.Serializable]
public class sleep : MonoBehaviour
{
	//Variable Declarations
	public virtual void  Start (){
 

		// ads

		AdsManager.SharedObject().ShowBanner();


	}
	
	public virtual void  Update (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void  Main (){
	}
}
