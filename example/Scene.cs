using System;
using UnityEngine;

/// <summary>
/// Builds the one scene the example runs: every component of the game joined as a level scene
/// joins them, with the inspector fields that their code reads filled in. Blank placeholders, no art.
/// The HUD sits around y 100 in front of its orthographic camera; the world is elsewhere.
/// </summary>
public static class Scene
{
	public static Camera hud;

	public static void Build(string level, int vehicle)
	{
		Host.Reset();
		Host.SetScreen(1280, 720);
		int number;
		Host.Level(level, int.TryParse(level.Replace("Level", ""), out number) ? number : 0);
		PlayerPrefs.SetInt("Vehicle", vehicle);

		// The level controller, its truck car triggers, parking objects, map animations and hint panels.
		locationsToBeActive steps = Host.Add<locationsToBeActive>(Make("level", 0, 0, 0));
		steps.Truck1_CarTriggers = Objects("truck1trigger", 2, 0);
		steps.Truck2_CarTriggers = Objects("truck2trigger", 2, 0);
		steps.Truck3_CarTriggers = Objects("truck3trigger", 2, 0);
		steps.Truck4_CarTriggers = Objects("truck4trigger", 2, 0);
		steps.CarsNumberWise = new int[] { 5, 6, 7 };
		steps._ListOfParkingObjects = Objects("parking", 9, 0);
		steps.mapAnimations = new GameObject[9];
		string[] maps = { "map", "circle1", "rope", "bridge", "platform", "groove", "bridge_2", "belt", "dustbin" };
		for (int i = 0; i < maps.Length; i++)
		{
			steps.mapAnimations[i] = Make(maps[i], 0, 0, 0);
			Host.Add<Animation>(steps.mapAnimations[i]);
		}
		Make("carparked", 6, 126, 0, null, "carparked");
		Make("pk", 7, 126, 0, null, "pk");
		Make("moveto", 8, 126, 0, null, "moveto");

		// The HUD camera with the pause menu, its buttons, texts and the goal panel.
		GameObject hudCamera = Make("HudCamera", 0, 100, -10);
		hud = Host.Add<Camera>(hudCamera);
		Host.Add<AudioSource>(hudCamera);
		PauseMenuScript menu = Host.Add<PauseMenuScript>(hudCamera);
		menu.HudCamera = hud;
		menu.levelobjective = Make("levelobjective", 0, 132.9116f, 0);
		Button("cross", 5, -2, menu.levelobjective.transform, "cross");
		menu.steer = Make("steer", -7, 97, 0);
		menu.camras = new Camera[] { Host.Add<Camera>(Make("rearview", 0, 50, 0)), Host.Add<Camera>(Make("minimap", 0, 60, 0)) };
		menu.score = Host.Add<TextMesh>(Make("score", -4, 104, 1));
		menu.distance = Host.Add<TextMesh>(Make("distance", 0, 104, 1));
		menu.speedometer = Host.Add<TextMesh>(Make("speedometer", 4, 104, 1));
		menu.hudobjects = new GameObject[] { menu.score.gameObject, menu.distance.gameObject, menu.speedometer.gameObject };
		menu.pausebutton = Button("pause", -7, 104);
		Button("cam", -5, 104, null, "cam");
		menu.pausedialog = Make("pausedialog", 0, 100, 0);
		menu.mainMenuButton = Button("menu-01", -2, 0, menu.pausedialog.transform);
		menu.restartButton = Button("restart-01", 0, 0, menu.pausedialog.transform);
		menu.resumeButton = Button("resume-01", 2, 0, menu.pausedialog.transform);
		menu.settingzz = Make("settings", 0, 80, 0);
		menu.adio = new AudioClip();

		// The touch controls, seen through the HUD camera.
		GameObject gear = Button("gear", -6, 96, null, "gear");
		touchButton gears = Host.Add<touchButton>(gear);
		gears.Camra = hud;
		gears.mapcam = Host.Add<Camera>(Make("mapcam", 0, 70, 0));
		gears.gearPositions = Objects("gearsprite", 3, 0, gear.transform);
		gears.gearPositions[1].SetActive(false);
		gears.gearPositions[2].SetActive(false);
		gears.pauseDialog = menu.pausedialog;
		Host.Add<touchbrake>(Button("brake", -3, 96)).Camra = hud;
		Host.Add<touchrace>(Button("race", 0, 96)).Camra = hud;
		Host.Add<touchcamera>(Button("camera", 3, 96)).Camra = hud;

		// The main camera, four trucks (Truck, Rigidbody and sound on child 0) and six cars, named by Vehicle.
		SmoothFollow follow = Host.Add<SmoothFollow>(Make("MainCamera", 0, 10, -40, null, "MainCamera"));
		Host.Add<Camera>(follow.gameObject);
		follow.trucks = new GameObject[4];
		follow.cars = new GameObject[6];
		follow.followpoints = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject root = Make((i < 4 ? "truck" : "car") + (i + 1), i * 20, 0, 0);
			GameObject body = root;
			if (i < 4)
			{
				follow.trucks[i] = root;
				body = Make("truck" + (i + 1) + "body", 0, 0, 0, root.transform);
				Host.Add<Truck>(body);
				Host.Add<SoundController1>(body).enabled = false;
				Make("truck" + (i + 1) + "light", 0, 2, 0, body.transform);
			}
			else
			{
				follow.cars[i - 4] = root;
				Host.Add<Car>(root);
			}
			Host.Add<Rigidbody>(body);
			follow.followpoints[i] = Make("follow" + (i + 1), 0, 1, 0, body.transform);
		}
		follow.target = follow.followpoints[0].transform;
		Make("showroom", 100, 0, 100, null, "target");

		// The race camera and its four cars, each tagged "car", so the one driven is found by tag.
		SmoothFollowCSharp race = Host.Add<SmoothFollowCSharp>(Make("RaceCamera", 102.5889f, 22, 990));
		race.distance = 10;
		GameObject[] racers = new GameObject[4];
		race.followpoints = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			racers[i] = Make("racecar" + (i + 1), 102.5889f, 0, 1000, null, "car");
			race.followpoints[i] = Make("racefollow" + (i + 1), 0, 0, 0, racers[i].transform);
		}
		race.car1 = racers[0];
		race.car2 = racers[1];
		race.car3 = racers[2];
		race.car4 = racers[3];
		race.target = race.followpoints[0].transform;

		// The horse camera and its target.
		Host.Add<followhorse>(Make("HorseCamera", 500, 10, -30));
		Make("horse", 500, 0, 0, null, "tar");

		// A traffic car on a loop of waypoint triggers (only the current one active) and a road block to stop it.
		GameObject traffic = Make("traffic", -200, 0, 0);
		Host.Add<Collider>(traffic);
		Host.Add<Rigidbody>(traffic);
		waypoints loop = Host.Add<waypoints>(traffic);
		loop.speed = 10;
		loop.target = new Transform[4];
		float[,] corners = { { -200, 30 }, { -170, 30 }, { -170, 0 }, { -200, 0 } };
		for (int i = 0; i < 4; i++)
		{
			GameObject point = Make("wp" + i, corners[i, 0], 0, corners[i, 1]);
			Collider zone = Host.Add<Collider>(point);
			zone.isTrigger = true;
			zone.size = new Vector3(4, 4, 4);
			point.SetActive(i == 0);
			loop.target[i] = point.transform;
		}
		Host.Add<Collider>(Make("roadblock", -300, 0, 0, null, "Collider"));
		// A second traffic car, standing off the loop, to move into the first one's way.
		GameObject second = Make("traffic2", -400, 0, 100);
		Host.Add<Collider>(second);
		Host.Add<Rigidbody>(second);
		Host.Add<waypoints>(second).target = loop.target;

		// A painted car with its blob shadow.
		GameObject painted = Make("paintcar", 0, 0, 500);
		Host.Add<Renderer>(painted);
		Host.Add<CarColor>(painted).carColor = new Color(1, 0, 0, 1);
		Host.Add<BlobShadowController>(Make("blobshadow", 0, 0, 0, painted.transform));

		// A trigger zone that hides a house while something is inside, and a ball to move into it.
		DisableObjects hide = Host.Add<DisableObjects>(Make("zone", 0, 0, -500));
		Collider inside = Host.Add<Collider>(hide.gameObject);
		inside.isTrigger = true;
		inside.size = new Vector3(4, 4, 4);
		hide.theObject = Make("house", 10, 0, -500);
		Host.Add<Renderer>(hide.theObject);
		Host.Add<Renderer>(Make("roof", 0, 3, 0, hide.theObject.transform));
		Host.Add<Collider>(Make("ball", 0, 0, -520));

		// A sprite stretched to the screen.
		GameObject sprite = Make("sprite", 5, 90, 0);
		Host.Add<SpriteRenderer>(sprite);
		Host.Add<Multires>(sprite);
	}

	static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = Host.Create(name, parent, tag);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject[] Objects(string name, int count, float y, Transform parent = null)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Make(name + i, 0, y, 0, parent);
		return list;
	}

	// A HUD button: a sprite with a collider that the HUD camera's rays can hit.
	static GameObject Button(string name, float x, float y, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = Make(name, x, y, 0, parent, tag);
		Host.Add<SpriteRenderer>(go);
		Host.Add<Collider>(go);
		return go;
	}

	public static GameObject Object(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	// Where the named object shows on the screen, through the HUD camera.
	static Vector3 OnScreen(string name) { return hud.WorldToScreenPoint(Object(name).transform.position); }

	// A finger (0 unless given) goes down (Began) or up (Ended) on the named object, for one frame.
	public static void Touch(string name, TouchPhase phase, int finger = 0)
	{
		Host.AddTouch(OnScreen(name), phase, finger);
		Host.Frame();
	}

	// The mouse button is released over the named object, for one frame.
	public static void Click(string name)
	{
		Host.MouseUp(OnScreen(name));
		Host.Frame();
	}

	// Runs frames for that many seconds of frames, paused or not.
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Host.FrameTime); i++)
			Host.Frame();
	}
}
