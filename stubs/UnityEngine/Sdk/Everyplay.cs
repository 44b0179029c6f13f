// Stand-in for the Everyplay video-recording and sharing SDK (not the SDK itself): it records
// nothing, keeps the recording state and metadata, and prints what the sharing dialog would share.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay
{
    public delegate void ReadyForRecordingDelegate(bool enabled);
    public delegate void RecordingStartedDelegate();
    public delegate void RecordingStoppedDelegate();

    static readonly List<KeyValuePair<string, object>> metadata = new List<KeyValuePair<string, object>>();
    static bool recording;

    /// <summary>The recorder is always ready: a handler hears so as it subscribes.</summary>
    public static event ReadyForRecordingDelegate ReadyForRecording { add { value(true); } remove { } }
    public static event RecordingStartedDelegate RecordingStarted;
    public static event RecordingStoppedDelegate RecordingStopped;

    internal static void Reset()
    {
        recording = false;
        metadata.Clear();
        RecordingStarted = null;
        RecordingStopped = null;
    }

    public static bool IsRecording() { return recording; }

    public static void StartRecording()
    {
        if (recording) return;
        recording = true;
        Raise(RecordingStarted);
    }

    public static void StopRecording()
    {
        if (!recording) return;
        recording = false;
        Raise(RecordingStopped);
    }

    public static void SetMetadata(string key, object value)
    {
        metadata.RemoveAll(p => p.Key == key);
        metadata.Add(new KeyValuePair<string, object>(key, value));
    }

    public static void ShowSharingModal()
    {
        Host.Print("share: " + string.Join(" ", metadata.Select(p => p.Key + "=" + p.Value)));
    }

    // Handlers of scripts whose scene is gone are skipped.
    static void Raise(Delegate handlers)
    {
        if (handlers == null) return;
        foreach (Delegate d in handlers.GetInvocationList())
        {
            if (!(d.Target is UnityEngine.Object o) || o) d.DynamicInvoke();
        }
    }
}
