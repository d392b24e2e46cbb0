/*
 * Tutorial scene control: the level stays frozen until the player picks a control mode, which is
 * saved, applied to the live player, and starts play at GameSpeed 0.7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class TrailScaneManager : MonoBehaviour {

    LevelManegar theLevelManager;
    public GameObject StartButt;
    public GameObject ConButtons;



    // Use this for initialization
    void Start () {
        theLevelManager = FindObjectOfType<LevelManegar>();
        // GameSpeed 0 stops player movement and effect spawning until startTRail runs.
        theLevelManager.GameSpeed = 0;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void SkipTrailButt() {
        SceneManager.LoadScene("Main Menu");
    }

    public void Con1()
    {
        PlayerPrefs.SetFloat("Control", 0);
        // Also set on the live player, because PlayerCon reads the saved setting only in its
        // Start.
        FindObjectOfType<PlayerCon>().PlayerPosCon = 0;
        startTRail();

    }
    public void Con2()
    {
        PlayerPrefs.SetFloat("Control", 1);
        FindObjectOfType<PlayerCon>().PlayerPosCon = 1;
        startTRail();
    }



    public void startTRail() {
        Destroy(StartButt);
        Destroy(ConButtons);
        theLevelManager.GameSpeed = 0.7f;
    }
    public void RetrayButton()
    {
        SceneManager.LoadScene("Trail Scane");
    }


}
