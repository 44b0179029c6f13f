using UnityEngine;

/// <summary>
/// Turns a name label to face the local player's camera.
/// </summary>
public class NetworkBabyName : MonoBehaviour {

    public Transform hostBabyCamera;
    public Transform guestBabyCamera;

    private void Update()
    {
        //Each baby's name text will look on other baby.
        if (Network.isServer)
        {
            transform.LookAt(hostBabyCamera.position);
        }
        else
        {
            transform.LookAt(guestBabyCamera.position);
        }
    }
}
