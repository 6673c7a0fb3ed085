/*
 * slide flips the static rev between 1 and -1. Each call sets topSpeed to 0 and maxTorque to 80 or
 * 50, and leaves rev1 at -1.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang;

[System.Serializable]
public class slider : MonoBehaviour
{
	//Variable Declarations
	public static int rev  = 1;
    public static  int rev1  = 1;

	public virtual void  Start (){

	}
	

	public virtual void  Update (){
	 
	 

	}
 
	
	/// <summary>
	/// Starting from rev 1, the first call sets torque 80 and rev -1, and the second sets torque 50
	/// and rev 1.
	/// </summary>
	public virtual void  slide ( int q  ){
	 if(rev ==1){
	 	CarControleScript.topSpeed =  0;
		CarControleScript.maxTorque =  80;
		rev =  -1;
		rev1 = -1;

	 }

	 else {
	 	rev = 1;
		CarControleScript.maxTorque =  50;
		CarControleScript.topSpeed =  0;
	 	rev1 = -1;
	
	 }

	 	
	}
	
	public virtual void  Main (){
	}
}
