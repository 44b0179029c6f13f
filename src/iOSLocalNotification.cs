using UnityEngine;
#if UNITY_IOS
using UnityEngine.iOS;
#endif

[AddComponentMenu("iOSLocalNotification")]
public class iOSLocalNotification : MonoBehaviour
{
}
