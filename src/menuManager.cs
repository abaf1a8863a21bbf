/*
 * Switches the menu between the main panel, a settings dialog and a quit confirmation. isSetting
 * and isQuit track which one is open, so Escape acts on the right one. It also saves the chosen
 * control type in PlayerPrefs and marks it on screen, and shows ads on start and when quitting is
 * offered.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {
	public GameObject closeDialog;
	public GameObject MainMenu;
	public GameObject settingDialog;
	public bool isQuit;
	public bool isSetting;

	public GameObject TiltSelected;
	public GameObject ButtonSelected;
	// Use this for initialization
	void Awake () {

		// The screen is kept awake, and time scale and global volume are reset to normal when the
		// menu starts.
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		Time.timeScale=1;
		AudioListener.volume = 1;
	}
	
	void Start ()
	{
		isSetting=false;
		isQuit = false;
		// If no control type has been saved, neither marker is activated here. The strings must
		// match those written by UseAccelerometer and UseButtons.
		if(PlayerPrefs.GetString("ControlType") == "Accelerometer")
		{
			TiltSelected.SetActive(true);
		}
		else if(PlayerPrefs.GetString("ControlType") == "buttons")
		{
			ButtonSelected.SetActive(true);
		}
		AdsManager.Instance.showBanner ();
	}
	// Update is called once per frame
	 void Update () 
	{
		// Escape with no dialog open shows the quit dialog. With the quit dialog open it closes
		// it, but only in the scene named MainMenu. With settings open it returns to the menu.
		if(Input.GetKeyDown(KeyCode.Escape) &&!isQuit &&! isSetting)
		{
			Exit();
		}	
		
		else if(Input.GetKeyDown(KeyCode.Escape)&&  Application.loadedLevelName =="MainMenu" &&isQuit )
		{
			No();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) &&isSetting && !isQuit)
		{
			SettingBack();
		}

	}
	public void Play()
	{
		Application.LoadLevel("LevelSelection");
	}
	
	public void Share()
	{
		SocialNetworks.ShareURL("Mountain Bicycle Racing", "https://play.google.com/store/apps/details?id=com.example.bicycle.racing.offroad");
	}
	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}
	public void Setting()
	{
		isSetting=true;
		settingDialog.SetActive(true);
		MainMenu.SetActive(false);
	}
	public void SettingBack()
	{
		isSetting=false;
		settingDialog.SetActive(false);
		MainMenu.SetActive(true);

	}
	public void Exit()
	{
		closeDialog.SetActive(true);
		MainMenu.SetActive(false);
		isQuit =true;
		AdsManager.Instance.showBanner ();
		AdsManager.Instance.QuitAD ();
	}
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		isQuit = false;
		MainMenu.SetActive(true);
		closeDialog.SetActive(false);
	}
	public void UseAccelerometer()
	{
		PlayerPrefs.SetString("ControlType","Accelerometer");
		TiltSelected.SetActive(true);
		ButtonSelected.SetActive(false);
	}
	public void UseButtons()
	{
		PlayerPrefs.SetString("ControlType","buttons");
		TiltSelected.SetActive(false);
		ButtonSelected.SetActive(true);
	}




}
