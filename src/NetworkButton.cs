/*
 * Plays a grow-back animation on a tapped 3D button, then runs the action chosen by the object's
 * name. NetworkCameraMovement calls Resize and sets isClicked, and Update then grows the X and Y
 * scale back toward the values captured at start. Once both reach them, it clears isClicked and
 * opens, confirms or cancels the disconnect form.
 */
using UnityEngine;

public class NetworkButton : MonoBehaviour {

    private float mNewX;
    private float mNewY;
    private float mMaxX;
    private float mMaxY;
    private float mMin;
    public float mScaleSpeed = 1f;
    public bool isClicked = false;
    private Main main;

    private void Start()
    {
        InitScene();
    }

    private void InitScene()
    {
        mMaxX = transform.localScale.x;
        mMaxY = transform.localScale.y;
        mNewX = mMaxX;
        mNewY = mMaxY;
        main = GameObject.Find(MainPrefs.GAMEOBJECT_MAIN).GetComponent<Main>();
    }

    private void Update()
    {
        if (isClicked)
        {
            // mMin keeps its default of 0, so growth starts from zero; with a full size of 1 and
            // mScaleSpeed 1, the action fires after about one second.
            mNewX += Time.deltaTime * mScaleSpeed;
            mNewY += Time.deltaTime * mScaleSpeed;

            if (mNewX > mMaxX)
            {
                mNewX = mMaxX;
            }

            if (mNewY > mMaxY)
            {
                mNewY = mMaxY;
            }

            if ((mNewX == mMaxX) && (mNewY == mMaxY))
            {
                isClicked = false;
                ButtonAction();
            }

            transform.localScale = new Vector3(mNewX, mNewY, transform.localScale.z);
        }
    }

    public void Resize ()
    {
        mNewX = mMin;
        mNewY = mMin;
    }

    private void ButtonAction ()
    {
        if (name.Equals(MainPrefs.BUTTON_DISCONNECT))
        {
            main.SetDisconnectFormActivity(true);
        }

        if (name.Equals(MainPrefs.BUTTON_DISCONNECT_OK))
        {
            main.invite.SetPlayersOffline();
        }

        if (name.Equals(MainPrefs.BUTTON_DISCONNECT_CANCEL))
        {
            main.SetDisconnectFormActivity(false);
        }
    }
}
