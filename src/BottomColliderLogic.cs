/*
 * Shakes the floor by queuing vibrations. VibNumAdd starts a shake only when idle and adds to the
 * count. Each finished shake lowers the count and schedules the next two seconds later. Start must
 * run first, since it builds the tween settings.
 */
using UnityEngine;
using Holoville.HOTween;

public class BottomColliderLogic : MonoBehaviour
{
    TweenParms VibParms;
    int VibNum = 0;
    void Start()
    {
        VibParms = new TweenParms();
        // Relative moves: up 2.5 and tilted -15 on x, and two yoyo loops bring it back.
        VibParms.Prop("position", new Vector3(0, 2.5f, 0), true);
        VibParms.Prop("rotation", new Vector3(-15, 0, 0), true);
        VibParms.Loops(2, LoopType.Yoyo);
        VibParms.Ease(EaseType.Linear);
        VibParms.OnComplete(VibComplete);
    }

    public void VibNumAdd(int num)
    {
        if (VibNum == 0)
        {
            VibFloor();
        }
        // Example: VibNumAdd(3) from idle plays now, and completions take 3 to 2 to 1 to 0, giving
        // three shakes.
        VibNum += num;
    }
    void VibComplete()
    {
        DebugHelper.Log("个数:" + VibNum);
        VibNum--;
        if (VibNum <= 0)
        {
            VibNum = 0;
        }
        else if (VibNum >= 1)
        {
            Invoke("VibFloor", 2f);
        }
    }
    void VibFloor()
    {
        HOTween.To(transform, 0.4f, VibParms);
    }
}
