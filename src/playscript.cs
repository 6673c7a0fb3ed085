/*
 * Provides menu actions that load the level1, help or main menu scenes, reload the current scene
 * or quit. pause freezes time and shows the loading object in place of the hide object, and resume
 * reverses both. Start sets the first visibility, and Update prints a log line every frame.
 */
using UnityEngine;

[System.Serializable]

public class playscript : MonoBehaviour
{
	//Variable Declarations
	public	int	level   ;
	 
	public	bool	city   ;
	public	GameObject	loading  ;
	public	GameObject	hide   ;

	public virtual void  Start (){
		print("start");
		loading.SetActive(false);
		hide.SetActive(true);

	}
	public virtual void  Update (){
		
		print("update");

	}
	
	public virtual void  play (){
		Application.LoadLevel("level1");
	}
	
	public virtual void  help (){
		Application.LoadLevel("help");
	}
	
	public virtual void  back (){
			Application.LoadLevel("main menu");
	}
	
	public virtual void  exit (){
			Application.Quit();
	}
	
	public virtual void  restart (){
		Application.LoadLevel(Application.loadedLevel);
		print("restart");
	}
	
	public virtual void  pause (){
		Time.timeScale = 0;
		print("pause");
		loading.SetActive(true);
		hide.SetActive(false);
	}
	
	public virtual void  resume (){
		hide.SetActive(true);
		Time.timeScale = 1;
		print("resume");
		loading.SetActive(false);
	}
	
	public virtual void  Main (){
	}
}
