/*
 * Shared base for animated characters: it caches component lookups, plays Animator states whose
 * variant is picked through an integer parameter, plays hit and death sounds, and shows a timed
 * speech bubble. Speak fills the label, plays the scale tween forward and schedules DisableTalk,
 * which reverses it; isSpeaking links the two and OnEnable clears it.
 */
using UnityEngine;
using System.Collections;

public abstract class Bodybase : MonoBehaviour
{
	public AudioClip beatingSound;
	public AudioClip deathClip;

	public GameObject tObj;

	private UILabel talkLabel;

	private TweenScale talkTween;

	protected GameObject doSkilledEffectObj;
	private Animator m_AnimatorCom;

	protected bool isSpeaking = false;

	/// <summary>
	/// Setting a new bubble object clears both cached components, so the next TalkLabel or
	/// TalkTween read looks them up on the new object.
	/// </summary>
	public GameObject talkObj
	{
		get
		{
			return this.tObj;
		}
		set
		{
			this.tObj = value;

			this.talkLabel = null;

			this.talkTween = null;
		}
	}

	protected UILabel TalkLabel
	{
		get
		{
			if (this.talkLabel == null)
			{
				this.talkLabel = talkObj.GetComponent<UILabel>();
			}
			return this.talkLabel;
		}
	}

	protected TweenScale TalkTween
	{
		get
		{
			if (this.talkTween == null)
			{
				this.talkTween = talkObj.GetComponent<TweenScale>();
			}
			return this.talkTween;
		}
	}

	protected Animator AnimatorCom
	{
		get
		{
			if (null == m_AnimatorCom)
				m_AnimatorCom = GetComponent<Animator>();
			return m_AnimatorCom;
		}
	}
	/// <summary>
	/// A randomValue of -1 picks a variant; the int Range excludes its upper bound, so idle gets 0
	/// or 1 and laugh gets 0, 1 or 2.
	/// </summary>
	public void PlayIdle(int randomValue = -1)
	{
		if (randomValue == -1)
			randomValue = UnityEngine.Random.Range(0, 2);
		AnimatorCom.SetInteger("IdleRandom", randomValue);
		AnimatorCom.Play("idleSelect");
	}
	public void PlayLaugh(int randomValue = -1)
	{
		if (randomValue == -1)
			randomValue = UnityEngine.Random.Range(0, 3);
		AnimatorCom.SetInteger("LaughRandom", randomValue);
		AnimatorCom.Play("LaughSelect");
	}
	public void PlayBeat(int randomValue = -1, float yoffset = 1.25f)
	{
		if (randomValue == -1)
			randomValue = UnityEngine.Random.Range(0, 2);
		AnimatorCom.SetInteger("BeatRandom", randomValue);
		AnimatorCom.Play("BeatSelect");
		AudioManager.Instance.PlayAudio(beatingSound, AudioType.SOUND, gameObject, false, 1f, false);
		// add eff
		var newEffObj = Factory_Objs.CreateEffect("FXBeiji");
		// The hit effect is parented to this body's parent, not the body, at yoffset height and
		// 0.75 forward in that parent's space.
		newEffObj.transform.parent = this.transform.parent;
		newEffObj.transform.localPosition = new UnityEngine.Vector3(0, yoffset, 0.75f);
		newEffObj.SetActive(true);
		newEffObj.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
	}
	public void PlayAttack(int randomValue = -1)
	{
		if (randomValue == -1)
			randomValue = UnityEngine.Random.Range(0, 2);
		AnimatorCom.SetInteger("AttackRandom", randomValue);
		AnimatorCom.Play("AttackSelect");
	}
	public virtual void PlayDeath()
	{
		AnimatorCom.Play("death");
		AudioManager.Instance.PlayAudio(deathClip, AudioType.SOUND, gameObject, false, 1f, false);
	}

	public virtual IEnumerator beDoSkill(GameObject effectObj, int skillId, float lastTime)
	{
		yield break;
	}

	void OnEnable()
	{
		isSpeaking = false;
	}

	public virtual void Speak(string tt, float time = 3)
	{
		// Non-hero bodies ignore a new line while one is showing; a hero always replaces its
		// current line.
		if (isSpeaking && !(this is HeroEntity))
		{
			return;
		}
		if (talkObj == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(tt))
		{
			return;
		}
		// Cancelling the pending hide gives the new text its full time: a second Speak at 2 s with
		// time 3 hides at 5 s, not 3 s.
		if (IsInvoking("DisableTalk"))
			CancelInvoke("DisableTalk");
		if (TalkLabel != null)
		{
			isSpeaking = true;
			TalkLabel.text = tt;
			TalkTween.ResetToBeginning();
			TalkTween.PlayForward();
			Invoke("DisableTalk", time);
		}
	}

	public void DisableTalk()
	{
		if (IsInvoking("DisableTalk"))
			CancelInvoke("DisableTalk");
		isSpeaking = false;
		if (TalkLabel != null)
		{
			TalkTween.PlayReverse();
		}
	}
}
