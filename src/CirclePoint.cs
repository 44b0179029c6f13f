/*
 * Plays a brief grow-and-vanish marker at a ground position. ShowPoint moves it to the given x and
 * z and restarts its scale from zero, and Update grows it until it passes the limit.
 */
using UnityEngine;

public class CirclePoint : MonoBehaviour {

    private readonly float maxScale = 0.25f;

    private readonly float showSpeed = 0.7f;

    private float newScale;

    private readonly float yConst = -0.42f;

    private bool showPoint;

	void Start () {
        // newScale is still zero here, so the marker starts invisible until ShowPoint is called.
        Resize();
	}

    void Update()
    {
        if (showPoint)
        {
            newScale += Time.deltaTime * showSpeed;

            // At 0.7 per second the scale passes 0.25 after about 0.36 s. It then snaps back to
            // zero, so the marker disappears rather than holding its full size.
            if (newScale > maxScale)
            {
                newScale = 0;
                showPoint = false;
            }

            Resize();
        }
    }

    private void Resize()
    {
        transform.localScale = new Vector3(newScale, newScale, transform.localScale.z);
    }

    public void ShowPoint(float newX, float newZ)
    {
         newScale = 0;
         showPoint = true;
         // The height is fixed, so only the x and z given by the caller place the marker.
         transform.position = new Vector3(newX, yConst, newZ);
    }
}
