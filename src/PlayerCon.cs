/*
 * Drives the player dot. It follows a target object placed by the first touch, at a rate scaled by
 * the level manager's GameSpeed. It also spawns trail effects at a speed-scaled interval and
 * switches a second trail's animation from a repeating height check. Touching a trap or the win
 * panel ends the run through gameOver, which saves the best score, tells the level manager and
 * destroys the player.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


public class PlayerCon : MonoBehaviour{

    GameObject Trail2Prefepe;
    GameObject Trail2;
    public GameObject Efficte;
    GameObject PlayerTargetPrefape;
    GameObject PlayerTargetLevel;

    // For The Touch Pos 
    Vector3 fingerPos;
    Vector3 realWorldPos;
    float Speed = 17;
    float instEffictePoint;
    public float PlayerPosCon;// This number for move player 1 or 0
    LevelManegar thelevelManegar;
    LevelsSelectionManager LevelsSManager;
    public Animator GameSpeedLessAnim;


    void Start()
    {
        GetComponent<SpriteRenderer>().color = Color.black;
        // Control setting 1 offsets the target one world unit above the touch point; otherwise the
        // offset keeps its default.
        if (PlayerPrefs.GetFloat("Control") == 1) { PlayerPosCon = 1; }
        LevelsSManager = FindObjectOfType<LevelsSelectionManager>();
        // Instaite The Player Target
        PlayerTargetPrefape = (GameObject)Resources.Load("Player Target");
        Trail2Prefepe = (GameObject)Resources.Load("Trail 2");

        Instantiate(PlayerTargetPrefape, transform.position, transform.rotation);
        //Finde Player Level
        Instantiate(Trail2Prefepe, new Vector3(0, 3.7f, 0), transform.rotation);
        // Both objects are found by the "(Clone)" suffix Unity gives instantiated copies; if
        // several exist, Find may return any one of them.
        Trail2 = GameObject.Find("Trail 2(Clone)");
        PlayerTargetLevel = GameObject.Find("Player Target(Clone)");
        thelevelManegar = FindObjectOfType<LevelManegar>();

        StartCoroutine(Checktrail2());
    }

    void Update()
    {
        //Inst Effict
        if (instEffictePoint <= 0 && thelevelManegar.GameSpeed != 0)
        {

            // The spawn interval is 0.08 seconds divided by GameSpeed, so 0.7 gives about 0.114 s;
            // when GameSpeed is 0 nothing spawns and no division by zero happens.
            Instantiate(Efficte, transform.position, transform.rotation);
            instEffictePoint = 0.08f / thelevelManegar.GameSpeed;
        }
        else
        {

            instEffictePoint = instEffictePoint - Time.deltaTime;

        }


        // With no finger down the target stays where the finger was lifted.
        if (Input.touchCount > 0)
        {
            fingerPos = Input.GetTouch(0).position;
            // z = 1 tells ScreenToWorldPoint to place the point one unit in front of the camera.
            fingerPos.z = 1;
            realWorldPos = Camera.main.ScreenToWorldPoint(fingerPos);
            realWorldPos.y += PlayerPosCon;
            PlayerTargetLevel.transform.position = realWorldPos;
        }
 
        // The step scales with GameSpeed, so GameSpeed 0 freezes the player in place; at 1 it
        // moves up to 17 units per second.
        transform.position = Vector3.MoveTowards(transform.position, PlayerTargetLevel.transform.position, Speed * Time.deltaTime * thelevelManegar.GameSpeed);


    }


    //Check the trail id 
    IEnumerator Checktrail2() {

        // Re-checks every 0.9 seconds by starting a fresh copy of itself at the end; the loop
        // stops only when this object is destroyed.
        yield return new WaitForSeconds(0.9f);
        if (transform.position.y > 2.4)
        {
            Trail2.GetComponent<Animator>().SetBool("Trail 2", true);
        }
        else {

            Trail2.GetComponent<Animator>().SetBool("Trail 2", false);

        }

        StartCoroutine(Checktrail2());
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Trap") {


            // Destroy in gameOver takes effect at the end of the frame, so the vibration call and
            // the ad check below still run.
            gameOver();
            thelevelManegar.vaiprationTheMob();

            // The most game over because the trap

            // Show Ad after 3 times
            if (thelevelManegar.LevelName != "Level" && Advertisement.IsReady() && PlayerPrefs.GetFloat("Times Of Daing On One Level") >= 3) {

                // The slow-down offer opens only outside the "Level" scene, when an ad is ready
                // and the player has at least three deaths on this level.
                GameSpeedLessAnim.SetBool("Game Speed Less Anim", true);
            }

        }


        if (other.tag == "WinPanel")
        {
            // Win is reported with the current and next level names before gameOver destroys the
            // player.
            FindObjectOfType<LevelsSelectionManager>().Win(thelevelManegar.LevelName, thelevelManegar.NextLevelName);
            gameOver();
        }

    }





    public void gameOver() {

            // Saves the per-level best only when a LevelsSelectionManager exists and its NespaShow
            // beats the stored "best"+level value, which defaults to 0.
            if(LevelsSManager != null &&  LevelsSManager.NespaShow > PlayerPrefs.GetInt("best" + thelevelManegar.LevelName))
            {
                PlayerPrefs.SetInt("best" + thelevelManegar.LevelName, LevelsSManager.NespaShow);
            }


        Trail2.GetComponent<Animator>().SetBool("Trail 2", false);
        thelevelManegar.GameOver();
        Destroy(gameObject);
    }


}
