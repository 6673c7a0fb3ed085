/*
 * Drives the game's scripts through the stubbed engine one frame at a time: a test builds a scene
 * with Program.MainMenu or Program.Level, sets touches, keys or GUI.clicked, runs Engine.Frame and
 * then checks the statics of the scripts and the engine. The constructor loads a level and runs a
 * zero-length frame so that the scene of an earlier test is dropped, then resets the shared
 * statics and sends Console output into log. Ad calls and sounds go out through Debug.Log, so
 * Lines checks them by counting lines of that log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, on the scenes that example/ builds; the statics are shared,
// so the tests of this one class run one at a time.
public class JobTests
{
	/// <summary>
	/// Holds all Console output from the end of the constructor on.
	/// </summary>
	StringWriter log = new StringWriter();

	public JobTests()
	{
		// A pending load makes the next frame clear Engine.objects and the coroutines, so no scene
		// from an earlier test keeps running.
		Application.LoadLevel("level1");
		Engine.Frame(0);
		// Redirected only after that frame, so output from the dropped scene stays out of log.
		Console.SetOut(log);
		// The scripts keep their state in statics, which outlive any scene; each is set back here
		// so no test sees another's values.
		Input.touches = new Touch[0];
		Time.timeScale = 1;
		touching1.handbreak = false;
		slider.rev = 1;
		Timer.starttime = false;
		Timer.stop = true;
		collision.HitTriggered = 0;
		collision.hide = false;
	}

	/// <summary>
	/// Defaults to a touch that begins in this frame, with fingerId 0.
	/// </summary>
	static Touch At(float x, float y, TouchPhase phase = TouchPhase.Began)
	{
		return new Touch { position = new Vector2(x, y), phase = phase };
	}

	/// <summary>
	/// The touches stay set after the frame; with no arguments it runs a frame with no touch.
	/// </summary>
	static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame(1 / 16f);
	}

	/// <summary>
	/// Leaves Input.touches as they are, so a touch set earlier is seen again in each of these
	/// frames.
	/// </summary>
	static void Run(int frames, float seconds = 1 / 16f)
	{
		for (int i = 0; i < frames; i++) Engine.Frame(seconds);
	}

	/// <summary>
	/// The zero-length frame sends Awake and Start without moving the car or the clocks, since
	/// deltaTime is 0.
	/// </summary>
	static collision Level()
	{
		collision game = Program.Level();
		Engine.Frame(0);
		return game;
	}

	/// <summary>
	/// A message written twice counts twice.
	/// </summary>
	int Lines(string text) { return log.ToString().Split('\n').Count(l => l.Contains(text)); }

	[Fact]
	public void MainMenuButtons()
	{
		Application.LoadLevel("main menu");
		Engine.Frame(0);
		playscript menu = Program.MainMenu();
		Engine.Frame(0);
		Assert.False(menu.loading.activeSelf);
		Assert.True(menu.hide.activeSelf);
		menu.play();
		Assert.Equal("level1", Application.levelToLoad);
		menu.help();
		Assert.Equal("help", Application.levelToLoad);
		menu.back();
		Assert.Equal("main menu", Application.levelToLoad);
		// back only records levelToLoad, so the loaded name is set by hand for restart to reload.
		Application.loadedLevelName = "help";
		menu.restart();
		Assert.Equal("help", Application.levelToLoad);
		// quitAsked is a static that an earlier test may have set.
		Application.quitAsked = false;
		menu.exit();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void MenuPauseAndResume()
	{
		playscript menu = Program.MainMenu();
		Engine.Frame(0);
		menu.pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.loading.activeSelf);
		Assert.False(menu.hide.activeSelf);
		menu.resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.loading.activeSelf);
		Assert.True(menu.hide.activeSelf);
	}

	[Fact]
	public void PedalsReadTheFirstTwoFingers()
	{
		Screen.orientation = ScreenOrientation.Unknown;
		Level();
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Frame(At(640, 400));
		Assert.True(Timer.starttime);
		Assert.True(touching1.touching);
		Assert.False(touching1.handbreak);
		// A second finger on the brake at (1200, 50) is expected to clear touching while held and
		// set it again when it ends.
		Frame(At(640, 400, TouchPhase.Ended), At(1200, 50));
		Assert.False(touching1.touching);
		Frame(At(1200, 50, TouchPhase.Stationary));
		Assert.False(touching1.touching);
		Frame(At(1200, 50, TouchPhase.Ended));
		Assert.True(touching1.touching);
		// A brake touch ends off the pedal, or is canceled; another finger's end leaves it held.
		Frame(At(1200, 50));
		Frame(At(640, 400, TouchPhase.Ended));
		Assert.True(touching1.touching);
		Frame(At(1200, 50), new Touch { fingerId = 1, position = new Vector2(640, 400), phase = TouchPhase.Ended });
		Assert.False(touching1.touching);
		Frame(At(1200, 50, TouchPhase.Canceled));
		Assert.True(touching1.touching);
	}

	[Fact]
	public void HandbrakeLatchesUntilABrakeTouchBeginsOrEnds()
	{
		Level();
		// The empty frame after the touch shows the handbrake stays set with no touch at all.
		Frame(At(1000, 50));
		Frame();
		Assert.True(touching1.handbreak);
		Frame(At(1200, 50));
		Assert.False(touching1.handbreak);
		Frame(At(1000, 50));
		Assert.True(touching1.handbreak);
		Frame(At(1200, 50, TouchPhase.Ended));
		Assert.False(touching1.handbreak);
	}

	[Fact]
	public void WheelTurnsWithTheTouchAndReturns()
	{
		Level();
		// The drag is expected to turn the wheel 90 degrees, drawn as "wheel turned 90" and read
		// by GetAngle as 0.25 of a full turn.
		Frame(At(75, 140));
		Frame(At(140, 75, TouchPhase.Moved));
		Assert.Equal(0.25f, wheel.GetAngle(), 3);
		Assert.Contains("wheel turned 90", GUI.drawn);
		Frame(At(140, 75, TouchPhase.Ended));
		// After release and this 0.1 s frame the wheel is expected back at 50 degrees, 50/360 of a
		// turn.
		Engine.Frame(0.1f);
		Assert.Equal(50 / 360f, wheel.GetAngle(), 3);
		// With collision.hide set, OnGUI is expected to draw nothing, the wheel included.
		collision.hide = true;
		Engine.Frame(0);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void WheelIgnoresTheCentreAndStopsAt360()
	{
		Level();
		Frame(At(75, 140));
		Frame(At(80, 80, TouchPhase.Moved));
		Assert.Equal(0, wheel.GetAngle());
		// The moves go round more than a full turn, yet GetAngle is expected to stop at 1.
		foreach (Vector2 p in new[] { new Vector2(140, 75), new Vector2(76, 10), new Vector2(10, 75), new Vector2(74, 140), new Vector2(140, 75) })
			Frame(At(p.x, p.y, TouchPhase.Moved));
		Assert.Equal(1, wheel.GetAngle());
	}

	[Fact]
	public void GearSliderFlipsReverse()
	{
		CarControleScript.topSpeed = 2;
		// Made with new rather than AddComponent, so it has no gameObject; slide works on the
		// statics only.
		new slider().slide(0);
		Assert.Equal(-1, slider.rev);
		Assert.Equal(80, CarControleScript.maxTorque);
		Assert.Equal(0, CarControleScript.topSpeed);
		CarControleScript.topSpeed = 2;
		new slider().slide(0);
		Assert.Equal(1, slider.rev);
		Assert.Equal(50, CarControleScript.maxTorque);
		Assert.Equal(0, CarControleScript.topSpeed);
	}

	[Fact]
	public void CarDrivesByTheControls()
	{
		Transform car = Level().transform;
		// At the speed cap of 2 units a second, sixteen frames of 1/16 s move the car 0.125 a
		// frame, from z = -6 to -4, when it drives in every one of them.
		Run(16);
		float z = car.position.z;
		Assert.True(z > -5);
		// The front sensor sits 2 ahead of the car and its mark 2 ahead of the spot at 0, so with
		// no turn the distance is 0 - z.
		Assert.Equal(-z, FrontDistanceSensor.Distance, 3);
		slider.rev = -1;
		Run(8);
		Assert.True(car.position.z < z);
		slider.rev = 1;
		Frame(At(75, 140));
		Frame(At(140, 75, TouchPhase.Moved));
		Run(8);
		// Translate gives x = step times sin(yaw), so a wheel turned to the right, which adds yaw,
		// moves a forward step toward +x.
		Assert.True(car.position.x > 0);
		Frame(At(1200, 50));
		Vector3 stood = car.position;
		Frame(At(1200, 50, TouchPhase.Stationary));
		Assert.Equal(stood, car.position);
		Frame(At(1200, 50, TouchPhase.Ended));
		Input.touches = new Touch[0];
		// Set by hand after the brake is let go: with no touch the car must still stand.
		touching1.handbreak = true;
		Run(2);
		Assert.Equal(stood, car.position);
	}

	[Fact]
	public void CountdownRunsOnceTouchedAndStopsAtZero()
	{
		Level();
		// Before any touch the clock is expected to stay at 120.
		Run(2, 1);
		Assert.Contains("120", GUI.drawn);
		Frame(At(640, 400));
		// Touches are cleared so the countdown runs on without one; after 120 seconds it shows 1
		// and one more second stops it.
		Input.touches = new Touch[0];
		Run(120, 1);
		Assert.Contains("1", GUI.drawn);
		Assert.False(Timer.stop);
		Assert.False(Timer.starttime);
		Run(1, 1);
		Assert.True(Timer.stop);
	}

	[Fact]
	public void ClockShowsScaledTime()
	{
		// No zero frame here, so the first Engine.Frame also runs Start, which is expected to set
		// timeScale back to 1; deltaTime was already 1 × 0, so the clock reads 0:00.
		Text clock = (Text)Program.Level().crashed.GetComponent("Text");
		Time.timeScale = 0;
		Engine.Frame(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("0:00", clock.text);
		// 125.4 s at scale 1 is 2 minutes and 5.4 seconds, shown as 2:05.
		Engine.Frame(125.4f);
		Assert.Equal("2:05", clock.text);
		Time.timeScale = 0;
		// At scale 0 the ten seconds give deltaTime 0, so the clock stays.
		Engine.Frame(10);
		Assert.Equal("2:05", clock.text);
	}

	[Fact]
	public void ExampleParksAndCompletesTheLevel()
	{
		// Main returns 0 only when the run ends on the level complete scene.
		Assert.Equal(0, Program.Main());
		Assert.Contains("Closer To Park", log.ToString());
		Assert.Contains(">PARK<", log.ToString());
		Assert.Contains("level complete:", log.ToString());
		Assert.Equal(1, Lines("Ads: ShowAdmobInterstitial"));
	}

	[Fact]
	public void OtherTriggerResetsHitTriggered()
	{
		GameObject car = Level().gameObject;
		car.SendMessage("OnTriggerStay", Program.hit);
		Assert.Equal(1, collision.HitTriggered);
		car.SendMessage("OnTriggerStay", new GameObject("wall").AddComponent<Collider>());
		Assert.Equal(0, collision.HitTriggered);
	}

	[Fact]
	public void ParkingUnlocksTheNextLevel()
	{
		// A scene named in the form Level1.1, so parking is expected to write the unlock key
		// Level1:2.
		Application.LoadLevel("Level1.1");
		Engine.Frame(0);
		collision game = Level();
		// Set onto the spot at z = 0, so the trigger and the distances hold from the first frame.
		game.transform.localPosition = new Vector3(0, 0, 0);
		touching1.handbreak = true;
		slider.rev = -1;
		int blinks = 0;
		for (int i = 0; i < 40 && Application.loadedLevelName == "Level1.1"; i++)
		{
			game.gameObject.SendMessage("OnTriggerStay", Program.hit);
			Frame();
			// Unity sends OnGUI more than once a frame; the label shows again after a second.
			game.OnGUI();
			if (i > 16 && GUI.drawn.Contains("<color=blue><size=80>PARK</size></color>")) blinks++;
		}
		Assert.True(blinks > 0);
		Assert.Equal("level complete", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1:2"));
		Assert.Equal(1, slider.rev);
		Assert.Equal(1, Lines("Ads: ShowBanner"));
	}

	[Fact]
	public void SceneOfNoLevelUnlocksNothing()
	{
		PlayerPrefs.ints.Clear();
		// The loaded name is still level1 from the constructor, which has no world and level
		// number, so no key is written.
		Level().UnlockLevels();
		Assert.Empty(PlayerPrefs.ints);
	}

	[Fact]
	public void TimeOverShowsOnceARun()
	{
		collision game = Level();
		slider.rev = -1;
		Timer.starttime = true;
		// One 120 s frame runs the started clock out; the zero frame after it lets the time-over
		// handling run.
		Engine.Frame(120);
		Engine.Frame(0);
		Assert.True(game.timeoverpanel.activeSelf);
		Assert.False(game.crashed.activeSelf);
		Assert.True(collision.hide);
		Assert.False(game.audio.isPlaying);
		Assert.Equal(1, slider.rev);
		Assert.Equal(1, Lines("Ads: ShowBanner"));
		Assert.Equal(1, Lines("Ads: ShowAdmobInterstitial"));
		// With stop cleared again, the next frame must not show the banner a second time.
		Timer.stop = false;
		Engine.Frame(0);
		Assert.Equal(1, Lines("Ads: ShowBanner"));
	}

	[Fact]
	public void CrashWithACubeOnly()
	{
		collision game = Level();
		game.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Wall") });
		Assert.False(game.crashpanel.activeSelf);
		game.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Cube") });
		Assert.True(game.crashpanel.activeSelf);
		Assert.False(game.crashed.activeSelf);
		Assert.True(collision.hide);
		Assert.Equal(0, Time.timeScale);
		Assert.False(game.audio.isPlaying);
		Assert.Equal(1, Lines("plays crush"));
		Assert.Equal(1, Lines("Ads: ShowBanner"));
		Assert.Equal(1, Lines("Ads: ShowAdmobInterstitial"));
	}

	[Fact]
	public void LevelPauseAndResume()
	{
		collision game = Level();
		game.pause();
		Assert.False(game.audio.isPlaying);
		Assert.True(game.pausepanel.activeSelf);
		Assert.False(game.crashed.activeSelf);
		Assert.True(collision.hide);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Lines("Ads: ShowBanner"));
		game.resume();
		Assert.True(game.audio.isPlaying);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Lines("Ads: HideBanner"));
		Assert.Equal(1, Lines("Ads: HideAdmobInterstitial"));
		Assert.True(game.crashed.activeSelf);
		Assert.False(game.pausepanel.activeSelf);
		Assert.False(collision.hide);
	}

	[Fact]
	public void QuitPanelOnEscape()
	{
		collision game = Level();
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(0);
		Assert.True(game.quitpanel.activeSelf);
		Assert.False(game.crashed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		game.No();
		Assert.False(game.quitpanel.activeSelf);
		Assert.True(game.crashed.activeSelf);
		Assert.False(collision.hide);
		Assert.Equal(1, Time.timeScale);
		Application.quitAsked = false;
		game.yes();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void NoReopensPauseThenCrashThenTimeOver()
	{
		collision game = Level();
		// With all three flags set, No is expected to reopen pause first; clearing a flag each
		// round moves on to crash, then time over, which alone leaves timeScale at 1.
		game.isPaused = game.isCrashed = game.isTimeOver = true;
		foreach (GameObject panel in new[] { game.pausepanel, game.crashpanel, game.timeoverpanel })
		{
			Input.keysDown.Add(KeyCode.Escape);
			Engine.Frame(0);
			game.No();
			Assert.True(panel.activeSelf);
			Assert.True(collision.hide);
			Assert.Equal(panel == game.timeoverpanel ? 1 : 0, Time.timeScale);
			if (panel == game.pausepanel) game.isPaused = false;
			else game.isCrashed = false;
		}
	}

	[Fact]
	public void RestartAndMainMenuFromTheLevel()
	{
		collision game = Level();
		game.pause();
		Timer.starttime = true;
		Timer.stop = false;
		slider.rev = -1;
		game.restart();
		Assert.False(game.isPaused);
		Assert.False(game.pausepanel.activeSelf);
		Assert.True(game.crashed.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Timer.starttime);
		Assert.True(Timer.stop);
		Assert.Equal(1, slider.rev);
		Assert.Equal("level1", Application.levelToLoad);
		game.mainmenue();
		Assert.Equal("main menu", Application.levelToLoad);
	}

	[Fact]
	public void CameraButtonCyclesTheCameras()
	{
		collision game = Level();
		foreach (string name in new[] { "camera 1", "camera 2", "main camera" })
		{
			// Each call moves to the next camera and the zero frame lets it show; from the main
			// camera the order is 1, 2, then main again.
			game.cameraposition();
			Engine.Frame(0);
			Assert.Equal(name, new[] { game.mcam, game.cam1, game.cam2 }.Single(c => c.activeSelf).name);
		}
	}

	[Fact]
	public void FinishLineOffersARestart()
	{
		GameObject finish = new GameObject("finish");
		finish.AddComponent<Trigger>();
		finish.SendMessage("OnTriggerEnter", new GameObject("car").AddComponent<Collider>());
		Assert.Equal(1, Lines("You Win"));
		Engine.Frame(0);
		Assert.Contains("Restart Game", GUI.drawn);
		GUI.clicked = "Restart Game";
		// The click is read in this frame's OnGUI, and the load it records is applied at the end
		// of the same frame.
		Engine.Frame(0);
		Assert.Equal("CompleteScene", Application.loadedLevelName);
	}

	[Fact]
	public void SleepShowsTheBannerAndKeepsAwake()
	{
		new GameObject("sleep").AddComponent<sleep>();
		Screen.sleepTimeout = 0;
		// The first frame sends Start, which is expected to show the banner and keep the screen
		// awake.
		Engine.Frame(0);
		Assert.Equal(1, Lines("Ads: ShowBanner"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void BackKeyQuits()
	{
		new GameObject("quit").AddComponent<quit>();
		Application.quitAsked = false;
		// keysDown is cleared at the end of each frame, so the Escape added below counts for one
		// frame only.
		Engine.Frame(0);
		Assert.False(Application.quitAsked);
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(0);
		Assert.True(Application.quitAsked);
	}
}
