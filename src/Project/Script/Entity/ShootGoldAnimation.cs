/*
 * Creates the current hero, then sweeps this transform back and forth by +4.5 on X in a looping
 * yoyo tween. Each half-cycle callback checks isSuperSpeed and, near the low end (local x below
 * 1), swaps in a faster 1.5s tween or back to the 2.5s one. Super speed turns itself off after 15
 * seconds and shows a tip while active.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ShootGoldAnimation : MonoBehaviour
{
    private TweenParms ShortParms;

    public bool isSuperSpeed = false;

    GameObject tipObj;
    void Start()
    {
        StaticFuns.CreateHero(AGameClient.Instance.myAvatar.CurHeroId);
        NormalSpeed();
    }

    private void NormalSpeed()
    {
        HOTween.Kill(transform);
        ShortParms = new TweenParms();
        // The true argument makes the move relative, so each new tween starts from wherever the
        // transform is at that moment.
        ShortParms.Prop("position", new Vector3(4.5f, 0, 0), true);
        ShortParms.Loops(-1, LoopType.Yoyo);
        ShortParms.Ease(EaseType.EaseInOutQuad);
        ShortParms.OnStepComplete(NormalComplete);
        HOTween.To(this.transform, 2.5F, ShortParms);
    }

    void NormalComplete()
    {
        if (isSuperSpeed)
        {
            // Switching only below x 1 restarts the relative sweep from near the low end, so the
            // range stays the same.
            if (transform.localPosition.x < 1f)
            {
                HOTween.Kill(transform);
                ShortParms = new TweenParms();
                ShortParms.Prop("position", new Vector3(4.5f, 0, 0), true);
                ShortParms.Loops(-1, LoopType.Yoyo);
                ShortParms.Ease(EaseType.EaseInOutQuad);
                ShortParms.OnStepComplete(SuperComplete);
                HOTween.To(this.transform, 1.5F, ShortParms);

                // Fires 15 seconds later; SuperComplete then restores normal speed at the next
                // low-end pass and removes the tip.
                Invoke("InvokeSpeedLow", 15f);
                tipObj = StaticFuns.CreateItemTip(Localization.Get("Skill10"), false);
            }
        }   
    }

    void SuperComplete()
    {
        if (!isSuperSpeed)
        {
            if (transform.localPosition.x < 1f)
            {
                NormalSpeed();
                StaticFuns.ClearItemTip(tipObj);  
            }
        }
    }

    void InvokeSpeedLow()
    {
        isSuperSpeed = false;
    }
}
