using UnityEngine;


/// <summary>
/// The endless score mode. Traps call it when they reach the spawn line; every trap spawned is a
/// point.
/// </summary>
public class LevelOpenScoreManegar : MonoBehaviour {

    public GameObject[] Traps;
    public GameObject BackGround;
    int Score;

    public void instTrap() {
        // The trap's own TrapMove.Start places it.
        Instantiate(Traps[Random.Range(0, Traps.Length)], transform.position, transform.rotation);
        Score = Score + 1;

        // "High Score" is kept 23 above the score, as Splash and the main menu read it.
        if (Score + 23 > PlayerPrefs.GetFloat("High Score"))
        {
            PlayerPrefs.SetFloat("High Score", Score + 23);
        }
    }

    public void instBackGround() {
        Instantiate(BackGround, transform.position, transform.rotation);
    }
}
