/*
 * Positions a spawned trap or background on start and reacts to trigger panels: KillPanel destroys
 * it, and InstTrap asks LevelOpenScoreManegar to spawn the next trap, or the next background for
 * objects flagged that way.
 */
using UnityEngine;

public class TrapMove : MonoBehaviour {

    public bool dontinst;
    public bool UndoScaleTrap;
    public bool instBackGrpund;
    public bool DontInstIn0X;
    public float UpTrap;



    // Use this for initialization
    void Start () {

        if (UndoScaleTrap == true)
        {
            // A whole number from 0 to 99; values 0 to 49 mirror x, an even 50 percent chance.
            float doOrUndo = Random.Range(0, 100);
            if (doOrUndo < 50)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }

        if (DontInstIn0X == true)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + UpTrap, transform.position.z);

        }
        else
        {
            // Unless DontInstIn0X is set, x snaps to 0; y always rises by UpTrap.
            transform.position = new Vector3(0, transform.position.y + UpTrap, transform.position.z);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "KillPanel") {
            Destroy(gameObject);
        }

        if (other.tag == "InstTrap")
        {
            // dontinst objects never spawn traps; among them, only those with instBackGrpund spawn
            // a background.
            if (dontinst == false){
                FindObjectOfType<LevelOpenScoreManegar>().instTrap();
            }
            else {

                if (instBackGrpund == true) { 
                FindObjectOfType<LevelOpenScoreManegar>().instBackGround();

            }
        }

    }
}
}
