using UnityEngine;

/// <summary>
/// While held, the brake pref is 1 and the sprite is dimmed to alpha 0.3.
/// </summary>
public class touchbrake: MonoBehaviour
{
	
	public Camera Camra;
	
	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	
	
	private int pressingFingerId = -1;
	public AudioClip adio;
	
	// Use this for initialization
	void Start()
	{
	}
	// Update is called once per frame
	void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{			
			touch = Input.GetTouch(i);
			myRay = Camra.ScreenPointToRay(touch.position);
			
			// A press must be on the pedal; a lift counts for the finger that pressed, on or off it.
			if (Physics.Raycast(myRay, out hit) || touch.phase != TouchPhase.Began)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if (hit.collider.gameObject == gameObject) {
						gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
						PlayerPrefs.SetFloat("brake", 1);
						pressingFingerId = touch.fingerId;
					}		
				}else if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
					if (touch.fingerId == pressingFingerId) {
						pressingFingerId = -1;
						gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
						PlayerPrefs.SetFloat("brake", 0);
					}	
				}
				
				
			}
		}
	}
}
