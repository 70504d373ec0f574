/*
 * Runs a timed eclipse effect. On start it registers the eclipse map buff and moves this object
 * along a two-second path while the UI_Gold dark overlay fades in. After eight seconds, SkyWhite
 * moves it on and lets the overlay fade out. Update sets the overlay alpha each frame from
 * isBalck, and WhiteEndCom hides the overlay, clears the tip and buff, and removes this component.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class EclipseLogic : MonoBehaviour {
    private UITexture mHeimu;
    private bool isBalck;
    GameObject tipObj;


    // Use this for initialization
    void Start () {
        PlaySkill();
        AClientApis.DoMapBuff(new MapBuffInfo() { buffID = MapBuffType.Eclpse});
    }

    void OnDestroy()
    {

    }

    private void PlaySkill()
    {
        // Without UI_Gold, mHeimu stays null, so Update does nothing and no tween or callback is
        // set up.
        if (UI_Gold.Instance == null)
        {
            return;
        }

        this.gameObject.transform.position = new Vector3(25, 0, 49.5f);
        mHeimu = UI_Gold.Instance.mHeimu;
        TweenParms ShortParms = new TweenParms();
        ShortParms.Prop("position", new Vector3(13, 10, 49.5f));
        ShortParms.Ease(EaseType.Linear);
        ShortParms.Loops(1, LoopType.Yoyo);

        // With a single loop, the step callback fires once, when the object reaches (13, 10,
        // 49.5).
        ShortParms.OnStepComplete(EclipseEndCom);
        ShortParms.Delay(0);
        HOTween.To(this.gameObject.transform, 2f, ShortParms);

        isBalck = true;
        mHeimu.gameObject.SetActive(true);
        StaticFuns.ClearItemTip(tipObj);
        tipObj = StaticFuns.CreateItemTip(Localization.Get("NightDay"), false);
        
    }

    private void EclipseEndCom()
    {
        HOTween.Kill(this.gameObject.transform);
        Invoke("SkyWhite", 8f);

    }

    public void SkyWhite()
    {
        // Cancelling the pending call lets SkyWhite be called early from elsewhere without running
        // a second time after the 8 s delay.
        if (IsInvoking("SkyWhite"))
        {
            CancelInvoke("SkyWhite");
        }
        TweenParms ShortParms = new TweenParms();
        ShortParms.Prop("position", new Vector3(6f, 19f, 49.5f));
        ShortParms.Ease(EaseType.Linear);
        ShortParms.Loops(1, LoopType.Yoyo);

        ShortParms.OnStepComplete(WhiteEndCom);
        ShortParms.Delay(1f);
        HOTween.To(this.gameObject.transform, 3f, ShortParms);
        isBalck = false;
    }

    private void WhiteEndCom()
    {
        HOTween.Kill(this.gameObject.transform);

        mHeimu.alpha = 0f;
        // Destroy removes the component only after the current frame, so the cleanup lines below
        // still run.
        Destroy(this);
        this.transform.position = new Vector3(25, 0, 49.5f);
        mHeimu.gameObject.SetActive(false);
        StaticFuns.ClearItemTip(tipObj);
        AClientApis.ClearMapBuff(MapBuffType.Eclpse);
    }

	// Update is called once per frame
	void Update () {
	    if(mHeimu == null )
        {
            return;
        }
        if (isBalck)
        {
            // 0.1 * 2.5 gives 0.25 alpha per second, so reaching the 0.75 cap from 0 takes 3 s,
            // and fading back to 0 also takes 3 s.
            mHeimu.alpha += 0.1f * Time.deltaTime * 2.5f;

            if (mHeimu.alpha > 0.75f)
                mHeimu.alpha = 0.75f;

        }
        else
        {
            mHeimu.alpha -= 0.1f * Time.deltaTime * 2.5f;

            if (mHeimu.alpha <= 0f)
                mHeimu.alpha = 0f;
        }

    }
}
