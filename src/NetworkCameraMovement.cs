using UnityEngine;

/// <summary>
/// Follows one baby from a fixed offset, clamped to the world bounds, and forwards taps to 3D
/// buttons.
/// </summary>
public class NetworkCameraMovement : MonoBehaviour {

    public GameObject babyHost;
    public GameObject babyGuest;
    private GameObject baby;
    private Vector3 newCameraPosition;

    //Correction between camera position & baby position.
    private float xCorrection = 3.1f;
    //Always constant.
    private float yConst = 3f;
    private float zCorrection = 0.1f;

    //Min/Max position when we dragging the world.
    private float maxPosX = 3f;
    private float minPosX = -4.5f;
    private float maxPosZ = 2.4f;
    private float minPosZ = -1.5f;

    private void Start()
    {
        //Guest camera follows the guest baby and is disabled on the server.
        if (name.Equals(MainPrefs.GAMEOBJECT_BABY_GUEST_CAMERA))
        {
            baby = babyGuest;
            if (Network.isServer)
            {
                // Only one camera stays active per device, the one for that player's baby.
                gameObject.SetActive(false);
            }
        }

        //Host camera follows the host baby and is disabled on the client.
        if (name.Equals(MainPrefs.GAMEOBJECT_BABY_HOST_CAMERA))
        {
            baby = babyHost;
            if (Network.isClient)
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void Update()
    {
        Movement();

        //If we want to touch the world..
        if (Input.GetButtonDown(MainPrefs.BUTTON_TOUCH_SCREEN_CLICK))
        {
            TouchScreenClick();
        }
    }

    private void Movement()
    {
        //Look at the baby position & compute new position with correction.
        transform.LookAt(baby.transform.position);
        newCameraPosition.x = baby.transform.position.x - xCorrection;
        newCameraPosition.y = yConst;
        newCameraPosition.z = baby.transform.position.z + zCorrection;

        //Check if camera does not exceed world sizes.
        CheckForMaxPosition();

        //Update current position.
        transform.position = newCameraPosition;
    }

    private void CheckForMaxPosition ()
    {
        if (newCameraPosition.x > maxPosX)
        {
            newCameraPosition.x = maxPosX;
        }

        if (newCameraPosition.x < minPosX)
        {
            newCameraPosition.x = minPosX;
        }

        if (newCameraPosition.z > maxPosZ)
        {
            newCameraPosition.z = maxPosZ;
        }

        if (newCameraPosition.z < minPosZ)
        {
            newCameraPosition.z = minPosZ;
        }
    }

    private void TouchScreenClick ()
    {
        Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.GetComponent<NetworkButton>() != null)
            {
                // Resize comes first so the grow animation starts from the minimum scale.
                hit.collider.GetComponent<NetworkButton>().Resize();
                hit.collider.GetComponent<NetworkButton>().isClicked = true;
            }
        }
    }
}
