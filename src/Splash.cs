/*
 * Startup scene: applies the saved mute, resets per-session flags, seeds defaults on first launch,
 * then loads the next scene after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

    string NextScane = "Main Menu";

	void Start () {

        // Sound 1 means muted, so every audio source loaded now is disabled.
        if (PlayerPrefs.GetFloat("Sound") == 1)
        {
            AudioSource[] allAudioSourcesLE = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudioSourcesLE.Length; i++)
            {
                allAudioSourcesLE[i].enabled = false;
            }
        }
        PlayerPrefs.SetFloat("firstGame", 0);
            PlayerPrefs.SetFloat("ShowAd", 0);
        PlayerPrefs.SetFloat("Main Menu Anim Speed", 0);

        // PlayerPrefs returns 0 for a missing key, so LE1 at 0 marks a first launch; defaults are
        // seeded once and the tutorial scene replaces the main menu.
        if (PlayerPrefs.GetFloat("LE1") == 0)
        {

            PlayerPrefs.SetFloat("LE1", 1);
            // This 23 matches the 23 the main menu subtracts, so a new player's high score reads
            // 0.
            PlayerPrefs.SetFloat("High Score", 23);
            PlayerPrefs.SetInt("Kays", 37);
            PlayerPrefs.SetFloat("LE Selection Cam", 1100);
            PlayerPrefs.SetFloat("Vaipration", 1);
            PlayerPrefs.SetFloat("Level", 1);
            PlayerPrefs.SetFloat("Trail Scane", 1);
            PlayerPrefs.SetFloat("X Game Speed", 1);


            //For The TIme And the Date
            PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);

            NextScane = "Trail Scane";
        }
        StartCoroutine(OpenLevel());


    }
	
	void Update () {
	
	}

    IEnumerator OpenLevel() {

        // Waits three seconds before loading; Start has already fixed NextScane by then.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(NextScane);

    }

}
