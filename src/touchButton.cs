/*
 * Reads touches through a camera raycast and acts when a touch is released. Releasing a touch over
 * the collider named "pause" opens the pause dialog. Releasing it over a "gear" collider steps a
 * gear index 0→1→2→0 and stores it in PlayerPrefs as "index" and "gearState". It then shows only
 * the matching gear sprite. While "change" is 1 and "Vehicle" is above 4, the map camera is hidden
 * and a coroutine turns it back on after four seconds.
 */
using UnityEngine;
using System.Collections;

public class touchButton: MonoBehaviour
{
	
	public GameObject carsrpite;
	public Camera Camra;
	public Camera mapcam;
	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	public GameObject[] gearPositions;
	public GameObject pauseDialog;
	
	private int pressingTouchIndex;
	public AudioClip adio;
	
	// Use this for initialization
	void Start()
	{
		// Every scene start resets both keys, so gear begins at 0.
		PlayerPrefs.SetInt("gearState", 0);
		PlayerPrefs.SetInt("index",0);
	}
	
	IEnumerator wait() {
		yield return new WaitForSeconds(4);
		mapcam.gameObject.SetActive(true);
	}
		
	
	// Update is called once per frame
	
	void Update()
	{
		if (PlayerPrefs.GetInt("change") == 1 && PlayerPrefs.GetInt("Vehicle") > 4) {
			mapcam.gameObject.SetActive(false);
			StartCoroutine("wait");
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			myRay = Camra.ScreenPointToRay(touch.position);
			
			
			
			if (Physics.Raycast(myRay, out hit))
			{
				
				if (touch.phase == TouchPhase.Began)
				{
					// Records the position in the touch list, not the fingerId.
					pressingTouchIndex = i;
				}
				if (pressingTouchIndex == i) {
					
					// Acts only on release, and only if the ray hits on that frame.
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						if (hit.collider.name == "pause") {
							pauseDialog.SetActive(true);
						}
					if (hit.collider.tag == "gear"){
						if (PlayerPrefs.GetInt("index")==0) {
							PlayerPrefs.SetInt("index", PlayerPrefs.GetInt("index")+1);
						}else if (PlayerPrefs.GetInt("index")==1) {
							PlayerPrefs.SetInt("index", 2);
						}else if (PlayerPrefs.GetInt("index")==2) {
							PlayerPrefs.SetInt("index", 0);
						}
						setfalse();
						gearSet(PlayerPrefs.GetInt("index"));
						// The index stays within 0..2, and setfalse needs at least three entries.
						gearPositions[PlayerPrefs.GetInt("index")].SetActive(true);
					}
					}
				}
			}
		}
	}
	void setfalse(){
		for (int i = 0; i < 3; i++) {
			gearPositions[i].SetActive(false);
		}
	}
	void gearSet(int indx){
		// gearState mirrors the index for 0–2.
		switch(indx){
		case 0:
			PlayerPrefs.SetInt("gearState", 0);
			break;
		case 1:
			PlayerPrefs.SetInt("gearState", 1);
			break;
		case 2:
			PlayerPrefs.SetInt("gearState", 2);
			break;
		default:
			Debug.Log("Error");
			break;
		}
	}
}
