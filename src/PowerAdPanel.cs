/*
 * Handles the ad offer panels. Buttons close them or request a rewarded video, and the result
 * callbacks grant rewards only when the video finished. One callback restores keys for the open
 * level; the other slows the game, adds a key and replays the level. Skips and failures only log.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class PowerAdPanel : MonoBehaviour {

    public Animator PowerAdPanelAnimator;

    // Use this for initialization
    void Start () {
        // Replaces any Animator assigned in the Inspector with this object's own.
        PowerAdPanelAnimator = GetComponent<Animator>();	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void ClosePowerAdPanel() {
        PowerAdPanelAnimator.SetBool("Ad Power Panel",false);
    }

    public void ClosePowerAdPanelLess()
    {
        // Clears the slow-down offer flag on the same Animator that also holds the key offer flag.
        PowerAdPanelAnimator.SetBool("Game Speed Less Anim", false);
    }
    public void ShowAdVedio() {
        // When no ad is ready, nothing happens and the panel stays open.
        if(Advertisement.IsReady()){
            Advertisement.Show("rewardedVideo",new ShowOptions() { resultCallback = HandleAdResult});

        }

    } 

    public void ShowAdVedioGameSpeedLess()
    {
       

        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResultGameSpeedLess });

        }


    }
    void HandleAdResult(ShowResult result) {

        switch (result) {

            case ShowResult.Finished:
                // Sets keys to 37 rather than adding to them, the same as a first launch, which
                // gives 15 more plays above the menu's limit of 22.
                PlayerPrefs.SetInt("Kays", 37);
                FindObjectOfType<Kays>().CheckText();
                PowerAdPanelAnimator.SetBool("Ad Power Panel", false);
                Debug.Log("Player Get +5 Gems");
                break;

            case ShowResult.Skipped:

                Debug.Log("Player did not get any think");
                break;

            case ShowResult.Failed:
                Debug.Log("Player Failed to launch the ad ? internt?");
                break;


        }

    }


    void HandleAdResultGameSpeedLess(ShowResult result)
    {

        switch (result)
        {

            case ShowResult.Finished:
                // "X Game Speed" becomes 0.7 and keys rise by one before the level restarts
                // through ReplayButt.
                PlayerPrefs.SetFloat("X Game Speed", 0.7f);
                PlayerPrefs.SetInt("Kays", PlayerPrefs.GetInt("Kays")+1);
                PlayerPrefs.SetFloat("TimeOfFreePlay", 1);
                FindObjectOfType<LevelManegar>().ReplayButt();
                
                Debug.Log("Player Get +5 Gems");
                break;

            case ShowResult.Skipped:

                Debug.Log("Player did not get any think");
                break;

            case ShowResult.Failed:
                Debug.Log("Player Failed to launch the ad ? internt?");
                break;


        }

    }



}
