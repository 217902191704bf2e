using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time, each on a scene built anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test for each thing the game does, on the example's scene.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Lookup by object name, used by nearly every assertion here and in RuleTests.
	/// </summary>
	internal static GameObject O(string name) { return Host.Find(name); }

	internal static void Near(Vector3 expected, Vector3 actual)
	{
		// Sums the absolute differences on all three axes, so the 1e-3 tolerance bounds the total
		// error rather than each axis; a failure message prints both vectors.
		Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 1e-3f, expected + " != " + actual);
	}

	internal static void Start(string level, int vehicle)
	{
		// Builds the named level with the given vehicle number and then runs one frame, so each
		// test begins after the scene's first frame.
		Scene.Build(level, vehicle);
		Host.Frame();
	}

	internal static void Step()
	{
		// One level step, as the assertions count steps: sets the callme pref to 1 and runs a
		// frame.
		PlayerPrefs.SetInt("callme", 1);
		Host.Frame();
	}

	[Fact]
	public void LevelStepsEndInLevelComplete()
	{
		// Level1 ends on its fourth step: the first moves Vehicle to 5, the second returns it to 2
		// and starts the rope, the third asks for no level, and the fourth asks for Game Over.
		Start("Level1", 2);
		Step();
		Assert.Equal(5, PlayerPrefs.GetInt("Vehicle"));
		Assert.True(Host.IsActive(O("truck1trigger0")));
		Step();
		Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
		Assert.True(O("rope").GetComponent<Animation>().isPlaying);
		Assert.True(Host.IsActive(O("parking1")));
		Step();
		Assert.Null(Host.levelAsked);
		Step();
		Assert.Equal(4, PlayerPrefs.GetInt("listCounter"));
		Assert.Equal("Game Over", Host.levelAsked);
	}

	[Fact]
	public void ChosenTruckDrivesAndCameraFollowsIt()
	{
		Start("Level1", 2);
		Scene.Wait(3);
		GameObject body = O("truck2body");
		// Assert.Equal's last argument below is the number of decimal places both sides are
		// rounded to before comparing.
		Assert.True(body.GetComponent<Truck>().enabled && body.GetComponent<SoundController1>().enabled);
		Assert.False(body.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Host.IsActive(O("truck2light")));
		Assert.True(O("truck1body").GetComponent<Rigidbody>().isKinematic);
		Vector3 camera = O("MainCamera").transform.position;
		Assert.Equal(20, camera.x, 2);
		Assert.Equal(14, camera.y, 1);
		Assert.Equal(-45, camera.z, 2);
	}

	[Fact]
	public void RaceCameraFollowsChosenCar()
	{
		Start("Level1", 3);
		Assert.True(Host.IsActive(O("racecar3")));
		Assert.False(Host.IsActive(O("racecar1")));
		// Choosing race camera 1 and running one frame is enough for RaceCamera to reach the
		// asserted position.
		PlayerPrefs.SetInt("cam", 1);
		Host.Frame();
		Near(new Vector3(102.5889f, 22, 990), O("RaceCamera").transform.position);
	}

	[Fact]
	public void HorseCameraEasesBehindTarget()
	{
		Start("Level1", 1);
		Scene.Wait(6);
		Vector3 camera = O("HorseCamera").transform.position;
		Assert.Equal(-20, camera.z, 1);
		Assert.Equal(0, camera.y, 1);
	}

	[Fact]
	public void PauseMenuStopsAndResumesTheGame()
	{
		Start("Level1", 1);
		// The score stays hidden until the cross is clicked. Pause then writes mytime into the
		// score text with a leading space and " sec", hides the score and sets timeScale to 0.
		Assert.False(Host.IsActive(O("score")));
		Scene.Wait(1);
		Scene.Click("cross");
		Assert.True(Host.IsActive(O("score")) && Host.IsActive(O("rearview")) && Host.IsActive(O("steer")));
		PlayerPrefs.SetInt("mytime", 12);
		Scene.Click("pause");
		Assert.Equal(" 12 sec", O("score").GetComponent<TextMesh>().text);
		Assert.True(Host.IsActive(O("pausedialog")));
		Assert.False(Host.IsActive(O("score")));
		Assert.Equal(0, Time.timeScale);
		Scene.Click("resume-01");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Host.IsActive(O("pausedialog")));
		Scene.Click("pause");
		Scene.Click("menu-01");
		Assert.Equal("Main Menu", Host.levelAsked);
	}

	[Fact]
	public void GearButtonCyclesAndPauseButtonShowsDialog()
	{
		Start("Level1", 1);
		// A tap is Began followed by Ended on the button; one tap moves gearState from 0 to 1 and
		// swaps the gear sprites.
		Scene.Touch("gear", TouchPhase.Began);
		Scene.Touch("gear", TouchPhase.Ended);
		Assert.Equal(1, PlayerPrefs.GetInt("gearState"));
		Assert.True(Host.IsActive(O("gearsprite1")));
		Assert.False(Host.IsActive(O("gearsprite0")));
		Scene.Touch("pause", TouchPhase.Began);
		Scene.Touch("pause", TouchPhase.Ended);
		Assert.True(Host.IsActive(O("pausedialog")));
	}

	[Fact]
	public void MapCameraHidesForFourSecondsWhenACarIsChosen()
	{
		Start("Level1", 6);
		Assert.False(Host.IsActive(O("mapcam")));
		// The two waits bracket the four-second mark: mapcam is still hidden at 3.9 s and shown by
		// 4.1 s.
		Scene.Wait(3.9f);
		Assert.False(Host.IsActive(O("mapcam")));
		Scene.Wait(0.2f);
		Assert.True(Host.IsActive(O("mapcam")));
	}

	[Fact]
	public void BrakeHeldWhileFingerDown()
	{
		Start("Level1", 1);
		Scene.Touch("brake", TouchPhase.Began);
		// GetFloat also reads a missing key as 0, so the zero checks pass whether the pedal clears
		// the key or writes 0.
		Assert.Equal(1, PlayerPrefs.GetFloat("brake"));
		Assert.Equal(0.3f, O("brake").GetComponent<SpriteRenderer>().color.a);
		Scene.Touch("brake", TouchPhase.Ended);
		Assert.Equal(0, PlayerPrefs.GetFloat("brake"));
		Assert.Equal(1, O("brake").GetComponent<SpriteRenderer>().color.a);
		// The finger slides off the pedal before it lifts.
		Scene.Touch("brake", TouchPhase.Began);
		Scene.Touch("race", TouchPhase.Ended);
		Assert.Equal(0, PlayerPrefs.GetFloat("brake"));
		Assert.Equal(1, O("brake").GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void CameraButtonCyclesOnLift()
	{
		Start("Level1", 1);
		PlayerPrefs.SetInt("cam", 3);
		Scene.Touch("camera", TouchPhase.Began);
		// Pressing only dims the button to alpha 0.3; cam changes on lift, wrapping from 3 to 0.
		Assert.Equal(0.3f, O("camera").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(3, PlayerPrefs.GetInt("cam"));
		Scene.Touch("camera", TouchPhase.Ended);
		Assert.Equal(0, PlayerPrefs.GetInt("cam"));
		// A second finger taps it while the first holds the pedal; the first one's lift is no tap.
		Scene.Touch("race", TouchPhase.Began, 0);
		Scene.Touch("camera", TouchPhase.Began, 1);
		Scene.Touch("camera", TouchPhase.Ended, 1);
		Scene.Touch("race", TouchPhase.Ended, 0);
		// cam going from 0 to 1 means exactly one advance, from finger 1's tap.
		Assert.Equal(1, PlayerPrefs.GetInt("cam"));
	}

	[Fact]
	public void RacePedalReversesInGearTwo()
	{
		Start("Level1", 1);
		// In gear 2 the race pedal writes a throttle of -1. Lifting the finger over the brake
		// button instead still clears the throttle to 0.
		PlayerPrefs.SetInt("gearState", 2);
		Scene.Touch("race", TouchPhase.Began);
		Assert.Equal(-1, PlayerPrefs.GetFloat("throttle"));
		Scene.Touch("race", TouchPhase.Ended);
		Assert.Equal(0, PlayerPrefs.GetFloat("throttle"));
		Scene.Touch("race", TouchPhase.Began);
		Scene.Touch("brake", TouchPhase.Ended);
		Assert.Equal(0, PlayerPrefs.GetFloat("throttle"));
	}

	[Fact]
	public void TrafficCarAdvancesWaypointsAndStopsForObstacle()
	{
		Start("Level1", 1);
		// The first of three scenes: within three seconds the traffic car gets past wp0, which is
		// switched off, and beyond z 27.
		Scene.Wait(3);
		Assert.False(Host.IsActive(O("wp0")));
		Assert.True(Host.IsActive(O("wp1")));
		Assert.True(O("traffic").transform.position.z > 27);
		Start("Level1", 1);
		// With the roadblock moved to (-200, 0, 10), the car's drag reads 5 and its z stays the
		// same over a second.
		O("roadblock").transform.position = new Vector3(-200, 0, 10);
		float z = O("traffic").transform.position.z;
		Scene.Wait(1);
		Assert.Equal(5, O("traffic").GetComponent<Rigidbody>().drag);
		Assert.Equal(z, O("traffic").transform.position.z);
		// Another traffic car ahead stops it too.
		Start("Level1", 1);
		O("traffic2").transform.position = new Vector3(-200, 0, 10);
		z = O("traffic").transform.position.z;
		Host.Frame();
		Assert.Equal(5, O("traffic").GetComponent<Rigidbody>().drag);
		Assert.Equal(z, O("traffic").transform.position.z);
	}

	[Fact]
	public void BlobShadowStaysAboveAndTurnsWithParent()
	{
		Start("Level1", 1);
		// After the parent is given a quarter turn about y, the shadow stays at the asserted
		// height and faces straight down. Its up axis turns to +x.
		O("paintcar").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		Transform shadow = O("blobshadow").transform;
		Near(new Vector3(0, 8.246965f, 500), shadow.position);
		Near(new Vector3(0, -1, 0), shadow.forward);
		Near(new Vector3(1, 0, 0), shadow.rotation * Vector3.up);
	}

	[Fact]
	public void CarColourAppliedEveryFrame()
	{
		Start("Level1", 1);
		O("paintcar").GetComponent<CarColor>().carColor = Color.blue;
		// After one frame, material 0 carries the new colour.
		Host.Frame();
		Assert.Equal(Color.blue, O("paintcar").GetComponent<Renderer>().materials[0].color);
	}

	[Fact]
	public void HouseHiddenWhileSomethingIsInsideTheZone()
	{
		Start("Level1", 1);
		// The ball at z -500 counts as inside the zone and at -520 as outside. The house and roof
		// renderers switch together.
		O("ball").transform.position = new Vector3(0, 0, -500);
		Host.Frame();
		Assert.False(O("house").GetComponent<Renderer>().enabled || O("roof").GetComponent<Renderer>().enabled);
		O("ball").transform.position = new Vector3(0, 0, -520);
		Host.Frame();
		Assert.True(O("house").GetComponent<Renderer>().enabled && O("roof").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void SpriteStretchedToScreen()
	{
		Start("Level1", 1);
		Assert.Equal(1.0667f, O("sprite").transform.localScale.x, 3);
		Assert.Equal(5.3333f, O("sprite").transform.localPosition.x, 3);
	}

	[Fact]
	public void UtilsMapDesignSpaceAndSeeBackKey()
	{
		Start("Level1", 1);
		// 400 maps to 640 and 480 maps to 720, so x and y are scaled by different factors (1.6 and
		// 1.5).
		Assert.Equal(640, Utils.getX(400));
		Assert.Equal(720, Utils.getY(480));
		Assert.False(new Utils().isBackKeyPressed());
		Host.KeyDown(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
	}
}
