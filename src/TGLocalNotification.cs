/*
 * Schedules a weekly reminder on Android by calling static methods of a Java notification manager
 * through AndroidJavaClass. At start, it cancels and reschedules the fixed-id notification only
 * when the stored flag equals 3; otherwise it stores 1.
 */
using UnityEngine;

public class TGLocalNotification : MonoBehaviour
{
	string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
	string unityClass = "com.unity3d.player.UnityPlayerNativeActivity";
    static int WEEKLY_NOTIFICATION = 4657;

    // Use this for initialization
    void Start ()
	{
        if (PlayerPrefs.GetInt("WEEKLY_NOTIFICATION") == 3)
        {
            CancelNotification(TGLocalNotification.WEEKLY_NOTIFICATION);
            // The delay is 60*60*24*7 = 604800 seconds, passed on to Java as 604800000 ms.
            SendNotification(TGLocalNotification.WEEKLY_NOTIFICATION, 60 * 60 * 24 * 7, "Are you ready to FUN? Come back and play NOW!");
        }
        else {
            PlayerPrefs.SetInt("WEEKLY_NOTIFICATION", 1);
        }
    }
    public void SendNotification (int id, long seconds, string message) {

		Color32 color = new Color32(255, 68, 68, 255);
		bool vibrate = true;
		bool lights = true;
		bool sound = true;
		string smallIcon = "app_icon";
		AndroidJavaClass up = new AndroidJavaClass (fullClassName);
		if (up != null) {
			// The colour is packed as r*65536+g*256+b, so (255,68,68) gives 16729156; the booleans
			// are sent as 1 or 0.
			up.CallStatic ("SetNotification", id, unityClass, seconds*1000, Application.productName, message, message, vibrate ? 1 : 0, lights ? 1 : 0, sound ? 1 : 0, smallIcon, "notify_icon_small", color.r * 65536 + color.g * 256 + color.b);
			up.Dispose();
		}
	}

	public void CancelNotification (int id)
	{
		AndroidJavaClass up= new AndroidJavaClass (fullClassName);
		if (up != null) {
			up.CallStatic ("CancelNotification", id);
			up.Dispose();
		}
	}
}
