using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the keys left for the score mode. 22 of the stored keys are never playable: the menu
/// needs more than 22 to enter.
/// </summary>
public class Kays : MonoBehaviour {

    public Text KaysText;

    void Start () {
        CheckText();
    }

    public void CheckText() {
        KaysText.text = "" + (PlayerPrefs.GetInt("Kays") - 22);
    }
}
