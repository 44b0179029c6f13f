/*
 * Shows a pulsing hint on the first two launches only, using a launch counter kept in PlayerPrefs.
 * Nothing animates until another component sets isActivated. After that the alpha rises and falls
 * twice, and then the object disables itself.
 */
using UnityEngine;

public class CoverletHint : MonoBehaviour {

    private readonly int maxStartTimes = 2;

    public bool isActivated;

    /// <summary>
    /// An alpha peak of 2 means that, at one unit per second, each rise and each fall lasts two
    /// seconds.
    /// </summary>
    private float maxA = 2;

    private float minA;

    private float newA;

    private bool fade;

    private readonly int maxFadeTimes = 1;

    private int fadeTime;

    void Start () 
    {
        // A missing key reads as 0, so the hint shows on launches 1 and 2 and is disabled from the
        // third on.
        int startTimes = PlayerPrefs.GetInt(MainPrefs.PREFS_COVERLET_HINT); 
        if (startTimes < maxStartTimes)
        {
             GetComponent<Renderer>().material.color = new Color(1, 1, 1, newA);
             fade = true;
             startTimes++;
             PlayerPrefs.SetInt(MainPrefs.PREFS_COVERLET_HINT, startTimes);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

	void Update () {
	    if (isActivated)
        {
            if (fade)
            {
                newA += Time.deltaTime;
                if (newA > maxA)
                {
                    newA = maxA;
                    fade =! fade;
                }
            }
            else
            {
                newA -= Time.deltaTime;
                if (newA < minA)
                {
                    newA = minA;
                    // maxFadeTimes is 1. At the first low point fadeTime goes from 0 to 1 and the
                    // alpha climbs again. At the second low point the object is disabled, about 8
                    // s after activation.
                    if (fadeTime < maxFadeTimes)
                    {
                        fadeTime++;
                        fade =! fade;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                }  
            }

            GetComponent<Renderer>().material.color = new Color(1, 1, 1, newA); 
        }
	}
}
