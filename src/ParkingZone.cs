/*
 * Each frame measures this object's distance to target into a static field. IsParked is true only
 * when that distance and the three sensor distances are all within 1.1 units.
 */
using UnityEngine;

[System.Serializable]
public class ParkingZone : MonoBehaviour
{
	//Variable Declarations	
	
	public static  bool IsParked ;

	public static  float TargetDistance ;
	public Transform target;

	public virtual void  Update (){
	
	TargetDistance = Vector3.Distance(this.transform.position, target.position);

	// All four readings must be at most 1.1. For example, a front reading of 1.2 leaves IsParked
	// false even when the other three are 0.5.
	if(TargetDistance <=1.1f && FrontDistanceSensor.Distance <=1.1F && RearDistanceSensor.Distance <=1.1f && DistanceChecker.Distance <= 1.1f)
	IsParked = true;

	else
	IsParked = false;	
	}
	
	public virtual void  Main (){
	}
}
