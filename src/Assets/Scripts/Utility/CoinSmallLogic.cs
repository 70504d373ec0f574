/*
 * Shrinks the hero to half scale and marks it CoinSmall for a set time, with a tip and a speech
 * line, then restores Normal state and scale.
 */
using UnityEngine;

public class CoinSmallLogic : MonoBehaviour
{
    TweenScale _HeroScale;
    private TweenScale mHeroScale
    {
        get
        {
            if (_HeroScale == null)
                _HeroScale = HeroEntity.Instance.GetComponent<TweenScale>();
            return _HeroScale;
        }
    }
    float mTime = 10;
    GameObject tipObj;
    // Use this for initialization
    void Start()
    {
        HeroEntity.Instance.mHeroState = ENUM_HeroState.CoinSmall;
        Invoke("Invoke_ChangeNormal", mTime);
        
        mHeroScale.to = new Vector3(0.5f, 0.5f, 0.5f);
        mHeroScale.ResetToBeginning();
        mHeroScale.PlayForward();
        tipObj = StaticFuns.CreateItemTip(Localization.Get("Skill7"), false);
        HeroEntity.Instance.Speak(Localization.Get("HeroSmallSpeak"), 10);
    }
    /// <summary>
    /// Takes effect only if called before Start runs, as straight after AddComponent, because Start
    /// schedules the restore with mTime.
    /// </summary>
    public void SetContinuousTime(float time)
    {
        mTime = time;
    }
    void Invoke_ChangeNormal()
    {
        HeroEntity.Instance.mHeroState = ENUM_HeroState.Normal;
        // Destroy is deferred to the end of the frame, so the lines below still run.
        Destroy(this);
        mHeroScale.PlayReverse();
        StaticFuns.ClearItemTip(tipObj);
    }
}
