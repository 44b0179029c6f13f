using UnityEngine;

public class Resolution : MonoBehaviour
{
    public int width = 480;
    public int height = 800;

    // Use this for initialization
    void Start()
    {
        // Removes only this component on its first frame, leaving the GameObject in place.
        Destroy(this);
    }

}
