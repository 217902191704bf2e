/*
 * Runs the in-game HUD and pause menu. Start hides the HUD and both cameras behind an objective
 * panel, while Update mirrors stored values onto text and passes clicks on HUD-camera colliders to
 * buttonFunctions. State is shared through PlayerPrefs: "crossclicked" must be 1 before pausing
 * works, and "pausemenu" blocks camera switching while the dialog is open. Pausing sets
 * Time.timeScale to 0, and every exit from the menu sets it back to 1.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour
{
	public GameObject levelobjective,steer,batterylowIndicator;
	

	public Camera HudCamera;
	/// <summary>
	/// Only elements 0 and 1 are toggled, so both must be assigned.
	/// </summary>
	public Camera[] camras;
	public GameObject[] hudobjects;
	public GameObject pausebutton,pausedialog,mainMenuButton,restartButton,resumeButton;
	public AudioClip adio,coinsound,lowbatterysound;
	public GameObject settingzz;
	public TextMesh score,distance,speedometer;

	private RaycastHit hit;
	private Ray myRay;
	private int flag;

	void Start ()
	{
		AdmobAd.Instance().DestroyBannerAd();	

		GoogleAnalytics.instance.LogScreen("Playing Game");

		iTween.MoveTo(levelobjective, iTween.Hash("y",102.9116f,"easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1.0f));

		steer.SetActive (false);

		pausebutton.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);

		camras[0].gameObject.SetActive (false);
		camras[1].gameObject.SetActive (false);

		for(int i=0;i<hudobjects.Length;i++)
		{
			hudobjects[i].SetActive(false);
		}

		// Resets the shared flags so a reloaded scene starts unpaused, with the objective panel
		// showing.
		PlayerPrefs.SetInt ("gameshouldover",0);
		pausebutton.SetActive (true);
		pausedialog.SetActive (false);
		settingzz.SetActive (false);

		PlayerPrefs.SetInt("pausemenu",0);
		PlayerPrefs.SetInt("crossclicked",0);

	}
	
	// Update is called once per frame
	void Update ()
	{

		// Values other than 0 and 1 leave the volume unchanged.
		if(PlayerPrefs.GetInt("volume")==0)
		{
			GetComponent<AudioSource>().volume=0;
		}
		else if(PlayerPrefs.GetInt("volume")==1)
		{
			GetComponent<AudioSource>().volume=1;
		}



		// screendisplay
		score.text=" " + PlayerPrefs.GetInt("mytime").ToString() + " sec";
		distance.text=" " + PlayerPrefs.GetFloat("distance").ToString();
		speedometer.text=PlayerPrefs.GetInt("carspeed").ToString();

		//-------------------------------------------------

		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);

		
		// Update keeps running at timeScale 0, so the pause dialog's buttons still receive clicks
		// here.
		if(Physics.Raycast(myRay ,out hit))
		{			
			// Acts on release, and only if the pointer is over a collider in that same frame.
			if(Input.GetMouseButtonUp(0))
			{
				buttonFunctions(hit);
			}
		}
	}

	void buttonFunctions(RaycastHit mhit)
	{
		if(PlayerPrefs.GetInt ("pausemenu") == 0)
		{
			// Matched by tag, while the pause and menu buttons below are matched by object name.
			if(mhit.collider.tag== "cam")
			{	
				GetComponent<AudioSource>().PlayOneShot(adio);

				Debug.Log("camera touched");

				// Cycles 0, 1, 2, then back to 0; any other stored value stays unchanged.
				if(PlayerPrefs.GetInt("cam")==0)
				{
					PlayerPrefs.SetInt("cam",1);
				}
				else if(PlayerPrefs.GetInt("cam")==1)
				{
					PlayerPrefs.SetInt("cam",2);
				}
				else if(PlayerPrefs.GetInt("cam")==2)
				{
					PlayerPrefs.SetInt("cam",0);
				}
			}
		}

		if(mhit.collider.tag== "cross")
		{
			// Sends the objective panel from 102.9116 back up to 132.9116 with zero duration.
			iTween.MoveTo(levelobjective, iTween.Hash("y",132.9116f,"easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.0f));

			pausebutton.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

			camras[0].gameObject.SetActive (true);
			camras[1].gameObject.SetActive (true);

			for(int i=0;i<hudobjects.Length;i++)
			{
				hudobjects[i].SetActive(true);
			}

			PlayerPrefs.SetInt("crossclicked",1);

			steer.SetActive (true);
		}


		// Ignored until the objective has been dismissed, because only the cross sets
		// crossclicked.
		if(PlayerPrefs.GetInt ("crossclicked")==1 && mhit.collider.name == "pause")
		{

		 	PlayerPrefs.SetInt ("pausemenu",1);

			mhit.collider.gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			
			camras[0].gameObject.SetActive (false);
			camras[1].gameObject.SetActive (false);
			
			for(int i=0;i<hudobjects.Length;i++)
			{
				hudobjects[i].SetActive(false);
			}
			
			pausedialog.SetActive(true);
			
			GetComponent<AudioSource>().PlayOneShot(adio);
			// Freezes scaled time; menu-01, restart-01 and resume-01 each restore it to 1.
			Time.timeScale=0;
		}
		

		//pausemenu

		if(mhit.collider.name == "menu-01")
		{
			//back to home
			PlayerPrefs.SetInt ("pausemenu",0);

			GetComponent<AudioSource>().PlayOneShot(adio);
			// Reset before loading because timeScale carries over into the next scene.
			Time.timeScale=1;

			Application.LoadLevel("Main Menu");
		}

		if(mhit.collider.name == "restart-01")
		{
			PlayerPrefs.SetInt ("pausemenu",0);
			// Copies the current truck choice into Vehicle before reloading this same scene.
			PlayerPrefs.SetInt("Vehicle",PlayerPrefs.GetInt("currentTruck"));
			PlayerPrefs.SetInt ("scenee",0);

			GetComponent<AudioSource>().PlayOneShot(adio);
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
		}

		if(mhit.collider.name == "resume-01")
		{
			PlayerPrefs.SetInt ("pausemenu",0);
			pausebutton.transform.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
							

			GetComponent<AudioSource>().PlayOneShot(adio);

			// Undoes the pause step by step: HUD, time, cameras, then the dialog.
			for(int i=0;i<hudobjects.Length;i++)
			{
				hudobjects[i].SetActive(true);
			}

			Time.timeScale=1;

			camras[0].gameObject.SetActive (true);
			camras[1].gameObject.SetActive (true);

			pausedialog.SetActive(false);
		}

	}

	
}
