/*
 * Schedules one Android local notification per launch. Start picks one of eight messages at random
 * and passes it to showNotification. That method reaches the Java notification service through the
 * JNI bridge, stops any running service, then schedules the new notification.
 */
using UnityEngine;

public class UNativeLibNotification : MonoBehaviour {

    private readonly int notifyId = 971150;

    /// <summary>
    /// The product is 7,200,000, which is passed as the time argument after widening to long.
    /// </summary>
    private readonly int notifyDelay = 2*60*60*1000;

    private readonly string notifyAppName = "My Baby 3";

    private int randomCount;

    void Start () 
    {
        // The integer Range excludes 9, so this yields 1 to 8 and each value picks exactly one
        // message below.
        randomCount = Random.Range(1, 9);

        if (randomCount == 1)
        {
            // All messages share notifyId and title, so only their text differs.
            showNotification(notifyDelay, notifyId, notifyAppName, "I’m hungry, please give me a milk");
        }

        if (randomCount == 2)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "By By By...");
        }

        if (randomCount == 3)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "Yga Byga Byyyyyyy Byy...");
        }

        if (randomCount == 4)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "I love ping pong.");
        }

        if (randomCount == 5)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "Please change my diaper");
        }

        if (randomCount == 6)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "Gabu, Gabu");
        }

        if (randomCount == 7)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "Mama, Papa ?");
        }

        if (randomCount == 8)
        {
            showNotification(notifyDelay, notifyId, notifyAppName, "I want guests :)");
        }      
    }

    public static int showNotification(long time, int id, string title, string text)
    {
        // only run on Android
        if (Application.platform != RuntimePlatform.Android)
        {
            // On other platforms it returns −1 without touching Java. On Android it returns 0
            // after both calls.
            return -1;
        }

        AndroidJavaClass notification = new AndroidJavaClass("com.angels.lib.notifyservice.UNativeNotification");
        // The service instance comes from a static getInstance call, and both later calls receive
        // the current Unity activity.
        AndroidJavaObject alarm = notification.CallStatic<AndroidJavaObject>("getInstance");
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // Stopping the service before showing the new notification is the order the method uses.
        alarm.Call<int>("stopNotificationService", currentActivity);
        alarm.Call<int>("showNotification", currentActivity, time, id, title, text);
        return 0;
    }
}
