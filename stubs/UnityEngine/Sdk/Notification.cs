// Stand-ins for the Java side of Android (not Android): the notification plug-in, registered as
// com.angels.lib.notifyservice.UNativeNotification, and com.unity3d.player.UnityPlayer with its
// current activity. The plug-in keeps one pending notification per id and prints each one.
using System.Collections.Generic;
using UnityEngine;

public class UNativeNotification
{
    static readonly UNativeNotification instance = new UNativeNotification();
    internal readonly Dictionary<int, string> pending = new Dictionary<int, string>();

    public static UNativeNotification getInstance() { return instance; }

    public int stopNotificationService(object activity)
    {
        pending.Clear();
        return 0;
    }

    public int showNotification(object activity, long time, int id, string title, string text)
    {
        pending[id] = title + ": " + text;
        Host.Print("notification in " + time + " ms, id " + id + ": " + pending[id]);
        return 0;
    }
}

public class UnityPlayer
{
    public static object currentActivity = new object();
}
