/*
 * Fails the level when the Player-tagged object touches this object. A trigger entry fails it at
 * once and a physical collision one second later, both through the game_Manager found by tag.
 */
using UnityEngine;

public class OnHitGround : MonoBehaviour
{
    public GameObject Manager;
    void Start()
    {
        Manager = GameObject.FindGameObjectWithTag("GamePlayManger");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Player"))
        {
            Debug.Log("Level Failed");
            levelFailed();
          
        }
     
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == ("Player"))
        {
            Invoke("levelFailed",1f);

        }
    }

    public void levelFailed()
    {
        Manager.GetComponent<game_Manager>().LevelFailed();
    }

}
