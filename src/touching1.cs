/*
 * Reads up to two touches per frame to run on-screen brake and handbrake areas, and sets static
 * flags for other scripts. handbreak is set by touching the handbrake area and is cleared only
 * when a brake press starts or ends. touching is false while the brake is held. Any touch sets
 * Timer.starttime, which starts the countdown. pk and brakeFinger record which finger pressed the
 * brake, so that finger's release can be matched even after it slides off.
 */
using UnityEngine;

[System.Serializable]
public class touching1 : MonoBehaviour
{
	//Variable Declarations
	public	Vector2	direction   ;	public	bool	directionChosen   ;	public	bool	pk   ;	public static	bool	handbreak   ;	public static	bool	touching   ;	private	CarControleScript	carScript   ;	private	WheelScript	move   ;	
	/// <summary>
	/// fingerId of the touch that last began on the brake.
	/// </summary>
	private	int	brakeFinger   ;
	public touching1 (){
		// Starting true keeps touching true until the brake is pressed.
		directionChosen =  true;
	}

	public virtual void  Start (){

		// screen Orientation 

		Screen.orientation = ScreenOrientation.LandscapeLeft; 
 
		// Both scripts are looked up by name on the car's root object.
		carScript =  (CarControleScript) transform.root.gameObject.GetComponent("CarControleScript");
		move =  (WheelScript) transform.root.gameObject.GetComponent("WheelScript");


	}

	public virtual void  Update (){

		// default HandBrake Image


		Rect handbrake = new Rect(Screen.width-350,0, Screen.width/5, Screen.height/5);


        // Touch y counts from the bottom, so both areas sit in the bottom-right. On a 1920×1080
        // screen, brake spans x 1770–2154 and handbrake x 1570–1954, both at y 0–216. In the
        // overlap brake wins because it is tested first.
        Rect brake = new Rect(Screen.width-150,0, Screen.width/5, Screen.height/5);

		if (Input.touchCount > 0)
		{

			// if touch is not zero the timer starts
			Timer.starttime =  true;


			Touch touch = Input.GetTouch (0);
			Vector2 position = Input.GetTouch (0).position;
			// A brake touch that slides off the pedal still ends the brake when it lifts or is canceled.
			if (brake.Contains (position) || (pk && touch.fingerId == brakeFinger && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))) {

				// Only Began and Ended/Canceled change state. Moved and Stationary keep the pedal
				// held.
				switch(touch.phase) {
				case TouchPhase.Began:
							{
							directionChosen =  false;
					pk =  true;
					brakeFinger = touch.fingerId;
   
					handbreak =  false;



					break;
							}

				case TouchPhase.Moved:
				case TouchPhase.Stationary:
					break;

				case TouchPhase.Canceled:
				case TouchPhase.Ended:
							{
								directionChosen =  true;
						pk =  false;

				handbreak =  false;



				break;
							}

				default:
					break;

				}


			} else if (handbrake.Contains (position)) {

				handbreak =  true;

			}
		}

		// The second touch follows the same rules, so the brake can be held while another finger
		// is down. With two fingers on the brake, either release clears pk.
		if (Input.touchCount > 1) {

			Timer.starttime =  true;


			Touch touch1 = Input.GetTouch (1);
			Vector2 position1 = Input.GetTouch (1).position;
			if (brake.Contains (position1) || (pk && touch1.fingerId == brakeFinger && (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled))) {
				switch(touch1.phase) {
				case TouchPhase.Began:
					{
							directionChosen =  false;
						pk =  true;
						brakeFinger = touch1.fingerId;

						handbreak = false;
						break;
					}

				case TouchPhase.Moved:
				case TouchPhase.Stationary:
					break;

				case TouchPhase.Canceled:
				case TouchPhase.Ended:
					{
							directionChosen =  true;
						handbreak = false;
						 pk = false;


						break;
					}

				default:
					break;

				}

			} else if (handbrake.Contains (position1)) {

				handbreak = true;

			}
		}

		// touching is false only after a brake Began, when directionChosen is false and pk is
		// true.
		if ((directionChosen == true) || (pk == false)) {
			touching =  true;
		}

		else if ((directionChosen == false) || (pk == true)) {
			touching =  false;
		}
	}
	
	public virtual void  Main (){
	}
}
