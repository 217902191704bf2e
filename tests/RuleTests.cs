/*
 * Checks the branches behind the game's rules, reusing the JobTests helpers: level groups and
 * their last steps, vehicle switching, camera distance per vehicle, the pause guard, crashes in
 * each mode, gear wrap-around and the timing of the parked-car panel. Each test starts its own
 * scene and moves it on with Step, Scene.Wait or PlayerPrefs writes before asserting.
 */
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>
/// The rules and branches that the game's behaviour rests on, each a different path.
/// </summary>
public class RuleTests
{
	[Theory]
	[InlineData("Level4", 7)]
	[InlineData("Level15", 8)]
	[InlineData("Level19", 12)]
	public void EachLevelGroupEndsOnItsOwnStep(string level, int last)
	{
		Start(level, 1);
		// Takes last - 1 steps with no level asked, and the next step asks for Game Over. For
		// Level4 that is six quiet steps, and the seventh ends the level.
		for (int i = 1; i < last; i++)
			Step();
		Assert.Null(Host.levelAsked);
		Step();
		Assert.Equal("Game Over", Host.levelAsked);
		// PlayerPrefs here has no GetString, so the stored GameOver string is read through
		// Host.Prefs.
		Assert.Equal("LevelComplete", Host.Prefs["GameOver"]);
	}

	[Fact]
	public void LevelInNoGroupOnlyAdvancesCounter()
	{
		Start("Level21", 1);
		// Level21 is in no group. A step raises listCounter to 1 but leaves Vehicle at its
		// starting 1, shows no parking spot and starts no circle animation.
		Step();
		Assert.Equal(1, PlayerPrefs.GetInt("listCounter"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.False(Host.IsActive(O("parking0")));
		Assert.False(O("circle1").GetComponent<Animation>().isPlaying);
	}

	[Fact]
	public void SwitchingBetweenCarAndTruckParksAllOthers()
	{
		Start("Level1", 7);
		Assert.True(O("car7").GetComponent<Car>().enabled);
		Assert.Equal(500, O("car7").GetComponent<Rigidbody>().mass);
		Assert.True(O("car5").GetComponent<Rigidbody>().isKinematic && O("truck1body").GetComponent<Rigidbody>().isKinematic);
		Assert.False(O("truck1body").GetComponent<Truck>().enabled);
		// Switching needs both the new Vehicle number and the change flag before the frame.
		// Afterwards car7 is disabled, kinematic and without gravity.
		PlayerPrefs.SetInt("Vehicle", 3);
		PlayerPrefs.SetInt("change", 1);
		Host.Frame();
		Assert.True(O("truck3body").GetComponent<Truck>().enabled);
		Assert.False(O("car7").GetComponent<Car>().enabled);
		Assert.True(O("car7").GetComponent<Rigidbody>().isKinematic);
		Assert.False(O("car7").GetComponent<Rigidbody>().useGravity);
	}

	[Theory]
	[InlineData(2, 15, 12.5f)]
	[InlineData(5, 10, 2.5f)]
	public void CloseViewIsCloserForCarsThanTrucks(int vehicle, float distance, float height)
	{
		// Vehicle 2 is a truck and 5 is a car. With cam 2 the camera sits 15 back and 12.5 up from
		// the follow point for 2, but only 10 back and 2.5 up for 5.
		Start("Level1", vehicle);
		PlayerPrefs.SetInt("cam", 2);
		Scene.Wait(4);
		Vector3 target = O("follow" + vehicle).transform.position;
		Vector3 camera = O("MainCamera").transform.position;
		Assert.Equal(target.z - distance, camera.z, 1);
		Assert.Equal(target.y + height, camera.y, 1);
	}

	[Fact]
	public void PauseRefusedBeforeGoalIsClosed()
	{
		// Unlike the pause test, this one does not click the cross first. Pause then leaves the
		// dialog shut, time running and pausemenu at 0.
		Start("Level1", 1);
		Scene.Wait(1);
		Scene.Click("pause");
		Assert.False(Host.IsActive(O("pausedialog")));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("pausemenu"));
	}

	[Fact]
	public void CrashEndsGameInModeZero()
	{
		Start("Level1", 1);
		PlayerPrefs.SetInt("carcol", 1);
		// The waits bracket one second after carcol is set: no level is asked at 0.9 s, and Game
		// Over with reason Crash comes by 1.1 s.
		Scene.Wait(0.9f);
		Assert.Null(Host.levelAsked);
		Scene.Wait(0.2f);
		Assert.Equal("Game Over", Host.levelAsked);
		Assert.Equal("Crash", Host.Prefs["GameOver"]);
	}

	[Fact]
	public void CrashInOtherModePutsCarBackAhead()
	{
		Start("Level1", 2);
		O("racecar2").transform.position = new Vector3(90, 0, 1000);
		// In mode 1 a crash does not end the game. The car is put 20 units ahead of RaceCamera's
		// z, at the x the race camera test also expects, and carcol is cleared.
		PlayerPrefs.SetInt("mode", 1);
		PlayerPrefs.SetInt("carcol", 1);
		Host.Frame();
		Near(new Vector3(102.5889f, 0, O("RaceCamera").transform.position.z + 20), O("racecar2").transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("carcol"));
		Assert.Null(Host.levelAsked);
		// A second crash runs ahead from the car again, not from where the first one stopped.
		float z = O("racecar2").transform.position.z;
		Host.Frame();
		PlayerPrefs.SetInt("carcol", 1);
		Host.Frame();
		Near(new Vector3(102.5889f, 0, z + 20), O("racecar2").transform.position);
	}

	[Fact]
	public void GearWrapsFromTwoToZero()
	{
		Start("Level1", 1);
		// Three taps from gear 0 run through 1, 2 and back to 0.
		for (int i = 0; i < 3; i++)
		{
			Scene.Touch("gear", TouchPhase.Began);
			Scene.Touch("gear", TouchPhase.Ended);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("gearState"));
		Assert.True(Host.IsActive(O("gearsprite0")));
		Assert.False(Host.IsActive(O("gearsprite2")));
	}

	[Fact]
	public void PanelSlidesInThenBackOutFourSecondsAfterStep()
	{
		Start("Level1", 1);
		Step();
		// After a step the panel reaches y 105.5 by 1.1 s and is still there at 3.9 s. By 5.1 s it
		// has eased back to 126.
		Scene.Wait(1.1f);
		Assert.Equal(105.5f, O("carparked").transform.position.y, 3);
		Scene.Wait(2.8f);
		Assert.Equal(105.5f, O("carparked").transform.position.y, 3);
		Scene.Wait(1.2f);
		Assert.Equal(126, O("carparked").transform.position.y, 3);
	}
}
