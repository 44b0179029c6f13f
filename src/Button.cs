/*
 * Forwards mouse press and release on this object to the target object as named messages; with no
 * target or an empty message name, nothing is sent.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
    public GameObject target;
    public string downMessage = "OnClickDown";
    public string upMessage = "OnClickUp";
    
    private void OnMouseDown()
    {
        if (target && downMessage.Length > 0) target.SendMessage(downMessage, SendMessageOptions.DontRequireReceiver);
    }

    private void OnMouseUp()
    {
        if (target && upMessage.Length > 0) target.SendMessage(upMessage, SendMessageOptions.DontRequireReceiver);
    }
}
