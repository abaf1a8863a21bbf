/*
 * Completes the level when the Player-tagged object enters this trigger, by calling LevelComplete
 * on the assigned game_Manager. isTriggered marks that entry and is cleared when any collider
 * leaves.
 */
using UnityEngine;

public class destinationPoint : MonoBehaviour {
    public GameObject t;
    public GameObject game_manager;
    public bool isTriggered;
	// Use this for initialization
	void Start () {


        }
	
	// Update is called once per frame
	void Update () {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" )
        {
            isTriggered = true;
            LevelComplete();
        }
    }
    void OnTriggerExit(Collider other)
    {       
        isTriggered = false;      
    }
    void LevelComplete()
    {
        game_manager.GetComponent<game_Manager>().LevelComplete();
    }
}
