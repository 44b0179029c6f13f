/*
 * Plays a one-shot hit effect by stepping through textures at 12 per second, and destroys its
 * object after the last one.
 */
using UnityEngine;

public class AnimationBallHit : MonoBehaviour
{
    #region PRIVATE_MEMBERS
    private float frameRate;
    private int currentTexture;
    #endregion

    #region UNITY_PARAMETERS
    public Texture[] textures = new Texture[9];

    #endregion
    
    // Update is called once per frame
    void Update()
    {
        hitAnimation();
    }

    private void hitAnimation()
    {
        // With 9 textures, frameRate reaches 9 after 0.75 s; the index then runs past the array
        // and the object is destroyed before any out-of-range read.
        frameRate += Time.deltaTime * 12f;
        currentTexture = (int)frameRate;
        if (currentTexture > (textures.Length - 1))//End Killing For Speedup
        {
            Destroy(gameObject);
            return;
        }
        GetComponent<Renderer>().material.mainTexture = textures[currentTexture];
    }
}
