/*
 * Fires a single vibration on the coin's first collision at local height 3 or below, then removes
 * this component.
 */
using UnityEngine;

public class CoinVibrate : MonoBehaviour
{
    int index = 0;
    void OnCollisionEnter(Collision collision)
    {
        // index blocks repeat calls in the same frame, before Destroy(this) takes effect.
        if (index != 0 || transform.localPosition.y > 3)
        {
            return;
        }
        StaticFuns.Skill_Vibrate(1);
        index++;
        Destroy(this);
    }
}
