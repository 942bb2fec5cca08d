/*
 * On a Player-layer collider entering the trigger, plays the gold sound, removes this object,
 * moves the mianfei panel to local origin and pauses time.
 */
using UnityEngine;
using I2.Loc;

public class DengLong : Gizmoses {
    public UIPanel mianfei;

    void OnTriggerEnter(Collider colliderInfo)
    {
        switch (LayerMask.LayerToName(colliderInfo.gameObject.layer))
        {
            // Colliders on any other layer are ignored.
            case "Player":
                OnHandlePlayerTriggerEnter();
                break;
        }
    }
    void OnHandlePlayerTriggerEnter()
    {
        TrackManager.GetInstance()._PlayerCar.GetComponent<CarAudio>().PlayGold(1f);
        Destroy(this.gameObject);
        mianfei.transform.localPosition = Vector3.zero;
        // Time stays frozen until timeScale is set again elsewhere.
        Time.timeScale=0;

    }
}
