/*
 * Optionally starts at a random angle, then spins about z each frame at RotatSpeed degrees per
 * second times GameSpeed, reversed when RotarnUndo is set.
 */
using UnityEngine;

public class ToolMover : MonoBehaviour {

    public bool Rotat;
    public float RotatSpeed;
    public bool RotarnUndo;
    public bool randomRotationStart;

    LevelManegar TheLevelManager;

	void Start () {

        TheLevelManager = FindObjectOfType<LevelManegar>();


        if (randomRotationStart == true)
        {
            // Angles up to 7000 wrap every 360 degrees, so any start orientation can result.
            transform.Rotate(0, 0, Random.Range(0f, 7000f));
        }

    }
	
	void Update () {

        if (Rotat == true) {
            if (RotarnUndo == true)
            {
                transform.Rotate(0, 0, -RotatSpeed * Time.deltaTime * TheLevelManager.GameSpeed);

            }
            else {
                transform.Rotate(0, 0, RotatSpeed * Time.deltaTime * TheLevelManager.GameSpeed);

            }
        }
    }
}
