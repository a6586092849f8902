// Stand-in for ELAN, the phone's local notifications: a notification that the scene fills and that
// logs what it would schedule.
using System;
using UnityEngine;

[Serializable]
public class ELANNotification
{
    public int delay;
    public int repetition;

    public void send() { Debug.Log("notification: scheduled in " + delay + " s, repeating every " + repetition + " s"); }
}
