/*
 * Controls the menu scene. It switches between the panels in main_ and unlocks level buttons from
 * the stored lvls progress. Before the level scene loads, it keeps the chosen level and its time
 * in the static fields lvl and currentTime, which gamecontroller reads once that scene starts. The
 * PlayerPrefs keys levelsmenu and levelsmenu1 let another scene ask for panel 1 or panel 3 to open
 * at start, and each key is reset to 0 once used.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
	public GameObject[] main_;
	public bool isplay , isback;
	/// <summary>
	/// Static so the value outlives this scene; gamecontroller reads lvl in Start and currentTime
	/// in Awake.
	/// </summary>
	public static int lvl;
	public GameObject loading,levels ,levels2 , help;
	public static float currentTime;
	public AudioSource au;
	public AudioClip btnclick;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1f;
		isplay = false;
		AdsManager.Instance.ShowStartappStandardBannerAtTop ();
		Screen.sleepTimeout =SleepTimeout.NeverSleep;

		if (PlayerPrefs.GetInt ("levelsmenu") == 1) 
		{
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				AdsManager.Instance.ShowStartappStandardBannerAtTop ();
			}
			main_[0].SetActive (false);
			main_[1].SetActive (true);
			main_[2].SetActive (false);
			main_[3].SetActive (false);
			PlayerPrefs.SetInt ("levelsmenu" , 0);
		} 
		if (PlayerPrefs.GetInt ("levelsmenu1") == 1) 
		{
			main_[0].SetActive (false);
			main_[1].SetActive (false);
			main_[2].SetActive (false);
			main_[3].SetActive (true);
			PlayerPrefs.SetInt ("levelsmenu1" , 0);
		}
		// Unlocks child buttons 0 through lvls inclusive, so lvls 0 enables one button and lvls 5
		// enables six; levels needs more children than lvls.
		for (int i = 0; i <=PlayerPrefs.GetInt ("lvls") ; i++) 
		{
			levels.transform.GetChild (i).GetComponent<Button> ().interactable = true;
			levels.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				AdsManager.Instance.InitStartApp ();
			}
			main_[2].SetActive(true);
		}
	}

	public void play()
	{
		// Shows panel 1 and hides every other panel; the click sound plays only when panel 1 was
		// hidden.
		for (int i = 0; i < main_.Length; i++) 
		{
			if (i == 1) 
			{
				if (!main_ [i].activeSelf) 
				{
					au.PlayOneShot (btnclick , 0.5f);
					main_ [i].SetActive (true);
				}
			} 

		else 
			{
				main_ [i].SetActive (false);
			}
		}
		isplay = false;
	}

	public  void back()
	{
		
		for (int i = 0; i < main_.Length; i++) 
		{
			if (i == 0) 
			{
				if (!main_ [i].activeSelf) 
				{
					au.PlayOneShot (btnclick , 0.5f);
					main_ [i].SetActive (true);
				}
			} 

	else 
			{
				main_ [i].SetActive (false);
			}
		}
		isback = false;
	}

	public void lvlSelection(int i)
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.InitStartApp ();
		}
		au.PlayOneShot (btnclick , 0.5f);
		loading.SetActive (true);
		Application.LoadLevel (2);
		// lvl is 1-based, since gamecontroller activates levels[lvl - 1].
		lvl = i;
	}

	public void quitpanel()
	{
		main_[2].SetActive(true);
	}

	public void yes()
	{
		au.PlayOneShot (btnclick , 0.5f);
		Application.Quit ();
	}

	public void No()
	{
		au.PlayOneShot (btnclick , 0.5f);
		main_[2].SetActive(false);
	}

	public void rate()
	{
		au.PlayOneShot (btnclick , 0.5f);

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.calrarex.Factory.Cargo.Crane.Simulation&hl=en");
	}

	public void moreGames()
	{
		au.PlayOneShot (btnclick , 0.5f);

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=GP%20Games%20Studio&hl=en");
	}
	public void levelTime(float time)
	{
		currentTime = time;
	}

	public void next_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		// Panels 1 and 3 form two pages that next_ and previous_ swap.
		main_ [3].SetActive (true);
		main_ [1].SetActive (false);
	}

	public void previous_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		main_ [1].SetActive (true);
		main_ [3].SetActive (false);
	}

	public void help_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		help.SetActive (true);
	}

	public void NOhelp_()
	{
		au.PlayOneShot (btnclick , 0.5f);
		help.SetActive (false);
	}
}
