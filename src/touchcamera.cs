/*
 * Makes this sprite a touch button that cycles a saved camera setting. Each frame every touch is
 * checked: one that begins with the camera ray's first hit on this object dims the sprite and
 * records its finger, and when that finger ends or is cancelled the sprite is restored and the
 * "cam" PlayerPrefs value advances 0, 1, 2, 3, then back to 0.
 */
using UnityEngine;

public class touchcamera : MonoBehaviour
{
	public Camera Camra;
	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	/// <summary>
	/// -1 marks that no finger holds the button.
	/// </summary>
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
			if (Input.GetTouch (i).phase == TouchPhase.Began) {
				myRay = Camra.ScreenPointToRay (touch.position);
				if (Physics.Raycast (myRay, out hit)) {
					if (hit.collider.gameObject == this.gameObject) {
						this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.3f);
						pressingFingerId = touch.fingerId;
					}
				}
			}
			if (Input.GetTouch (i).phase == TouchPhase.Canceled || Input.GetTouch (i).phase == TouchPhase.Ended) {
				// The finger that pressed here counts wherever it lifts; other fingers don't.
				if (touch.fingerId == pressingFingerId) {
					pressingFingerId = -1;
					this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
					// An unset key reads as 0, so the first release stores 1; values outside 0 to
					// 3 match no branch and stay unchanged.
					if (PlayerPrefs.GetInt ("cam") == 0) {
						PlayerPrefs.SetInt ("cam", 1);
					} else if (PlayerPrefs.GetInt ("cam") == 1) {
						PlayerPrefs.SetInt ("cam", 2);
					} else if (PlayerPrefs.GetInt ("cam") == 2) {
						PlayerPrefs.SetInt ("cam", 3);
					} else if (PlayerPrefs.GetInt ("cam") == 3) {
						PlayerPrefs.SetInt ("cam", 0);
					}      
				}
			}
		}
	}
}
