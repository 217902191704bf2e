using UnityEngine;

public class touchrace : MonoBehaviour
{
	public Camera Camra;
	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	private int pressingFingerId = -1;
	public AudioClip adio;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		for (var i = 0; i < Input.touchCount; i++) {
			touch = Input.GetTouch (i);
			myRay = Camra.ScreenPointToRay (touch.position);
			// A press must be on the button; a lift counts for the finger that pressed, on or off it.
			if (Physics.Raycast (myRay, out hit) || touch.phase != TouchPhase.Began) {
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					if (hit.collider.gameObject == this.gameObject) {
						this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.3f);
						pressingFingerId = touch.fingerId;
						// gearState 0 gives throttle 0, 1 gives 1, 2 gives -1; other values leave
						// throttle unchanged.
						if (PlayerPrefs.GetInt ("gearState") == 0) {
							PlayerPrefs.SetFloat ("throttle", 0);
						} else if (PlayerPrefs.GetInt ("gearState") == 1) {
							PlayerPrefs.SetFloat ("throttle", 1);
						} else if (PlayerPrefs.GetInt ("gearState") == 2) {
							PlayerPrefs.SetFloat ("throttle", -1);
						}	
					}
				}
				if (Input.GetTouch (i).phase == TouchPhase.Canceled || Input.GetTouch (i).phase == TouchPhase.Ended) {
					if (touch.fingerId == pressingFingerId) {
						pressingFingerId = -1;
						this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
						// Throttle stays set while held and returns to zero whatever the gear.
						PlayerPrefs.SetFloat ("throttle", 0);
					}
				}
			}
		}
	}
}
