using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Opens the story levels, and inside a level shows how much of it is passed. A level's value
/// under its name is 0 locked, 1 open and 2 done.
/// </summary>
public class LevelsSelectionManager : MonoBehaviour {

    public int NespaShow;
    public Text NespaText;
    public float LevelLength;
    float Moved;
    LevelManegar TheLevelManager;

    void Start () {
        TheLevelManager = FindObjectOfType<LevelManegar>();
    }

    void Update () {
        // The selection scene has no level to count.
        if (TheLevelManager == null) { return; }

        // The same step the traps take in Move, so the count stops with the game.
        if (TheLevelManager.GameSpeed != 0)
        {
            Moved = Moved + TheLevelManager.TrapSpeed * TheLevelManager.GameSpeed * Time.deltaTime;
            NespaShow = (int)(Moved / LevelLength * 100);
        }
        NespaText.text = NespaShow + "%";
    }

    public void Win(string LevelName, string NextLevelName) {
        PlayerPrefs.SetFloat(LevelName, 2);
        // A level already done stays done.
        if (PlayerPrefs.GetFloat(NextLevelName) == 0)
        {
            PlayerPrefs.SetFloat(NextLevelName, 1);
        }
        NespaShow = 100;
    }

    public void OpenLevel(string LevelName) {
        if (PlayerPrefs.GetFloat(LevelName) != 0)
        {
            PlayerPrefs.SetFloat("Times Of Daing On One Level", 0);
            SceneManager.LoadScene(LevelName);
        }
        else {
            Debug.Log("This Level Is Locked");
        }
    }
}
