/*
 * Draws a steering-wheel texture in the lower-left corner and turns it by touch. While a finger
 * holds it, the change in that finger's angle around the centre adds to a static wheelAngle,
 * clamped to ±maximumAngle. Once released, the wheel returns to zero at wheelFreeSpeed degrees per
 * second. GetAngle gives the angle scaled to −1…1.
 */
using UnityEngine;

[System.Serializable]
public class wheel : MonoBehaviour
{
	//Variable Declarations
	public	float	wheelSize   ;	public	Vector2	deltaPivot   ;	public	float	wheelFreeSpeed   ;	public	Texture2D	wheelTexture   ;	static float wheelAngle  ;	bool	wheelBeingHeld   ;	Rect	wheelPosition  ;	Vector2 wheelCenter   ;	float	wheelTempAngle   ;	int	touchId   ;	public static float maximumAngle = 360  ;	public	wheel (){
		this.wheelSize = 256;
		this.deltaPivot = Vector2.zero;
		this.wheelFreeSpeed = 400;
		// -1 matches no finger until a touch grabs the wheel.
		this.touchId = -1;
	}
 
	public virtual void  Start (){
		wheelBeingHeld = false;
		wheelPosition = new Rect(0, Screen.height - 150, 150, 150);
		// wheelPosition uses GUI coordinates with the origin at the top left, and wheelCenter
		// converts its centre to touch coordinates with the origin at the bottom left. On a
		// 1080-high screen, y is 930, so the centre is (75, 75).
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height*0.5f);
		wheelAngle = 0;
	}

	public static float GetAngle()
	{
		// For example, 90 degrees with maximumAngle 360 returns 0.25. The clamp in Update keeps
		// the result within −1…1.
		return wheelAngle / maximumAngle;}
	
	public	virtual void  OnGUI (){
		if (collision.hide == false) {
		// RotateAroundPivot changes GUI.matrix, so the matrix is saved here and restored after
		// drawing to keep other GUI unrotated.
		Matrix4x4 temp = GUI.matrix;

		GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);  

		GUI.DrawTexture(wheelPosition, wheelTexture);		

		GUI.matrix = temp;

			} 
	}
	
	public	virtual void  Update (){
		if(wheelBeingHeld) {
			Vector2 position = new Vector2();
			foreach (Touch t in Input.touches) 
				if(t.fingerId == touchId) {
					position =  t.position;

	 		// Release happens on Ended or Canceled, but this frame's movement still applies.
	 		if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				wheelBeingHeld = false;
				 
	 			}

	 		}

		 		// Vector2.Angle is unsigned (0–180), so the side of the centre gives the sign. For
		 		// example, moving from 30 to 50 degrees right of centre adds 20.
		 		float checkAngle = Vector2.Angle(Vector2.up, position - wheelCenter); 

		 		// Touches within 20 px of the centre are ignored, because small moves there swing
		 		// the angle widely.
		 		if (!(Vector2.Distance(position, wheelCenter) <= 20f)){
		 			if (position.x > wheelCenter.x)
		 				wheelAngle += checkAngle - wheelTempAngle;
		 			else
		 				wheelAngle -= checkAngle - wheelTempAngle;
		 		}

		 		if (wheelAngle > maximumAngle)
		 			wheelAngle = maximumAngle;
		 		else if (wheelAngle < -maximumAngle)
		 			wheelAngle = -maximumAngle;

		 		// Storing this angle means the next frame adds only the change made since now.
		 		wheelTempAngle = checkAngle;	 		
				
	 	} else {
	 		
			foreach (Touch t in Input.touches) 
				if(t.phase == TouchPhase.Began) {
					// Touch y is flipped into GUI coordinates before testing against
					// wheelPosition.
					if(wheelPosition.Contains(new Vector2(t.position.x, Screen.height - t.position.y))){
		 			wheelBeingHeld = true;
		 			// The starting angle is recorded so that grabbing the wheel does not make it
		 			// jump.
		 			wheelTempAngle = Vector2.Angle(Vector2.up, t.position-wheelCenter);
		 			touchId = t.fingerId;
		 			}
		 		
			}

			// At 400 degrees per second and 0.02 s per frame, the wheel returns 8 degrees per
			// frame. A step that would overshoot snaps the angle to 0.
			if (!Mathf.Approximately(0, wheelAngle)) {

		 		float deltaAngle = wheelFreeSpeed * Time.deltaTime;
		 		if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
		 			wheelAngle = 0;
		 		else{
		 			if(wheelAngle > 0)
		 				wheelAngle -= deltaAngle;
		 			else
		 				wheelAngle += deltaAngle;
		 			} 

				
				} 
	 		}
	
	}
	
	public	virtual void  Main (){
	}
}
