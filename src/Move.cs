/*
 * Moves this object along its local y axis each frame by trap speed, game speed, its own speed
 * factor and frame time.
 */
using UnityEngine;

public class Move : MonoBehaviour {

    public float speed;
    LevelManegar TheLevelManager;

	void Start () {
        TheLevelManager = FindObjectOfType<LevelManegar>();
    }
	
	void Update () {
        transform.Translate(0, TheLevelManager.TrapSpeed * Time.deltaTime * TheLevelManager.GameSpeed * speed, 0);
	}
}
