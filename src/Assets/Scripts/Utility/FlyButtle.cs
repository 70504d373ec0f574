/*
 * Steers a projectile toward a target each frame; on arrival it plays the hero's hit reaction,
 * removes itself and applies an effect by type: 0 a speech line, 1 dizziness on the gold shooter
 * model, 2 the shrink effect.
 */
using UnityEngine;

public class FlyButtle : MonoBehaviour {
    private int mType;
    private Transform mStart;
    private Transform mTar;
    private float mSpeed;
    EventDelegate.Callback mCallBack;
    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        this.transform.LookAt(mTar);

        // Moves mSpeed units per second along the facing set by LookAt, so the path bends as the
        // target moves.
        this.transform.position += this.transform.forward * mSpeed * Time.deltaTime;

        // At the default speed 5 and 60 fps a step is about 0.083 units, smaller than this 0.2
        // radius.
        if (Vector3.Distance(this.transform.position, mTar.transform.position) < 0.2f)
        {
			HeroEntity.Instance.PlayBeat();
			AudioManager.Instance.PlayAudio("Music/RoleBeat", AudioType.SOUND, null);
            Destroy(this);
            if (this.gameObject.activeSelf)
                ObjPools.AddInstance(gameObject.name, gameObject, ENUM_RECYCLETYPE.Effect);

            if (mType == 1)
            {
                // Adding only when none exists keeps repeated hits from stacking dizziness.
                if (StaticFuns.ShootGoldModel.GetComponent<HeroDizzyLogic>() == null)
                {
                    StaticFuns.ShootGoldModel.AddComponent<HeroDizzyLogic>();

                }
            }
            else if (mType == 0)
            {
                HeroEntity.Instance.Speak(Localization.Get("HeroSpeedSpeack"), 10f);
            }
            else if (mType == 2)
            {
                HeroEntity.Instance.gameObject.AddComponent<CoinSmallLogic>().SetContinuousTime(10);
            }

        }

    }

    public void InitParams(int type,Transform start, Transform tar, float speed = 5)
    {
        mType = type;
        mStart = start;
        mTar = tar;
        
        mSpeed = speed;
    }
}
