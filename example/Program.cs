// The host's part, which Unity plays: builds what the scenes would hold, with their inspector
// values, and plays one run as a player would, printing what the player sees as it changes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static Transform spot;
	public static Collider hit;
	static collision game;
	static string seen;

	public static playscript MainMenu()
	{
		playscript menu = new GameObject("menu").AddComponent<playscript>();
		menu.loading = new GameObject("loading");
		menu.hide = new GameObject("menu buttons");
		return menu;
	}

	static Transform Place(GameObject o, Transform parent, float z)
	{
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(0, 0, z);
		return o.transform;
	}

	// The level: the spot with its marks and its "hit" trigger, the car 6 units behind it with its
	// sensors, cameras, panels and audio, and the HUD.
	public static collision Level()
	{
		spot = new GameObject("spot").transform;
		hit = new GameObject("hit").AddComponent<Collider>();
		GameObject car = new GameObject("car");
		Place(car, null, -6);
		car.AddComponent<CarControleScript>();
		car.AddComponent<WheelScript>();
		car.AddComponent<touching1>();
		car.AddComponent<AudioSource>().Play();
		collision level = car.AddComponent<collision>();
		level.mcam = new GameObject("main camera");
		level.cam1 = new GameObject("camera 1");
		level.cam2 = new GameObject("camera 2");
		level.pausepanel = new GameObject("pause panel");
		level.crashpanel = new GameObject("crash panel");
		level.timeoverpanel = new GameObject("time over panel");
		level.quitpanel = new GameObject("quit panel");
		level.crush = new AudioClip { name = "crush" };
		car.AddComponent<ParkingZone>().target = spot;
		GameObject front = new GameObject("front"), rear = new GameObject("rear"), centre = new GameObject("centre");
		front.AddComponent<FrontDistanceSensor>().target = Place(new GameObject("front mark"), spot, 2);
		rear.AddComponent<RearDistanceSensor>().target = Place(new GameObject("rear mark"), spot, -2);
		centre.AddComponent<DistanceChecker>().target = spot;
		Place(front, car.transform, 2);
		Place(rear, car.transform, -2);
		Place(centre, car.transform, 0);
		level.crashed = new GameObject("HUD");
		level.crashed.AddComponent<wheel>().wheelTexture = new Texture2D { name = "wheel" };
		Timer timer = level.crashed.AddComponent<Timer>();
		timer.style = new GUIStyle();
		timer.font = new Font();
		level.crashed.AddComponent<TimeS>().timer = level.crashed.AddComponent<Text>();
		return level;
	}

	static void Step()
	{
		Engine.Frame(1 / 16f);
		string now = Application.loadedLevelName + ": " + string.Join(" | ", GUI.drawn);
		if (game != null && Application.loadedLevelName == "level1")
			now += " | clock " + ((Text)game.crashed.GetComponent("Text")).text + " | panels: " + string.Join(", ",
				new[] { game.pausepanel, game.crashpanel, game.timeoverpanel, game.quitpanel }.Where(p => p.activeSelf).Select(p => p.name));
		if (now != seen) Console.WriteLine(seen = now);
	}

	public static int Main()
	{
		Application.loadedLevelName = "main menu";
		playscript menu = MainMenu();
		Step();
		menu.play();
		Step();
		game = Level();
		Transform car = game.transform;
		// A first touch starts the countdown; the car drives itself forward into the spot.
		Input.touches = new[] { new Touch { position = new Vector2(640, 400) } };
		for (int frame = 0; frame < 2000 && Application.loadedLevelName == "level1"; frame++)
		{
			if (Vector3.Distance(car.position, spot.position) < 1.5f) car.gameObject.SendMessage("OnTriggerStay", hit);
			Step();
			// The player holds the brake pedal once the car stands in the spot.
			Input.touches = ParkingZone.TargetDistance >= 0.5f ? new Touch[0] : new[] { new Touch {
				position = new Vector2(Screen.width - 80, 50), phase = Input.touchCount == 0 ? TouchPhase.Began : TouchPhase.Stationary } };
		}
		return Application.loadedLevelName == "level complete" ? 0 : 1;
	}
}
