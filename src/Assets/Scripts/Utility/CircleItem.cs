/*
 * Plays the attached TweenScale forward, or in reverse, once as the Y rotation passes the
 * half-turn. Both directions are re-armed only after Y falls back between 0 and 150 degrees.
 */
using UnityEngine;

public class CircleItem : MonoBehaviour {

    private TweenScale tw;

    private bool canForward = true;
    private bool canReverse = true;

    private TweenScale TW
    {
        get
        {
            if (tw == null)
            {
                tw = this.GetComponent<TweenScale>();
            }

            return tw;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (this.transform.rotation.eulerAngles.y >= 175f && this.transform.rotation.eulerAngles.y < 360f && canForward)
        {
            TW.PlayForward();
            canForward = false;
        }
        else if (this.transform.rotation.eulerAngles.y > 180f && this.transform.rotation.eulerAngles.y - 360f <= -170f && canReverse)
        {
            // Reached for Y from 180 to 190 (y - 360 <= -170), and only once canForward is already
            // cleared, since that band also passes the first test.
            TW.PlayReverse();
            canReverse = false;
        }

        if (this.transform.rotation.eulerAngles.y > 0f && this.transform.rotation.eulerAngles.y < 150f)
        {
            canForward = true;
            canReverse = true;
        }
    }
}
