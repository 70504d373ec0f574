/*
 * Every time the object is enabled, the clip plays again through AudioManager, which is given this
 * object and the loop flag.
 */
using UnityEngine;

/// <summary>
/// 物体显示时播放它的声音(天气等),隐藏时由调用方StopEffect
/// </summary>
public class MySoundPlay : MonoBehaviour
{
	public AudioClip audioClip;
	public bool loop = true;

	void OnEnable()
	{
		if (audioClip != null)
		{
			AudioManager.Instance.PlayAudio(audioClip, AudioType.SOUND, gameObject, false, 1f, loop);
		}
	}
}
