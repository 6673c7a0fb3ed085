/*
 * Start and Update are both empty, so this component has no effect while running.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang;

[System.Serializable]
public class rotate : MonoBehaviour
{
	//Variable Declarations
	public virtual void  Start (){



	}
	
	public virtual void  Update (){

	}
	
	public virtual void  Main (){
	}
}
