/*
 * Models a fired coin: StartShoot places it at the shooter model, pushes it with a force and plays
 * the hero attack, then OnCollisionEnter turns it into a resting coin. The tag carries its state:
 * "ShootGold" while in flight and "Coin" after its first accepted hit, so flying coins ignore each
 * other. On that hit, afterimage objects go back to the pool; a Yanbao coin with an FXyanbao child
 * also pools itself and may spawn a hit effect. GoldTypeAtkNum gives the damage the coin's type
 * deals.
 */
using UnityEngine;

/// <summary>
/// 金币entity;
/// </summary>
public class GoldEntity : MonoBehaviour
{
    private Rigidbody m_RigidBody;//金币的物理组件

    public UnityEngine.ForceMode forceMode;//射击的力量类型
    public Vector3 initForce = Vector3.zero;//初始化力大小

	public bool hadAttacked;//判断是否攻击过物体,测试看看会不会触发多次
	private HeroEntity mHeroEntity;

    public CoinSkillType CoinType;//如果不是普通金币可能是火金币，冰冻金币等等

    public GameObject xuying1;
    public GameObject xuying2;

    void Awake()
    {
	    this.m_RigidBody = this.GetComponent<Rigidbody>();

		// Awake runs before StartShoot, so StaticFuns.ShootGoldModel must already exist with a
		// HeroEntity somewhere under it.
		this.mHeroEntity = StaticFuns.ShootGoldModel.transform.GetComponentInChildren<HeroEntity>();
    }
    /// <summary>
    /// Only drops the afterimage references; pooling of those objects happens in OnCollisionEnter.
    /// </summary>
    public void ReSetCoin()
    {
        CoinType = CoinSkillType.Normal;
        xuying1 = null;
        xuying2 = null;
    }

    public void SetKinematic(bool value)
    {
        this.m_RigidBody.isKinematic = value;
    }

    /// <summary>
    /// 初始化这个 金币对象
    /// </summary>
    public void InitGold()
    {
    }

    /// <summary>
    /// 开始 射击 这个金币
    /// </summary>
    public void StartShoot()
    {
		//注意 ：打死怪的金币 也是用这个脚本 攻击
		this.transform.position = StaticFuns.ShootGoldModel.transform.position;
        this.m_RigidBody.AddForce(this.initForce, forceMode);

		// Triggers the hero attack animation once per shot.
		mHeroEntity.PlayAttack(-1);

        gameObject.tag = "ShootGold";
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == null)
        {
            return;
        }
		// Another coin still in flight does not count as a hit, so two shots passing each other
		// keep flying.
		if (collision.gameObject.tag == "ShootGold") {
			return;
		}

        if (collision.gameObject.tag == "Coin")
        {
            GoldEntity collgold = collision.gameObject.GetComponent<GoldEntity>();
			// A landed coin whose hadAttacked flag is set is ignored like a flying one.
			if(collgold != null && collgold.hadAttacked)
			    return;
        }

        // From here the coin counts as landed, so later flying coins treat it as a valid target.
        this.gameObject.tag = "Coin";
        if (xuying1 != null) ObjPools.AddInstance("Coin_xuying", xuying1, ENUM_RECYCLETYPE.Other);
        if (xuying2 != null) ObjPools.AddInstance("Coin_xuying", xuying2, ENUM_RECYCLETYPE.Other);
        xuying1 = null;
        xuying2 = null;

        if (CoinType == CoinSkillType.Yanbao)
        {
            Transform fxObj = this.transform.FindChild("FXyanbao");
            if (fxObj != null)
            {
                ObjPools.AddInstance("FXyanbao", fxObj.gameObject, ENUM_RECYCLETYPE.Effect);
                // The coin returns itself to the Gold pool by its object name, so the name must
                // match its pool key.
                ObjPools.AddInstance(gameObject.name, gameObject, ENUM_RECYCLETYPE.Gold);
                if (collision.gameObject.GetComponent<MonsterEntity>() != null || collision.gameObject.GetComponent<BoxTime>() != null)
                {
                    GameObject yanbaoObj = ObjPools.GetEffectInstanceByName("FXyanbao_beat");
                    // The beat effect is parented to the hit object's parent at local zero, so it
                    // appears at that parent's origin, rotated -90 on X.
                    yanbaoObj.transform.parent = collision.transform.parent;
                    yanbaoObj.transform.localPosition = Vector3.zero;
                    yanbaoObj.SetActive(true);
                    yanbaoObj.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                }
            }
        }
        else
        {
            // Destroy(this) removes only this component after one second; the GameObject stays.
            GameObject.Destroy(this, 1f);
        }
    }
    /// <summary>
    /// 每种类型金币对应的攻击力增益
    /// </summary>
    public float GoldTypeAtkNum()
    {
        // Example: with RealATK 20, Normal returns 20, Yanbao returns 30, and any other type
        // returns 0.
        if (CoinType == CoinSkillType.Normal)
        {
            return (AGameClient.Instance.myAvatar.RealATK);
        }
        if (CoinType == CoinSkillType.Yanbao)
        {
            return (AGameClient.Instance.myAvatar.RealATK * 1.5f);
        }
        return 0;
    }
}
