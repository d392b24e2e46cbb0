using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// One in every playable scene. Holds the speeds that the player, traps and animations read, and
/// ends or restarts the run.
/// </summary>
public class LevelManegar : MonoBehaviour {

    public float GameSpeed = 1;
    public float TrapSpeed;
    public string LevelName;
    public string NextLevelName;
    public GameObject GameOverPanel;

    void Start () {
        // The 0.7 a finished slower-replay ad stores lasts for the one play it buys. Multiplied,
        // because the tutorial may already have paused the game.
        GameSpeed = GameSpeed * PlayerPrefs.GetFloat("X Game Speed");
        PlayerPrefs.SetFloat("X Game Speed", 1);
    }

    public void GameOver() {
        GameSpeed = 0;
        PlayerPrefs.SetFloat("Times Of Daing On One Level", PlayerPrefs.GetFloat("Times Of Daing On One Level") + 1);
        GameOverPanel.SetActive(true);
    }

    public void vaiprationTheMob() {
        if (PlayerPrefs.GetFloat("Vaipration") == 1)
        {
            Handheld.Vibrate();
        }
    }

    public void ReplayButt() {
        SceneManager.LoadScene(LevelName);
    }
}
