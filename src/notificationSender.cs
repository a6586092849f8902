/*
 * Sends the ELANNotification only while the "timer" preference is still 0. First delay and
 * repetition are turned into strings and parsed back, and the notification is sent if both parse.
 * Then timer is set to 1 and the current time is saved in binary form under "sysString".
 */
using System;
using UnityEngine;
public class notificationSender : MonoBehaviour {
    public ELANNotification notification;
    public Transform GUIObject;
    string delay;
    string rep;

    // Use this for initialization
    void Start()
    {
        delay = notification.delay + string.Empty;
		rep = notification.repetition + string.Empty;
		if (PlayerPrefs.GetInt ("timer") == 0) {
						if (int.TryParse (delay, out notification.delay) && int.TryParse (rep, out notification.repetition)) {
								notification.send ();
						}
						PlayerPrefs.SetInt ("timer", 1);
						PlayerPrefs.SetString ("sysString", DateTime.Now.ToBinary () + string.Empty);
				}
    }
}
