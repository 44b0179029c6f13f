/*
 * Shows a bobbing hint on the first two launches, tracked by a PlayerPrefs counter. It stays
 * hidden for two seconds, then moves its local y between +0.06 and −0.06 for two down-and-up
 * passes. After that it fades out over one second and disables itself.
 */
using UnityEngine;

public class DiaperHint : MonoBehaviour {

    private float newY;

    private readonly float maxY = 0.06f;

    private readonly int maxTimes = 2;

    private readonly float speed = 0.1f;

    private bool goDown;

    /// <summary>
    /// Only y changes, so the hint keeps x 0.01 and z 0.3 in local space.
    /// </summary>
    private Vector3 newPos = new Vector3(0.01f, 0.06f, 0.3f);

    private float activateTimer;

    private readonly float activateTime = 2f;

    private bool isActivated;

    private readonly int movementTimes = 1;

    private int currentMovementTime;

    private float fade = 1f;

    private bool fadeOut;

    void Start () 
    {
        newY = maxY;
        int startTimes = PlayerPrefs.GetInt(MainPrefs.PREFS_DIAPER_HINT); 

        // A missing key reads as 0, so the hint appears on launches 1 and 2 only.
        if (startTimes < maxTimes)
        {
            goDown = true;
            startTimes++;
            PlayerPrefs.SetInt(MainPrefs.PREFS_DIAPER_HINT, startTimes);
            // The renderer is hidden until activateTime passes in Update.
            GetComponent<Renderer>().enabled = false;
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
	
	void Update() 
    {
        if (!isActivated)
        {
            activateTimer += Time.deltaTime;

            if (activateTimer > activateTime)
            {
                activateTimer = activateTime;
                isActivated = true;
                GetComponent<Renderer>().enabled = true;
            }
        }
        else
        {
            if (goDown)
            {
                // At 0.1 per second, each 0.12 travel between the limits takes 1.2 s.
                newY -= Time.deltaTime * speed; 
                if (newY < -maxY)
                {
                    newY = -maxY;
                    goDown = false;
                }
            }
            else
            {
                newY += Time.deltaTime * speed; 
                if (newY > maxY)
                {
                    newY = maxY;
                    // movementTimes is 1. The first return to the top starts one more descent, and
                    // the second return starts the fade.
                    if (currentMovementTime < movementTimes)
                    {
                        goDown = true;
                        currentMovementTime++;
                    }
                    else
                    {
                        fadeOut = true;
                    }
                }
            }

         newPos.y = newY;
         transform.localPosition = newPos;
        }

        if (fadeOut)
        {
            fade -= Time.deltaTime;

            // Fade starts at 1 and drops one unit per second, so the object is disabled about one
            // second after fadeOut begins.
            if (fade < 0)
            {
                gameObject.SetActive(false);
            } 
            
            GetComponent<Renderer>().material.color = new Color(1, 1, 1, fade);

        }
	}
}
