/*
 * Plays one sound on its own GameObject. Awake moves the object under AudioManager, and Start
 * builds an AudioSource from the public fields, which must be set before Start runs. Update then
 * keeps the object at the target's position. Mute and Open work before Start too, because Start
 * copies isMute.
 */
using UnityEngine;

/// <summary>
/// 播放中的一个声音,挂在AudioManager下,不循环的播完销毁
/// </summary>
public class AudioPrefab : MonoBehaviour
{
	public AudioType audioType = AudioType.SOUND;
	public AudioClip audioClip;
	public string audioClipName;//没有audioClip时从Resources加载
	public bool isMute;
	public bool loop;
	public float volum = 1;
	public GameObject target;//声音跟随的物体

	private AudioSource source;

	void Awake()
	{
		transform.parent = AudioManager.Instance.transform;
	}

	void Start()
	{
		if (audioClip == null)
		{
			audioClip = Resources.Load(audioClipName, typeof(AudioClip)) as AudioClip;
		}
		source = gameObject.AddComponent<AudioSource>();
		source.clip = audioClip;
		source.loop = loop;
		source.volume = volum;
		source.mute = isMute;
		source.Play();
		if (!loop)
		{
			// With no clip the delay is 0, so the object is destroyed at once.
			Destroy(gameObject, audioClip != null ? audioClip.length : 0);
		}
	}

	void Update()
	{
		if (target != null)
		{
			transform.position = target.transform.position;
		}
	}

	public void Mute()
	{
		isMute = true;
		if (source != null)
		{
			source.mute = true;
		}
	}

	public void Open()
	{
		isMute = false;
		if (source != null)
		{
			source.mute = false;
		}
	}
}
