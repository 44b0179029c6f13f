/*
 * Shows a goal banner while the ball's goooooooal flag is set. It slides the object along z from 0
 * to MAX_Z and holds it there, then hides it and clears the flag, which lets the ball move again.
 */
using UnityEngine;

public class AnimationGOOOOAL : MonoBehaviour
{
    #region PRIVATE_MEMBERS
    private float newZ;
    private float helpTimer;
    public GameObject ballObj;
    #endregion

    public readonly float MAX_Z = -5.25f;
    private readonly float speed = 5f;
    public AnimationBall ball;

    // Use this for initialization
	void Start ()
    {
        ballObj = GameObject.Find(PrefsSoccer.BALL);
        ball = ballObj.GetComponent<AnimationBall>();
        GetComponent<Renderer>().enabled = false;
	}

    // Update is called once per frame
	void Update ()
    {
        if (ball.goooooooal == true)
        {
            GetComponent<Renderer>().enabled = true;
            
            // At 5 units per second the banner reaches -5.25 after about 1.05 s. It then holds for
            // 1.5 s more, after which newZ and the timer reset for the next goal.
            newZ -= Time.deltaTime * speed;

            if (newZ < MAX_Z)
            {
                newZ = MAX_Z;
                helpTimer += Time.deltaTime;

                if (helpTimer > 1.5f)
                {
                    ball.goooooooal = false;
                    newZ = 0;
                    helpTimer = 0f;
                    GetComponent<Renderer>().enabled = false;
                }
            }
            transform.position = new Vector3(transform.position.x, transform.position.y, newZ);
            return;
        }
	}
}
