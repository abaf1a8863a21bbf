/*
 * Drives the level-select screen. Its ten buttons unlock from the PlayerPrefs keys "level2" to
 * "level10", which game_Manager sets to 1 when the level before is completed. Start preselects a
 * level, resets the time scale and hides the loading panel, and Update keeps unlocking buttons
 * from the same keys every frame. A level handler stores the chosen scene name in LevelName and
 * marks one button as selected. DisplayLoading shows the loading panel, may schedule one
 * interstitial per session, and after three seconds calls PlayBtn to load the scene named by
 * LevelName.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
    /// <summary>
    /// Scene name that PlayBtn loads. Only the LevelNBtn handlers set it, and the stored string
    /// equals the scene name, e.g. Level4Btn stores "level4".
    /// </summary>
    string LevelName;


    /// <summary>
    /// Panel shown while a level loads and just before returning to the main menu; Start hides it.
    /// </summary>
    public GameObject LordingPanel;


    [Header("Level Buttons")]
    public Button Level1;
    public Button Level2;
    public Button Level3;
    public Button Level4;
    public Button Level5;
    public Button Level6;
    public Button Level7;
    public Button Level8;
    public Button Level9;
    public Button Level10;

    [Header("Glow For SelectedLevel")]
    public Sprite selected;
    public Sprite UnSelected;

    /// <summary>
    /// Update hides each of these once the matching level key reads 1; this class never touches l1.
    /// </summary>
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;

    [Header("Bool's")]

    public bool isLording;

    /// <summary>
    /// Static, so it outlives scene loads for the rest of the app session. Once invokeAdMethod sets
    /// it, this class never clears it, so DisplayLoading schedules the interstitial at most once
    /// per session.
    /// </summary>
    public static bool adShowed;

    /// <summary>
    /// Time.timeScale is global and survives scene loads. game_Manager sets it to 0 on level
    /// complete or failure, and its PlayNextLevel returns here without resetting it. Start puts it
    /// back to 1, which the scaled-time Invoke delays in DisplayLoading need in order to fire.
    /// </summary>
    void Start()
    {
        AdsManager.Instance.hideBanner();
        // Preselects a level so LevelName has a value before any button is pressed;
        // LevelUnlockingMethod decides which level that is.
        LevelUnlockingMethod();
        Time.timeScale = 1;
        isLording = false;
        LordingPanel.SetActive(false);
    }

    void Update()
    {
        // Escape returns to the main menu, but not once loading has begun.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isLording == false)
            {
                LordingBack();
            }
        }
        // Polled every frame rather than once, so button states follow PlayerPrefs changes while
        // the screen is open. An absent key reads as 0 and leaves the button as set in the editor;
        // nothing here locks a button again.
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            Level2.GetComponent<Button>().interactable = true;
            l2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            Level3.GetComponent<Button>().interactable = true;
            l3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            Level4.GetComponent<Button>().interactable = true;
            l4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            Level5.GetComponent<Button>().interactable = true;
            l5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            Level6.GetComponent<Button>().interactable = true;
            l6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            Level7.GetComponent<Button>().interactable = true;
            l7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            Level8.GetComponent<Button>().interactable = true;
            l8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            Level9.GetComponent<Button>().interactable = true;
            l9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            Level10.GetComponent<Button>().interactable = true;
            l10.SetActive(false);
        }
    }


    
    
    /// <summary>
    /// Selects a level: stores the scene name, gives this button the selected sprite and resets the
    /// other nine to UnSelected, so exactly one button looks selected whatever was chosen before.
    /// Level2Btn to Level10Btn follow the same pattern with their own index.
    /// </summary>
    public void Level1Btn()
    {
        LevelName = "level1";
        Level1.GetComponent<Image>().sprite = selected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level2Btn()
    {
        LevelName = "level2";
        Level2.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level3Btn()
    {
        LevelName = "level3";
        Level3.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }

    public void Level4Btn()
    {
        LevelName = "level4";
        Level4.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }

    public void Level5Btn()
    {
        LevelName = "level5";
        Level5.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }

    public void Level6Btn()
    {
        LevelName = "level6";
        Level6.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level7Btn()
    {
        LevelName = "level7";
        Level7.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level8Btn()
    {
        LevelName = "level8";
        Level8.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level9Btn()
    {
        LevelName = "level9";
        Level9.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level10.GetComponent<Image>().sprite = UnSelected;
    }
    public void Level10Btn()
    {
        LevelName = "level10";
        Level10.GetComponent<Image>().sprite = selected;
        Level1.GetComponent<Image>().sprite = UnSelected;
        Level2.GetComponent<Image>().sprite = UnSelected;
        Level3.GetComponent<Image>().sprite = UnSelected;
        Level4.GetComponent<Image>().sprite = UnSelected;
        Level5.GetComponent<Image>().sprite = UnSelected;
        Level6.GetComponent<Image>().sprite = UnSelected;
        Level7.GetComponent<Image>().sprite = UnSelected;
        Level8.GetComponent<Image>().sprite = UnSelected;
        Level9.GetComponent<Image>().sprite = UnSelected;
    }


    /// <summary>
    /// Starts the delayed load by showing the loading panel and setting isLording so Escape is
    /// ignored. If adShowed is false, the interstitial is requested after 1 second; PlayBtn runs
    /// after 3 seconds. Both are Invoke calls on scaled time and need Time.timeScale above 0, which
    /// Start ensures.
    /// </summary>
    public void DisplayLoading()
    {
       
        LordingPanel.SetActive(true);
        isLording = true;

        if (adShowed == false)
        {
            Invoke("invokeAdMethod", 1f);
        }

        Invoke("PlayBtn", 3f);
    }

    /// <summary>
    /// Called by the Invoke in DisplayLoading; shows the interstitial through AdsManager and marks
    /// it as shown for the session.
    /// </summary>
    public void invokeAdMethod()
    {
        AdsManager.Instance.ShowInterstitail();

        adShowed = true;

    }

    /// <summary>
    /// Shows the loading panel, then loads the MainMenu scene by name.
    /// </summary>
    public void LordingBack()
    {
        LordingPanel.SetActive(true);
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Picks the first selection by calling the handler of every unlocked level in ascending order.
    /// Each call overwrites the one before, so the highest unlocked level stays selected. Example:
    /// with "level2" and "level3" at 1 and "level4" absent, Level1Btn, Level2Btn and Level3Btn run,
    /// and LevelName ends as "level3".
    /// </summary>
    void LevelUnlockingMethod()
    {
        // Neither this class nor game_Manager writes "level1", so GetInt returns its default 0 and
        // this branch selects level 1 as the fallback.
        if (PlayerPrefs.GetInt("level1") == 0)
        {
            Level1Btn();
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {

            Level2Btn();
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {

            Level3Btn();
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {

            Level4Btn();
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {

            Level5Btn();
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {

            Level6Btn();
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {

            Level7Btn();
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {

            Level8Btn();
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {

            Level9Btn();
        }
        if (PlayerPrefs.GetInt("level10") == 1)
        {

            Level10Btn();
        }
    }

    /// <summary>
    /// Loads the scene whose name matches LevelName; each case maps a name to the scene of the same
    /// name. If LevelName is null or matches no case, no scene is loaded.
    /// </summary>
    public void PlayBtn()
    {

        switch (LevelName)
        {
            case "level1":
                Application.LoadLevel("level1");
                break;

            case "level2":
                Application.LoadLevel("level2");
                break;

            case "level3":
                Application.LoadLevel("level3");
                break;

            case "level4":
                Application.LoadLevel("level4");
                break;

            case "level5":
                Application.LoadLevel("level5");
                break;

            case "level6":
                Application.LoadLevel("level6");
                break;

            case "level7":
                Application.LoadLevel("level7");
                break;

            case "level8":
                Application.LoadLevel("level8");
                break;
            case "level9":
                Application.LoadLevel("level9");
                break;
            case "level10":
                Application.LoadLevel("level10");
                break;
        }
    }
}
