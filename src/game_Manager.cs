/*
 * Runs one gameplay scene's state: pause and resume, level complete, level failed, scene
 * navigation and a cycling camera. Pause, complete and fail hide mainCanvas, freeze time and show
 * their panel with a banner ad; Resume, Reload and LevelSelection's Start set the time scale back
 * to 1. LevelComplete records progress in the next level's PlayerPrefs key, which the level-select
 * screen reads to unlock buttons. Timer, OnHitGround and destinationPoint call LevelFailed or
 * LevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_Manager : MonoBehaviour
{

    public GameObject mainCanvas;
    public GameObject pauseDialog;
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;

    /// <summary>
    /// While true, LevelFailed does nothing; Timer clears it before calling LevelFailed when time
    /// runs out.
    /// </summary>
    public bool completedButWaiting;

    public Transform mainPosition;
    public Transform innerCam;
    public Transform leftCam;
    public Transform rightCam;
    public GameObject mainCam;


    private int levelReward;

    private int objectsDropped;
    private bool isLevelComplete, isLevelFailed, ispause,islevelDiscription, levelFailedAd;
    /// <summary>
    /// Static; each scene's manager assigns itself in Start, replacing the previous one.
    /// </summary>
    public static game_Manager instance;
    int camCount;
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.HideAdmobInterstitial();
    }

    // Use this for initialization
    void Start()
    {

           instance = this;
        isLevelComplete = false;
        isLevelFailed = false;
        ispause = false;
        levelFailedAd = false;
        completedButWaiting = false;
        camCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // Escape toggles the pause dialog but cannot open it after the level is completed or
        // failed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ispause == true)
            {
                Resume();
            }
            else if (ispause == false && !isLevelComplete && !isLevelFailed)
            {
                Pause();
            }
        }
    }


    public void Pause()
    {
        AdsManager.Instance.showBanner();
        AdsManager.Instance.PauseAD();
        mainCanvas.SetActive(false);
        // Pausing takes effect only from normal speed. If time is already frozen, the canvas is
        // hidden and the banner shown, but no dialog opens and ispause stays false.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            pauseDialog.SetActive(true);
            ispause = true;
        }
    }
    
    public void Resume()
    {

        AdsManager.Instance.hideBanner();
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
        ispause = false;
        mainCanvas.SetActive(true);

    }

    public void LevelComplete()
    {
        // The flag only blocks pausing by Escape; the rest of the method runs on every call.
        if (!isLevelComplete)
        {
            isLevelComplete = true;

        }

        mainCanvas.SetActive(false);

        Time.timeScale = 0;

        levelCompletePanel.SetActive(true);



        // Unlocks the next level by scene name, e.g. finishing "level4" sets "level5" to 1;
        // "level10" has no successor, so no key is written for it.
        if (Application.loadedLevelName == "level1")
        {
            PlayerPrefs.SetInt("level2", 1);

        }
        else if (Application.loadedLevelName == "level2")
        {
            PlayerPrefs.SetInt("level3", 1);

        }
        else if (Application.loadedLevelName == "level3")
        {
            PlayerPrefs.SetInt("level4", 1);

        }
        else if (Application.loadedLevelName == "level4")
        {
            PlayerPrefs.SetInt("level5", 1);

        }
        else if (Application.loadedLevelName == "level5")
        {
            PlayerPrefs.SetInt("level6", 1);

        }
        else if (Application.loadedLevelName == "level6")
        {
            PlayerPrefs.SetInt("level7", 1);

        }
        else if (Application.loadedLevelName == "level7")
        {
            PlayerPrefs.SetInt("level8", 1);

        }
        else if (Application.loadedLevelName == "level8")
        {
            PlayerPrefs.SetInt("level9", 1);

        }
        else if (Application.loadedLevelName == "level9")
        {
            PlayerPrefs.SetInt("level10", 1);

        }
        AdsManager.Instance.showBanner();
        AdsManager.Instance.LevelCompleteAD();

    }

    public void LevelFailed()
    {
        // Acts once per scene: the flag blocks repeats such as Timer's per-frame calls at zero,
        // and completedButWaiting can suppress the failure entirely.
        if (isLevelFailed == false && !completedButWaiting)
        {
            if (PlayerPrefs.GetString("VibrationStatus") == "ON")
            {
                Handheld.Vibrate();
            }
            isLevelFailed = true;

            print("levelFailed");

            mainCanvas.SetActive(false);
            levelFailedPanel.SetActive(true);

            Time.timeScale = 0;
            AdsManager.Instance.showBanner();
            AdsManager.Instance.LevelFailAd();
        }
    }


    public void Home()
    {
        Application.LoadLevel("MainMenu");
    }

    public void Reload()
    {
         AdsManager.Instance.hideBanner();
         Application.LoadLevel(Application.loadedLevel);
        // Time.timeScale is global and outlives the scene load; the complete or fail screen left
        // it at 0, so it is reset here.
        Time.timeScale = 1;
    }
    
    public void PlayNextLevel()
    {

        // Returns to level select rather than to the next scene, where LevelSelection preselects
        // the highest unlocked level.
        Application.LoadLevel("LevelSelection");
        AdsManager.Instance.hideBanner();
    }

    /// <summary>
    /// Each call moves the main camera to the next of four poses: inner, right, left, then back to
    /// mainPosition. camCount holds the next step, so four calls return to the start.
    /// </summary>
    public void changeCam()
    {

        if (camCount==0)
        {
            mainCam.transform.position = innerCam.transform.position;
            mainCam.transform.rotation = innerCam.transform.rotation;
            camCount += 1;
        }
        else if (camCount==1)
        {
            mainCam.transform.position = rightCam.transform.position;
            mainCam.transform.rotation = rightCam.transform.rotation;
            camCount += 1;
        }
        else if (camCount == 2)
        {
            mainCam.transform.position = leftCam.transform.position;
            mainCam.transform.rotation = leftCam.transform.rotation;
            camCount += 1;
        }
        else if (camCount == 3)
        {
            mainCam.transform.position = mainPosition.transform.position;
            mainCam.transform.rotation = mainPosition.transform.rotation;
            camCount = 0;
        }

    }


}
