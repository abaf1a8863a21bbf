/*
 * Counts down gameTime seconds from Start, shows whole minutes and seconds, and fails the level
 * through game_Manager when the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    float elapsed,startTime;
    public float gameTime;
    public float RemainingTime;
    public Text mins;
    public Text secs;

    public GameObject gameManager;

    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
    }

    void LateUpdate()
    {
        elapsed = Time.time - startTime;
        RemainingTime = gameTime - elapsed;
        if (RemainingTime < 10)
        {

        }
        if (RemainingTime < 0)
        {
            RemainingTime = 0;
        }
        int minutes = Mathf.FloorToInt(RemainingTime / 60F);
        // Example: 125.7 seconds left gives minutes 2 and seconds floor(125.7 − 120) = 5, shown as
        // "02" and "05".
        int seconds = Mathf.FloorToInt(RemainingTime - minutes * 60);

        int milliSeconds = Mathf.FloorToInt(RemainingTime * 100f);
        milliSeconds -= (seconds * 100);


        mins.text = string.Format("{00:00}", minutes);
        secs.text = string.Format("{00:00}", seconds);

        if (RemainingTime <= 0)
        {
            // Clearing completedButWaiting lets LevelFailed pass its guard; its isLevelFailed flag
            // keeps it acting once, even though this runs every frame at zero.
            gameManager.GetComponent<game_Manager>().completedButWaiting = false;
            gameManager.GetComponent<game_Manager>().LevelFailed();
        }
    }

    
}
