/*
 * Activates one of three objects at random when the scene starts.
 */
using UnityEngine;

public class RandomOBJ : MonoBehaviour {
    public GameObject ob1;
    public GameObject ob2;
    public GameObject ob3;

    void Start () {

        // Integer arguments give a whole number from 0 to 99; 33 and 66 fall through to the else,
        // so ob3 gets 35 of the 100 values.
        float randNum = Random.Range(0, 100);

        if (randNum < 33)
        {
            ob1.SetActive(true);
        }
        else if (randNum > 33 && randNum < 66)
        {
            ob2.SetActive(true);
        }
        else if (randNum > 66)
        {
            ob3.SetActive(true);

        }else {
            ob3.SetActive(true);
 
        }
    }
	
	void Update () {
	
	}
}
