using UnityEngine;

public class AnimationSpeed : MonoBehaviour
{
    private Animator MyAnimator;
    private LevelManegar TheLevelManager;
    /// <summary>
    /// Read once in Start, before Update overwrites it; speed set elsewhere is replaced each frame.
    /// </summary>
    private float RealAnimSpeed;

    //this is how fast the animation plays
    public float XSpeed = 1f;

    // Start is called before the first frame update
    private void Start()
    {
        //find the level manager script in the scene
        TheLevelManager = FindObjectOfType<LevelManegar>();

        //find your own animator
        MyAnimator = GetComponent<Animator>();

        //remember the original speed of the animator
        RealAnimSpeed = MyAnimator.speed;
    }

    private void Update()
    {
        // Example: original 1, game speed 2, XSpeed 1.5 gives 1*2*1.5*0.8 = 2.4.
        if (TheLevelManager.GameSpeed != 0.0f)
        {
            //set the animator speed = original speed * game speed * XSpeed * 80% each frame
            MyAnimator.speed = (RealAnimSpeed * TheLevelManager.GameSpeed) * XSpeed * .8f;
        }
        else
        {
            //if the game is at pause mode, stop the animation
            MyAnimator.speed = 0.0f;
        }
    }
}
