/*
 * Makes a camera trail a chosen vehicle and turns on physics for only that vehicle, driven by
 * integer keys in PlayerPrefs: "Vehicle" picks the vehicle, "change" makes the switch happen once,
 * "selectionOn" swaps in a tagged target, and "cam" picks the view. Start resets those flags, so
 * the first Update disables every truck and car and then enables the chosen one. Vehicle values
 * 1–4 map to trucks[0..3] and values 5–10 map to cars[0..5]; both ranges use
 * followpoints[Vehicle-1] as the target. Each frame the camera then moves toward a spot behind the
 * target, with damped yaw and height.
 */
using System;
using UnityEngine;

[Serializable, AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	/// <summary>
	/// These are only defaults; Unity applies inspector-serialized values after construction.
	/// </summary>
	public SmoothFollow()
	{
		this.heightDamping = 2f;
		this.rotationDamping = 3;
	}

	public virtual void Awake()
	{
	}

	// Use this for initialization
	public virtual void Start()
	{
		// Setting change to 1 makes the first Update pass run the vehicle switch.
		PlayerPrefs.SetInt("change", 1);
		PlayerPrefs.SetInt("selectionOn", 0);
		PlayerPrefs.SetInt("targetfirst", 0);
		PlayerPrefs.SetInt("cam", 0);
		PlayerPrefs.SetInt("currentTruck", PlayerPrefs.GetInt("Vehicle"));
		// Hides the child that set_truck_true later shows again; trucks needs at least four
		// entries.
		for (int i = 0; i < 4; i++)
		{
			this.trucks[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The truck's Rigidbody and Truck script sit on its first child, not on the root object.
	/// Making the body kinematic with no gravity freezes it in place.
	/// </summary>
	public virtual void set_trucks_false()
	{
		for (int i = 0; i < 4; i++)
		{
			this.trucks[i].transform.GetChild(0).GetComponent<Truck>().enabled = false;
			this.trucks[i].transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
			this.trucks[i].transform.GetChild(0).GetComponent<Rigidbody>().useGravity = false;
		}
	}

	/// <summary>
	/// Reverses set_truck_true's freeze for one truck, and also shows the child hidden in Start and
	/// turns on its sound.
	/// </summary>
	public virtual void set_truck_true(int i)
	{
		this.trucks[i].transform.GetChild(0).GetComponent<Truck>().enabled = true;
		this.trucks[i].transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
		this.trucks[i].transform.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
		this.trucks[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		this.trucks[i].transform.GetChild(0).GetComponent<SoundController1>().enabled = true;
	}

	/// <summary>
	/// Unlike trucks, cars hold their components on the root object; cars needs six entries.
	/// </summary>
	public virtual void set_cars_false()
	{
		for (int i = 0; i < 6; i++)
		{
			this.cars[i].transform.GetComponent<Car>().enabled = false;
			this.cars[i].transform.GetComponent<Rigidbody>().isKinematic = true;
			this.cars[i].transform.GetComponent<Rigidbody>().useGravity = false;
		}
	}

	public virtual void set_car_true(int i)
	{
		this.cars[i].transform.GetComponent<Car>().enabled = true;
		this.cars[i].transform.GetComponent<Rigidbody>().isKinematic = false;
		this.cars[i].transform.GetComponent<Rigidbody>().useGravity = true;
		// Also sets the car's mass to 500.
		this.cars[i].transform.GetComponent<Rigidbody>().mass = 500f;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// While selection is on, the camera follows the object tagged "target" and uses view 2.
		// The vehicle switch below is skipped.
		if (PlayerPrefs.GetInt("selectionOn") == 1)
		{
			this.target = GameObject.FindGameObjectWithTag("target").transform;
			PlayerPrefs.SetInt("targetfirst", 0);
			PlayerPrefs.SetInt("cam", 2);
		}
		else if (PlayerPrefs.GetInt("targetfirst") == 0)
		{
			// Each Vehicle value n sets the target to followpoints[n-1]. The switch runs only
			// while change is 1 and then clears it. Example: with Vehicle 6, the target is
			// followpoints[5], all trucks and cars are frozen, and then cars[1] is enabled. Any
			// value outside 1–10 leaves the target as it is.
			if (PlayerPrefs.GetInt("Vehicle") == 1)
			{
				this.target = this.followpoints[0].transform;
				if (PlayerPrefs.GetInt("change") == 1)
				{
					PlayerPrefs.SetInt("change", 0);
					this.set_cars_false();
					this.set_trucks_false();
					this.set_truck_true(0);
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("Vehicle") == 2)
				{
					this.target = this.followpoints[1].transform;
					if (PlayerPrefs.GetInt("change") == 1)
					{
						PlayerPrefs.SetInt("change", 0);
						this.set_cars_false();
						this.set_trucks_false();
						this.set_truck_true(1);
					}
				}
				else
				{
					if (PlayerPrefs.GetInt("Vehicle") == 3)
					{
						this.target = this.followpoints[2].transform;
						if (PlayerPrefs.GetInt("change") == 1)
						{
							PlayerPrefs.SetInt("change", 0);
							this.set_cars_false();
							this.set_trucks_false();
							this.set_truck_true(2);
						}
					}
					else
					{
						if (PlayerPrefs.GetInt("Vehicle") == 4)
						{
							this.target = this.followpoints[3].transform;
							if (PlayerPrefs.GetInt("change") == 1)
							{
								PlayerPrefs.SetInt("change", 0);
								this.set_cars_false();
								this.set_trucks_false();
								this.set_truck_true(3);
							}
						}
						else
						{
							if (PlayerPrefs.GetInt("Vehicle") == 5)
							{
								this.target = this.followpoints[4].transform;
								if (PlayerPrefs.GetInt("change") == 1)
								{
									PlayerPrefs.SetInt("change", 0);
									this.set_trucks_false();
									this.set_cars_false();
									this.set_car_true(0);
								}
							}
							else
							{
								if (PlayerPrefs.GetInt("Vehicle") == 6)
								{
									this.target = this.followpoints[5].transform;
									if (PlayerPrefs.GetInt("change") == 1)
									{
										PlayerPrefs.SetInt("change", 0);
										this.set_trucks_false();
										this.set_cars_false();
										this.set_car_true(1);
									}
								}
								else
								{
									if (PlayerPrefs.GetInt("Vehicle") == 7)
									{
										this.target = this.followpoints[6].transform;
										if (PlayerPrefs.GetInt("change") == 1)
										{
											PlayerPrefs.SetInt("change", 0);
											this.set_trucks_false();
											this.set_cars_false();
											this.set_car_true(2);
										}
									}
									else
									{
										if (PlayerPrefs.GetInt("Vehicle") == 8)
										{
											this.target = this.followpoints[7].transform;
											if (PlayerPrefs.GetInt("change") == 1)
											{
												PlayerPrefs.SetInt("change", 0);
												this.set_trucks_false();
												this.set_cars_false();
												this.set_car_true(3);
											}
										}
										else
										{
											if (PlayerPrefs.GetInt("Vehicle") == 9)
											{
												this.target = this.followpoints[8].transform;
												if (PlayerPrefs.GetInt("change") == 1)
												{
													PlayerPrefs.SetInt("change", 0);
													this.set_trucks_false();
													this.set_cars_false();
													this.set_car_true(4);
												}
											}
											else if (PlayerPrefs.GetInt("Vehicle") == 10)
											{
												this.target = this.followpoints[9].transform;
												if (PlayerPrefs.GetInt("change") == 1)
												{
													PlayerPrefs.SetInt("change", 0);
													this.set_trucks_false();
													this.set_cars_false();
													this.set_car_true(5);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Early out if we don't have a target
		if (!this.target)
		{
			return;
		}
		// This uses the side value from the previous frame, so a new side takes effect one frame
		// later. wantedHeight is recomputed in each branch below because height can change there.
		float wantedRotationAngle = this.target.eulerAngles.y + this.side;
		float wantedHeight = this.target.position.y + this.height;
		float currentRotationAngle = this.transform.eulerAngles.y;
		float currentHeight = this.transform.position.y;
		// View 0 is a far chase view: 45 units back, 13 up, straight behind.
		if (PlayerPrefs.GetInt("cam") == 0)
		{
			this.distance = 45f;
			this.height = 13f;
			if (PlayerPrefs.GetInt("selectionOn") == 0)
			{
				this.side = 0;
			}
			else
			{
				this.side += 0.5f;
			}
			wantedHeight = this.target.position.y + this.height;
		}
		if (PlayerPrefs.GetInt("cam") == 1)
		{
			this.distance = 22f;
			this.height = 22f;
			if (PlayerPrefs.GetInt("selectionOn") == 0)
			{
				// A side of -90 adds -90 degrees to the target's yaw, so view 1 looks from the
				// side rather than from behind.
				this.side = -90f;
			}
			else
			{
				this.side += 0.5f;
			}
			wantedHeight = this.target.position.y + this.height;
		}
		if (PlayerPrefs.GetInt("cam") == 2)
		{
			// In the close view, cars (Vehicle 5 and up) get 10 back and 2.5 up, and trucks get 15
			// and 12.5. The two tests never overlap.
			if (PlayerPrefs.GetInt("Vehicle") >= 5)
			{
				this.distance = 10f;
				this.height = 2.5f;
				if (PlayerPrefs.GetInt("selectionOn") == 0)
				{
					this.side = 0;
				}
				else
				{
					// While selection is on, each frame adds half a degree to side, which circles
					// the camera around the target. The speed depends on the frame rate.
					this.side += 0.5f;
				}
				wantedHeight = this.target.position.y + this.height;
			}
			if (PlayerPrefs.GetInt("Vehicle") < 5)
			{
				this.distance = 15f;
				this.height = 12.5f;
				if (PlayerPrefs.GetInt("selectionOn") == 0)
				{
					this.side = 0;
				}
				else
				{
					this.side += 0.5f;
				}
				wantedHeight = this.target.position.y + this.height;
			}
		}
		if (PlayerPrefs.GetInt("cam") == 3)
		{
			this.distance = 22f;
			this.height = 10f;
			// View 3 resets side every frame, so it never circles.
			this.side = 0;
			wantedHeight = this.target.position.y + this.height;
		}
		// LerpAngle takes the short way around, so 350 to 10 passes through 0. The step is damping
		// × deltaTime; at 60 fps, a rotationDamping of 3 covers 5% of the gap each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		this.transform.position = this.target.position;
		// Only yaw and height are smoothed; x and z snap to distance behind the smoothed yaw.
		// Example: yaw 0 and distance 45 put the camera at target z − 45.
		this.transform.position -= currentRotation * Vector3.forward * this.distance;
		Vector3 vector = this.transform.position;
		vector.y = currentHeight;
		this.transform.position = vector;
		this.transform.LookAt(this.target);
	}

	public Transform target;

	public GameObject[] cars;

	public GameObject carsprite;

	public GameObject[] trucks;

	public GameObject man;

	public GameObject rescue_man;

	/// <summary>
	/// Vehicle 10 reads index 9, so this needs ten entries.
	/// </summary>
	public GameObject[] followpoints;

	public float distance;

	public float height;

	public float heightDamping;

	/// <summary>
	/// This is an int but is promoted to float in the Lerp factor.
	/// </summary>
	public int rotationDamping;

	/// <summary>
	/// Degrees added to the target's yaw to get the camera's viewing direction.
	/// </summary>
	public float side;
}
