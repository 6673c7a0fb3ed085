using UnityEngine;

[System.Serializable]
public class CarControleScript : MonoBehaviour
{
	//Variable Declarations

	public static float topSpeed ;
	public static float maxTorque = 50;

	private const float speedCap = 2;
	private const float turnPerUnit = 45;

	/// <summary>
	/// Joins the controls to the car: with no brake on it gathers speed from maxTorque, moves
	/// along its heading in the gear that slider.rev gives and turns with the wheel as it moves.
	/// </summary>
	public virtual void  Update (){

		if(touching1.touching == false || touching1.handbreak == true)
		topSpeed = 0;

		else
		topSpeed = Mathf.Min(topSpeed + maxTorque * Time.deltaTime, speedCap);

		float step = topSpeed * slider.rev * Time.deltaTime;
		transform.Rotate(0, wheel.GetAngle() * turnPerUnit * step, 0);
		transform.Translate(0, 0, step);
	}
	
	public virtual void  Main (){
	}
}
