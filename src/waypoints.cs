/*
 * Moves a traffic car around a looping list of waypoint transforms. Each frame it casts a ray
 * forward up to 500 units. If that ray hits a tagged car, truck, "back" or "Collider" object, or
 * one of four named surfaces, the car raises its Rigidbody drag instead of moving. Otherwise it
 * turns toward the current waypoint and moves forward at speed. Entering a trigger hides the
 * reached waypoint and activates the next one.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {

	
	public int waypoint;
	public Transform[] target;
	public float speed = 2.0f;
	public float brake;
	public Quaternion rotation;
	public Transform temp;
	private float inc;
	
	private RaycastHit hit;
	public Vector3 fwd;
	
	void Start () {
		tag = "traffic";
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.name == "car_11"){
			// car_11 casts from 1 unit up instead of 0.3.
			inc = 1.0f;
		}else{
			inc = 0.3f;
		}
		
		fwd = transform.TransformDirection(transform.forward);
		temp = target[waypoint];
		if (Physics.Raycast(transform.position + Vector3.up*inc, transform.forward, out hit, 500)){
			Debug.DrawLine (transform.position + Vector3.up*inc, hit.point, Color.blue);
			if ((hit.collider.tag == "Collider" || hit.collider.tag == "traffic") || hit.collider.tag == "truck" || hit.collider.tag == "back"|| hit.collider.name == "polySurface5" || hit.collider.name == "polySurface26" || hit.collider.name == "polySurface6" || hit.collider.name == "apolySurface27"){
				Debug.Log (hit.collider.gameObject.name);
				move(false);
			}
			else{
				move(true);
			}
		}else {
			move(true);
		}
		
	}
	
	void OnTriggerEnter(){
		target[waypoint].gameObject.SetActive(false);
		waypoint++;
		// With four targets, the index goes 3→4 and is reset to 0.
		if(waypoint == target.Length){
			waypoint = 0;
		}
		target[waypoint].gameObject.SetActive(true);
	}
	
	void move(bool move) {
		if (move) {
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			// Each frame covers a deltaTime-scaled fraction of the remaining turn.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*2);
			transform.Translate(0,0,speed * Time.deltaTime);
		} else {
			brake = GetComponent<Rigidbody>().mass * 4;
			GetComponent<Rigidbody>().drag = 5;
		}
	}
}
