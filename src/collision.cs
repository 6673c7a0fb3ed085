/*
 * Drives a level's game state from the car. It shows the pause, crash, time-over and quit panels,
 * freezes or restores Time.timeScale, switches among three cameras and decides when parking
 * succeeds. The static hide flag tells Timer and wheel to stop drawing while a panel is up.
 * Staying in the "hit" trigger sets HitTriggered, which starts the label blink. When ParkingZone
 * reports a park, OnGUI starts the parked coroutine, which after two seconds loads the completion
 * scene and unlocks the next level in PlayerPrefs.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class collision : MonoBehaviour
{
	//Variable Declarations

    public static int level  = 1;

 	/// <summary>
 	/// Set on each physics step by OnTriggerStay: 1 while the car stays in an object named "hit", 0
 	/// for any other trigger it stays in.
 	/// </summary>
 	public static int HitTriggered ;
	/// <summary>
	/// Toggled every half second by FlashLabel once HitTriggered first becomes 1. OnGUI shows
	/// labels and starts a park check only while this is true.
	/// </summary>
	bool displayLabel  ;	public  GameObject mcam ;
	bool flashing ;
	/// <summary>
	/// True for the whole two-second wait inside parked.
	/// </summary>
	bool checkingPark ;
	public   GameObject cam2 ;
    public  GameObject cam1 ;
    /// <summary>
    /// 0, 1 or 2 selects mcam, cam1 or cam2 in Update, and cameraposition cycles it.
    /// </summary>
    public int camechange ;

    public  GameObject pausepanel ;
    public  GameObject crashpanel ;
    public  GameObject timeoverpanel ;
    public  GameObject quitpanel ;

	public  GameObject crashed ;
    /// <summary>
    /// Static so that Timer and wheel can skip their drawing while any panel is up.
    /// </summary>
    public static bool hide ;

	public string currentLevel ;
	public int worldIndex ;
	public int levelIndex ;

	/// <summary>
	/// These flags record which panel was open, so No can reopen it after the quit panel closes.
	/// </summary>
	public bool isPaused ;
	public bool isCrashed ;
	public bool isTimeOver ;

	/// <summary>
	/// Keeps the time-over block in Update from running again after it has run once.
	/// </summary>
	public bool tstop ;

	// audio

	public AudioClip crush ;


	public virtual void  Start (){
	
		// Time.timeScale persists across scene loads, so a level loaded from a frozen panel would
		// otherwise start frozen.
		Time.timeScale =  1;
	
		currentLevel =  Application.loadedLevelName;

			crashed.SetActive(true);
			pausepanel.SetActive(false);
			crashpanel.SetActive(false);
			timeoverpanel.SetActive(false);
	    	quitpanel.SetActive(false);

			// hide is static and outlives scene loads, so each level clears it here.
			hide =  false; 

	}


	public virtual void  Update (){
	

		// Escape puts the quit panel over everything and freezes time. The is* flags are left as
		// they were so No can go back to the earlier panel.
		if(Input.GetKeyDown(KeyCode.Escape)){
			// quit panel appears

			hide = true;

			crashed.SetActive(false);

			quitpanel.SetActive(true);
			pausepanel.SetActive(false);


			timeoverpanel.SetActive(false);
			crashpanel.SetActive(false);

			Time.timeScale =  0; 

		}

		 
		// Any touch sets Timer.starttime again, so the countdown can end again a second later.
		// tstop stops this block from running twice.
		if(Timer.stop == false && tstop == false){

			crashed.SetActive(false);
			audio.Stop (); 

			hide =  true; 
			// The static slider.rev outlives the scene, so it is reset to 1 and the next slide
			// call takes its first branch.
			slider.rev =  1;
				// timeover panel appears
			timeoverpanel.SetActive(true);
			isTimeOver = true;
			tstop =  true ;

			AdsManager.SharedObject().ShowBanner();

			AdsManager.SharedObject().ShowAdmobInterstitial();

		}


		// Runs every frame, so the active camera always follows camechange. A value outside 0 to 2
		// leaves the cameras as they are.
		if(camechange == 0) {
		mcam.SetActive(true);
		cam1.SetActive (false);
		cam2.SetActive (false);
		}

		else if (camechange== 1) {
			mcam.SetActive(false);
			cam1.SetActive (true);

			cam2.SetActive (false);
		} 

		else if (camechange== 2) {
			mcam.SetActive(false);
			cam1.SetActive (false);

			cam2.SetActive (true);
		} 


		// One FlashLabel coroutine starts the first frame this holds, and keeps toggling displayLabel.
		if(HitTriggered == 1 && flashing == false)  
		{ 
			flashing = true;
			StartCoroutine(FlashLabel ());

		}
 
}
	
	/// <summary>
	/// Sets isPaused so No can reopen the pause panel later.
	/// </summary>
	public virtual void  pause (){

		// audio
		audio.Stop ();


		isPaused = true;
		crashed.SetActive(false);

 	

		 hide =  true; 

		 pausepanel.SetActive(true);
		 Time.timeScale =  0;

		AdsManager.SharedObject().ShowBanner();

	}
	

	/// <summary>
	/// Undoes pause: restarts audio, unfreezes time, hides the ads and closes the pause panel.
	/// </summary>
	public virtual void  resume (){


		// audio
		audio.Play ();


		 Time.timeScale =  1;
		 AdsManager.SharedObject().HideBanner();
		 AdsManager.SharedObject().HideAdmobInterstitial();

			crashed.SetActive(true);

		pausepanel.SetActive(false);

		hide =  false;

			isPaused = false ;
	}
	
	public virtual void  mainmenue (){

		slider.rev =  1;
		isPaused =  false;
		isCrashed =  false;
 		isTimeOver =  false;

		tstop =  false ;

		Application.LoadLevel("main menu");
	}
	
	/// <summary>
	/// Only a collider on an object named exactly "Cube" counts as a crash. Other collisions are
	/// ignored.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision col  ){
 
		if(col.gameObject.name ==  "Cube") {
			 
			isCrashed  = true;

			 	// audio
			audio.Stop ();
			crashed.SetActive(false);
			hide =  true;

			 slider.rev =  1;
			 crashpanel.SetActive(true);
			 Time.timeScale =   0;

 

			 tstop = false;

			// the crash audio
			audio.PlayOneShot(crush);

			// ads

			AdsManager.SharedObject().ShowBanner();

			AdsManager.SharedObject().ShowAdmobInterstitial();
		}
	}



	public virtual void  yes (){
		Application.Quit ();

		tstop =  false ;

	}
 
	/// <summary>
	/// Closes the quit panel and restores whatever Escape interrupted, checking pause, then crash,
	/// then time over. If none of them is set, play resumes. For example, Escape during a crash
	/// followed by No reopens the crash panel with time frozen. The time-over case leaves timeScale
	/// at 1, as the time-over block in Update does.
	/// </summary>
	public virtual void  No (){

		Time.timeScale =  1;

		 quitpanel.SetActive(false);

	 if(isPaused){
	 	hide =  true;
		crashed.SetActive(false);
		pausepanel.SetActive(true);
		Time.timeScale =  0;
	 }

	 else if(isCrashed){
	 	hide =  true;
		crashed.SetActive(false);
	 	crashpanel.SetActive(true);
		Time.timeScale =  0;
	 }

	 else if(isTimeOver){
	 	hide =  true;
		crashed.SetActive(false);
	 	timeoverpanel.SetActive(true);
	 }

	 else {
	 	hide = false;
		crashed.SetActive(true);
	 }

	}

	public virtual void  restart (){
		isPaused =  false;
		isCrashed =  false;
 		isTimeOver =  false;

		  pausepanel.SetActive(false);
		 timeoverpanel.SetActive(false);
		 crashpanel.SetActive(false);
		  Time.timeScale =  1;

		 // The static Timer fields outlive the reload, so they are reset here and the countdown
		 // waits for the next touch.
		 Timer.starttime =  false;
		 Timer.stop =  true;

		crashed.SetActive(true);

		 slider.rev =  1;

		 Application.LoadLevel(Application.loadedLevel); 
		 hide =  false;

	}

	/// <summary>
	/// If the car stays in several triggers, whichever one is reported last in a physics step
	/// decides HitTriggered.
	/// </summary>
	public virtual void  OnTriggerStay ( Collider obj  ){
		if(obj.gameObject.name == "hit")
		HitTriggered = 1;

		else
		HitTriggered = 0;
	}
	 
	
	/// <summary>
	/// Never ends on its own. The flashing flag in Update keeps a second copy from starting.
	/// </summary>
	public virtual IEnumerator FlashLabel (){
 		for(;;){
			displayLabel =  true;

			 yield return new WaitForSeconds(0.5f);
			displayLabel =  false;

			 yield return new WaitForSeconds(0.5f);
			
		}
	}
	 



	/// <summary>
	/// Waits two seconds, then rechecks the conditions OnGUI used. displayLabel must also be true
	/// at that moment, so success depends on the blink phase.
	/// </summary>
	public virtual IEnumerator parked (){

		checkingPark = true;
 
			yield return new WaitForSeconds(2);
		if(displayLabel && ParkingZone.TargetDistance < 4 && DistanceChecker.Distance < 5 && ParkingZone.IsParked)
		{
		 
		 	// LoadLevel does not end this method, so UnlockLevels still runs with the current
		 	// level's name.
		 	Application.LoadLevel("level complete");

			UnlockLevels();

			slider.rev =  1;

			AdsManager.SharedObject().ShowBanner();

			AdsManager.SharedObject().ShowAdmobInterstitial();

		}
		checkingPark = false;
	}


	/// <summary>
	/// Cycles 0 → 1 → 2 → 0. Any other value is left unchanged.
	/// </summary>
	public virtual void  cameraposition (){

		if(camechange ==0)
		camechange =1;

		else if (camechange == 1)
		camechange=2;

		else if (camechange==2)
		camechange =0;
	}
  


	/// <summary>
	/// Matches the loaded scene name against "Level&lt;world&gt;.&lt;level&gt;" and writes 1 under
	/// the key of the next level in that world. For example, "Level1.3" matches j = 0, i = 3 and
	/// sets "Level1:4". Because i stops below LockLevel.levels, a level numbered LockLevel.levels
	/// or higher matches nothing.
	/// </summary>
	public virtual void  UnlockLevels (){

		 
		for(var j=0; j<LockLevel.worlds; j++)
		{
			for(var i=1; i<LockLevel.levels; i++)
			{
				if(currentLevel == (("Level" + (j+1)) + ".") + i)
				{
					worldIndex = j + 1;
					levelIndex = i + 1;


			    	PlayerPrefs.SetInt("Level" + worldIndex + ":" + levelIndex, 1);	

				}
			}
		}		
	}
	
	/// <summary>
	/// Each case needs displayLabel on, TargetDistance under 4 and DistanceChecker.Distance under
	/// 5. If the car is not parked, a hint shows. If it is parked, PARK shows and the check starts.
	/// If it is parked while hide is set, a blank label is drawn but the check still starts. For
	/// example, TargetDistance 3 with IsParked false shows the hint every other half-second.
	/// </summary>
	public virtual void  OnGUI (){

		if(displayLabel && ParkingZone.TargetDistance < 4 && DistanceChecker.Distance < 5 && ParkingZone.IsParked == false && hide == false)
		GUI.Label(new Rect(370 ,200, 500,500), "<color=yellow><size=40>Closer To Park </size></color>"); 
	

		if(displayLabel && ParkingZone.TargetDistance < 4 && DistanceChecker.Distance < 5 && ParkingZone.IsParked && hide == false)
		{
		GUI.Label(new Rect(390 ,200, 500,500), "<color=blue><size=80>PARK</size></color>");

		// OnGUI runs several times per frame, so a parked coroutine starts only when none is running.
		if(checkingPark == false)
		StartCoroutine(parked ());
		}
	

		if(displayLabel && hide == true && ParkingZone.TargetDistance < 4 && DistanceChecker.Distance < 5 && ParkingZone.IsParked)
		{
 		
		GUI.Label(new Rect(370 ,200, 500,500), "<color=green><size=60> </size></color>");
 

		if(checkingPark == false)
		StartCoroutine(parked ());
		}
	}
	
	public virtual void  Main (){
	}
}
