/*
 * Opens an activity through the Android host when charging is enabled on the Player.
 */
using UnityEngine;

public class New_HuoDong : MonoBehaviour {

    public void HuoDong()
    {
        // Returns before logging the event or calling Java when IsCharge is false.
        if (Player.GetInstance().IsCharge == false)
        {
            return;
        }
        Umeng.Analytics.Event("999");
        // Reaches the current Android activity through UnityPlayer and calls its OpenActivity
        // method; the using blocks dispose both Java handles.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("OpenActivity");
            }
        }
    }
}
