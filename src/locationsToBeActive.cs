/*
 * Drives a level as a numbered sequence of steps kept in PlayerPrefs. Start zeroes the step keys
 * and shows the first parking object. Update watches the "callme" key and, when it reads 1, calls
 * switchVehicle once. switchVehicle advances "listCounter" and clears the scene through set_false.
 * It then picks, by scene name and step, which trigger set, parking object, map animation and
 * vehicle id to use. It slides a tagged object in with iTween and starts wait, which slides the
 * tagged objects out again four seconds later. The last step of each level group records a
 * completed level and loads the "Game Over" scene.
 */
using UnityEngine;
using System.Collections;

public class locationsToBeActive : MonoBehaviour {
	/// <summary>
	/// Each of the four truck arrays needs at least two elements: the trigger helpers switch
	/// element 0 and element 1 on and off as opposite pairs.
	/// </summary>
	public GameObject[] Truck1_CarTriggers;
	public GameObject[] Truck2_CarTriggers;
	public GameObject[] Truck3_CarTriggers;
	public GameObject[] Truck4_CarTriggers;
	public GameObject[] Truck_Parking_Areas;
	public GameObject[] Car_Parking_Areas;

	/// <summary>
	/// Vehicle ids copied into the "Vehicle" key on car steps. Levels 19 and 20 read index 2, so
	/// those scenes need three entries; the other level groups use indexes 0 and 1.
	/// </summary>
	public int[] CarsNumberWise;
	/// <summary>
	/// One object per step that switchVehicle shows. Levels 19 and 20 reach index 8, so those
	/// scenes need at least nine entries.
	/// </summary>
	public GameObject[] _ListOfParkingObjects;
	/// <summary>
	/// set_false stops every element here, so each entry needs an Animation component. Levels 19
	/// and 20 play index 7.
	/// </summary>
	public GameObject[] mapAnimations; //0.map //1.circle1 //2.rope //3.bridge //4.platform //5.groove //6.bridge_2 //7.belt //8.dustbin

	/// <summary>
	/// PlayerPrefs values carry over from earlier scenes and sessions, so the step keys are zeroed
	/// here. Otherwise the first switchVehicle call would not read a step counter of 1.
	/// </summary>
	void Start() {
		PlayerPrefs.SetInt ("callme", 0);
		PlayerPrefs.SetInt ("listCounter", 0);
		PlayerPrefs.SetInt ("nowCar", 0);
		_ListOfParkingObjects [0].SetActive (true);
		mapAnimations [1].transform.GetComponent<Animation> ().Play ();
	}
	
	/// <summary>
	/// Four seconds after a step starts, moves the tagged objects up to y 126 over one second with
	/// easeInBack. This undoes the slide-in tweens in switchVehicle, which target y 105.5 or 103.5.
	/// All tagged objects are moved back, not only the one that was brought in. It is started by
	/// name so that it can be addressed by the same string.
	/// </summary>
	IEnumerator wait () {
		//Wait Do the stuff 
		yield return new WaitForSeconds(4);
		// Only Level1 moves the "moveto" object, which matches the Level1-only slide-in at step 2.
		if (Application.loadedLevelName == "Level1") {
			iTween.MoveTo (GameObject.FindGameObjectWithTag ("moveto"), iTween.Hash ("y", 126f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 126f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 126f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		StopCoroutine ("wait");
	}
		
	/// <summary>
	/// Advances the level by one step. The scene name selects a group of levels with its own step
	/// script, and "listCounter" selects the step within that group. For example, in Level4 the
	/// third call reads 3: it turns on trigger set 0, writes CarsNumberWise[1] to "Vehicle", slides
	/// "carparked" in, and starts wait.
	/// </summary>
	public void switchVehicle () {
		

		// The counter is raised before anything else. Start set it to 0, so the first call handles
		// step 1.
		PlayerPrefs.SetInt ("listCounter", PlayerPrefs.GetInt ("listCounter") + 1);
		// Clearing comes before the branch, so each step begins with every parking object hidden
		// and every map animation stopped. After that, each branch shows at most one object.
		set_false ();
		// These ten levels use four steps: a car, a truck, a parking step, and then level
		// complete.
		if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12" || Application.loadedLevelName == "Level14") {
			if (PlayerPrefs.GetInt ("listCounter") == 1) {
				//car trigger
				_triggers0Active ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
				// Slides "carparked" down to y 105.5 with easeOutBack over one second. The wait
				// coroutine started next lifts it back to 126.
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 2) {
				//truck trigger
				_triggersAllFalse ();
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [1].SetActive (true);

				// Truck steps take their vehicle id from the "currentTruck" key rather than from
				// CarsNumberWise.
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				if (Application.loadedLevelName == "Level1") {
					iTween.MoveTo (GameObject.FindGameObjectWithTag ("moveto"), iTween.Hash ("y", 103.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				}
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} else if (PlayerPrefs.GetInt ("listCounter") == 3) {
				//parking
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [2].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
			}  else if (PlayerPrefs.GetInt ("listCounter") == 4) {
				//Game Over
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				// The completion result is stored and saved before the scene change, so the "Game
				// Over" scene can read it.
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				PlayerPrefs.Save ();
				Application.LoadLevel ("Game Over");
			}
			// Set after any step of this group, including counter values that match no branch.
			// Nothing shown here resets it to 0.
			PlayerPrefs.SetInt ("change", 1);
		}

		else if (Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level13") {
			// These four levels use seven steps: car, truck, car, truck, car, parking, and then
			// level complete. The first car uses trigger set 1, and the second car switches to set
			// 0.
			if (PlayerPrefs.GetInt ("listCounter") == 1) {
				_triggers1Active ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 2) {
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				_triggersAllFalse ();
				_ListOfParkingObjects [1].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 3) {
				// The second car turns trigger set 0 back on, after step 2 turned every trigger
				// off.
				_triggers0Active ();
				//car trigger
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));	
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 4) {
				//bridge
				_triggersAllFalse();
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [2].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 5) {
				// Step 5 shows parking object 3 and selects CarsNumberWise[1], with no slide-in
				// and no wait.
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [3].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 6) {
				//Parking
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [4].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 

			else if (PlayerPrefs.GetInt ("listCounter") == 7) {
				//Game Over
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				Application.LoadLevel ("Game Over");
			}
			PlayerPrefs.SetInt ("change", 1);
		}
		else if (Application.loadedLevelName == "Level15" || Application.loadedLevelName == "Level16" || Application.loadedLevelName == "Level17" || Application.loadedLevelName == "Level18") {
			// These four levels use eight steps that alternate car and truck, and step 8 completes
			// the level. Steps 6 and 7 move on to map animation 4 and parking objects 4 and 5.
			if (PlayerPrefs.GetInt ("listCounter") == 1) {
				//car trigger
				_triggers1Active ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 2) {
				//truck trigger
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				_triggersAllFalse ();
				_ListOfParkingObjects [1].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 3) {
				//car trigger
				_triggers0Active ();
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 4) {
				_triggersAllFalse ();
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [2].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 5) {
				//car trigger
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [3].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 6) {
				//bridge
				mapAnimations [4].transform.GetComponent<Animation> ().Play ();
				// Step 6 is a truck step. It plays map animation 4 and shows parking object 4,
				// then slides "pk" in.
				_ListOfParkingObjects [4].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 7) {
				//car trigger
				mapAnimations [4].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [5].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 8) {
				//Game Over
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				Application.LoadLevel ("Game Over");
			}

			PlayerPrefs.SetInt ("change", 1);
		}

		else if (Application.loadedLevelName == "Level19" || Application.loadedLevelName == "Level20") 
		{
			// Levels 19 and 20 use twelve steps. They reach CarsNumberWise[2], map animation 7 and
			// parking object 8, which sets the minimum array sizes for these scenes.
			if (PlayerPrefs.GetInt ("listCounter") == 1) {
				//car trigger
				_triggers1Active ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");
			} 
			else if (PlayerPrefs.GetInt ("listCounter") == 2) {
				//truck trigger
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();
				// Here the first truck step switches triggers to set 0 instead of clearing them.
				// Step 3 makes no trigger call, so set 0 stays active into it.
				_triggers0Active ();
				_ListOfParkingObjects [1].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 3) {
				//car trigger
				mapAnimations [2].transform.GetComponent<Animation> ().Play ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 4) {
				//truck trigger
				_triggersAllFalse ();
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [2].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 5) {
				//car trigger
				mapAnimations [3].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [3].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [1]);
			} else if (PlayerPrefs.GetInt ("listCounter") == 6) {
				//bridge
				mapAnimations [4].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [4].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 7) {
				//car
				mapAnimations [4].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [5].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [0]);
			} else if (PlayerPrefs.GetInt ("listCounter") == 8) {
				//groove
				mapAnimations [5].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [6].SetActive (true);
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 9) {
				//wheel
				mapAnimations [5].transform.GetComponent<Animation> ().Play ();
				// Step 9 shows parking object 7, turns trigger set 0 on again, and selects the
				// third car id.
				_ListOfParkingObjects [7].SetActive (true);
				_triggers0Active ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [2]);
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("carparked"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 10) {
				//groove2
				mapAnimations [7].transform.GetComponent<Animation> ().Play ();
				// set_false hid parking object 7 at the start of this call, so step 10 shows it
				// again for the truck.
				_ListOfParkingObjects [7].SetActive (true);

				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				iTween.MoveTo (GameObject.FindGameObjectWithTag ("pk"), iTween.Hash ("y", 105.50f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
				StartCoroutine ("wait");

			} else if (PlayerPrefs.GetInt ("listCounter") == 11) {
				//car
				mapAnimations [7].transform.GetComponent<Animation> ().Play ();
				_ListOfParkingObjects [8].SetActive (true);
				// Step 11 turns every trigger off and selects CarsNumberWise[2] without any
				// slide-in.
				_triggersAllFalse ();

				PlayerPrefs.SetInt ("Vehicle", CarsNumberWise [2]);
			} else if (PlayerPrefs.GetInt ("listCounter") == 12) {
				//Game Over
				PlayerPrefs.SetInt ("Vehicle", PlayerPrefs.GetInt ("currentTruck"));
				PlayerPrefs.SetString ("GameOver", "LevelComplete");
				Application.LoadLevel ("Game Over");
			}

			// As in the other groups, the flag is set after every step of this group.
			PlayerPrefs.SetInt ("change", 1);
		}
		
	}

	/// <summary>
	/// For each of the four trucks, turns trigger element 1 on and element 0 off.
	/// </summary>
	void _triggers1Active () 
	{
		Truck1_CarTriggers [1].SetActive (true);
		Truck1_CarTriggers [0].SetActive (false);

		Truck2_CarTriggers [1].SetActive (true);
		Truck2_CarTriggers [0].SetActive (false);

		Truck3_CarTriggers [1].SetActive (true);
		Truck3_CarTriggers [0].SetActive (false);

		Truck4_CarTriggers [1].SetActive (true);
		Truck4_CarTriggers [0].SetActive (false);
	}

	/// <summary>
	/// Mirror of _triggers1Active: element 0 on and element 1 off for each truck.
	/// </summary>
	void _triggers0Active () 
	{
		Truck1_CarTriggers [1].SetActive (false);
		Truck1_CarTriggers [0].SetActive (true);

		Truck2_CarTriggers [1].SetActive (false);
		Truck2_CarTriggers [0].SetActive (true);

		Truck3_CarTriggers [1].SetActive (false);
		Truck3_CarTriggers [0].SetActive (true);

		Truck4_CarTriggers [1].SetActive (false);
		Truck4_CarTriggers [0].SetActive (true);
	}

	/// <summary>
	/// Turns both trigger elements off for all four trucks, so no truck trigger stays active during
	/// the step.
	/// </summary>
	void _triggersAllFalse () 
	{
		Truck1_CarTriggers [1].SetActive (false);
		Truck1_CarTriggers [0].SetActive (false);

		Truck2_CarTriggers [1].SetActive (false);
		Truck2_CarTriggers [0].SetActive (false);

		Truck3_CarTriggers [1].SetActive (false);
		Truck3_CarTriggers [0].SetActive (false);

		Truck4_CarTriggers [1].SetActive (false);
		Truck4_CarTriggers [0].SetActive (false);
	}

	/// <summary>
	/// Stops every map animation and hides every parking object. Any null entry in either array
	/// would stop the loop partway.
	/// </summary>
	void set_false () {
		for (int i = 0; i < mapAnimations.Length; i++) {
			mapAnimations[i].transform.GetComponent<Animation>().Stop();
		}
		for (int i = 0; i < _ListOfParkingObjects.Length; i++) { 
			_ListOfParkingObjects[i].SetActive(false);
		}
	}

	/// <summary>
	/// Polls once per frame. The key is reset to 0 before switchVehicle runs, so one request
	/// advances exactly one step, even though the key stays stored between frames.
	/// </summary>
	void  Update () {
		if (PlayerPrefs.GetInt ("callme") == 1) {
			PlayerPrefs.SetInt ("callme", 0);
			switchVehicle();
		}
	}

}
