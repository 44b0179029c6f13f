/*
 * Hides its own object three seconds after the last ResetTime call; Connect resets it before
 * showing each hint.
 */
using UnityEngine;

public class NetworkHint : MonoBehaviour {

    private float timer = 0f;
    private float time = 3f;

    private void Update()
    {
        timer += Time.deltaTime;

        if (timer > time)
        {
            ResetTime();
            gameObject.SetActive(false);
        }
    }

    public void ResetTime ()
    {
        timer = 0f;
    }
}
