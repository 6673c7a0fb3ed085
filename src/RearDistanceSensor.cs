/*
 * Each frame stores this object's distance to target in a static field that ParkingZone reads.
 */
using UnityEngine;

[System.Serializable]
public class RearDistanceSensor : MonoBehaviour
{
	//Variable Declarations	
	
	public static  float Distance ;

	public Transform target;

	public virtual void  Update (){
	Distance = Vector3.Distance(this.transform.position, target.position);

	}
	
	public virtual void  Main (){
	}
}
