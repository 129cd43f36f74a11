/*
 * Runs one level scene. It shows the level object chosen by mainmenu.lvl and turns the crane
 * handle while the hold flags set by button events stay on. It also counts down a timer seeded
 * from mainmenu.currentTime and opens the win, fail or pause panel in main_menu. Button handlers
 * and winner only set flags, and Update acts on them each frame. Panels freeze play through
 * Time.timeScale and mute through AudioListener.volume, and resume or rewarded_ restore both.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamecontroller : MonoBehaviour {

	/// <summary>
	/// Each flag is set by its press method and cleared by the matching _no method; Update acts on
	/// it every frame while it stays true.
	/// </summary>
	bool isup , isdown , isleft , isright;
	public GameObject cranehandle;

	public GameObject steeringbtn , arrowsbtn , parkimg , watchvideoBtn;
	public float speed;
	public Transform Target;     //what to rotate around 
	private Quaternion targetRotation;
	private Vector3 targetPoint;
	public float RotationSpeed;
	public GameObject[] craneControl_btns;
	public GameObject[] levels;
	public GameObject[] main_menu;
	public AudioSource au;
	public AudioClip machineSound , btnclick;
	public bool isLevelFail , iswin;
	public static gamecontroller ins;
	public Text crntTime;
	public float LevelTime;
	public bool isreward ;

	private void Awake ()
	{
		// Read in Awake so the time the menu stored before loading this scene seeds the countdown.
		LevelTime = mainmenu.currentTime;
	}

	private void Start ()
	{
		// Time.timeScale is static and win, fail and pause leave it at 0.001, so without this
		// reset a restart would begin almost frozen.
		Time.timeScale = 1;
		isreward = false;
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.HideStartappBannerAtTop ();
		}
		Screen.sleepTimeout =SleepTimeout.NeverSleep;

		ins = this;
		isup = false;
		isdown = false;
		isleft = false;
		isright = false;

		isLevelFail =false;
		iswin = false;

		// mainmenu.lvl is 1-based and must lie between 1 and levels.Length; level 3 activates
		// levels[2].
		levels [mainmenu.lvl - 1].SetActive (true);
		arrowsbtn.GetComponent<Button> ().interactable = false;
		AudioListener.volume = 1;
	}
		
	private void Update ()
	{
	
		if (isdown) 
		{
			if(!au.isPlaying)
			{
				au.PlayOneShot(machineSound , 1);
			}
		
			Transform trans = GameObject.FindGameObjectWithTag ("handle").transform;

			trans.Rotate (0, 0, 10 * Time.deltaTime);

			// Clamps the handle's z angle to 130..165 degrees; a z of 164 plus 10 degrees per
			// second over a 0.2 s frame would reach 166 and is held at 165.
			trans.eulerAngles = new Vector3 (trans.eulerAngles.x, trans.eulerAngles.y, Mathf.Clamp (trans.eulerAngles.z, 130, 165));
		}

		if (isup) 
		{
			Transform trans = GameObject.FindGameObjectWithTag ("handle").transform;
			trans.Rotate (0, 0, -10 * Time.deltaTime);
			trans.eulerAngles = new Vector3 (trans.eulerAngles.x, trans.eulerAngles.y, Mathf.Clamp (trans.eulerAngles.z, 130, 165));
		}

		if (isleft) 
		{
			Debug.LogError ("left");
			Transform trans = GameObject.FindGameObjectWithTag ("handle").transform;
			trans.Rotate (0, 10 * Time.deltaTime, 0);
		}

		if (isright) 
		{
			Debug.LogError ("right");
			Transform trans = GameObject.FindGameObjectWithTag ("handle").transform;
			trans.Rotate (0, -10 * Time.deltaTime, 0);
		}

		if (iswin) 
		{
			// win() clears iswin, so the win panel and level_complete run once each time the flag
			// is set.
			win ();
			level_complete ();
		}

		if(isLevelFail)
		{
			fail ();
		}

		// Example: LevelTime 95.7 gives minutes 1 and seconds 35, shown as 01:35.
		int minutes = Mathf.FloorToInt (LevelTime / 60);
		int seconds = Mathf.FloorToInt (LevelTime - minutes * 60);
		crntTime.text = string.Format ("{00:00}:{01:00}", minutes , seconds);
		// The countdown can end slightly below zero. From then on Update raises isLevelFail every
		// frame, so fail() runs each frame until rewarded_ adds time or the scene changes.
		if (LevelTime > 0) {
			LevelTime -= Time.deltaTime;
		} 

		if (LevelTime <= 0) {
			isLevelFail = true;
		}
	}

	#region down/up
	public void down()
	{
		isdown = true;
	}

	public void down_no()
	{
		isdown = false;
	}

	public void up()
	{
		isup = true;
	}

	public void up_no()
	{
		isup = false;
	}
	#endregion

	#region left/Right
	public void left()
	{
		isleft = true;
	}

	public void left_no()
	{
		isleft = false;
	}

	public void right()
	{
		isright = true;
	}

	public void right_no()
	{
		isright = false;
	}
	#endregion

	#region Steering/Arrows
	public void steering_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		RCC_Settings.instance.useSteeringWheelForSteering =true;
		arrowsbtn.GetComponent<Button> ().interactable = true;
		steeringbtn.GetComponent<Button> ().interactable = false;
	}

	public void arrows_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		RCC_Settings.instance.useSteeringWheelForSteering =false;
		steeringbtn.GetComponent<Button> ().interactable = true;
		arrowsbtn.GetComponent<Button> ().interactable = false;
	}
	#endregion

	#region done/fail
	public void win()
	{
		// Shows panel 0 and hides all others. The ad calls and muting run only while panel 0 was
		// still hidden, so repeated calls do not repeat them.
		for (int i = 0; i < main_menu.Length; i++) 
		{
			if (i == 0) 
			{
				if (!main_menu [i].activeSelf) 
				{
					if (PlayerPrefs.GetInt ("removeads") == 0) {
						AdsManager.Instance.ShowStartappStandardBannerAtTop ();
						AdsManager.Instance.LevelComplete ();
					}
					main_menu [i].SetActive (true);
					AudioListener.volume = 0;
				}
			} 

		else 
			{
				main_menu [i].SetActive (false);
			}
		}
		// Slows the game a thousandfold rather than stopping it, so Update and the timer keep
		// running.
		Time.timeScale = 0.001f;
		iswin = false;
	}

	public void fail()
	{
		for (int i = 0; i < main_menu.Length; i++) 
		{
			if (i == 1) 
			{
				if (!main_menu [i].activeSelf) 
				{
					if (PlayerPrefs.GetInt ("removeads") == 0) {
						AdsManager.Instance.ShowStartappStandardBannerAtTop ();
						AdsManager.Instance.LevelComplete ();
					}
					main_menu [i].SetActive (true);
					AudioListener.volume = 0;
				}
			} 
			else 
			{
				main_menu [i].SetActive (false);
			}
		}
		Time.timeScale = 0.001f;
		isLevelFail = false;
	}
	#endregion

	public void home()
	{
		au.PlayOneShot (btnclick , 0.5f);
		Application.LoadLevel (1);
		AudioListener.volume = 1;
	}

	public void restart()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void next()
	{
		au.PlayOneShot (btnclick , 0.5f);
		// A mainmenu whose Start finds levelsmenu at 1 opens panel 1 first and resets the key to
		// 0.
		PlayerPrefs.SetInt ("levelsmenu" , 1);
		Application.LoadLevel (1);
	}

	#region pause/resume
	public void pause()
	{
		au.PlayOneShot (btnclick , 0.5f);

		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowStartappStandardBannerAtTop ();
			AdsManager.Instance.LevelComplete ();
		}
		Time.timeScale = 0.001f;
		AudioListener.volume = 0;
		main_menu [2].SetActive (true);
	}

	public void resume()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.HideStartappBannerAtTop ();
		}
		AudioListener.volume = 1;
		au.PlayOneShot (btnclick , 0.5f);
		Time.timeScale = 1;
		main_menu [2].SetActive (false);
	}
	#endregion

	public void level_complete()
	{
		// Keeps the highest level finished in lvls and never lowers it: lvls 3 with level 5 stores
		// 5, and lvls 5 with level 2 leaves 5.
		if (mainmenu.lvl >= PlayerPrefs.GetInt ("lvls")) 
		{ 
			PlayerPrefs.SetInt ("lvls" , mainmenu.lvl);
		}
	}

	public void rewardedVideo()
	{
		AdsManager.Instance.Rewardedvideo ();
		isreward = true;
	}

	public void rewardedVideo2()
	{
		AdsManager.Instance.ShowRewardedUnityADS ();
	}

	public void rewarded_()
	{
		isLevelFail = false;
		Time.timeScale = 1f;
		AudioListener.volume = 1;
		main_menu [1].SetActive (false);
		// Adding 35 seconds lifts a timer at or just below zero back above zero, so Update stops
		// raising isLevelFail; for example, -0.02 becomes 34.98.
		LevelTime = LevelTime+35f;
	}
}
