/*
 * A lazily created singleton that loads assets with Resources.Load. Each asset kind has its own
 * subfolder, and the method prefixes the given name with that folder. Config tables come back as
 * text, prefabs as GameObject, and music as AudioClip. A missing asset, or one of another type,
 * yields null from the as-cast.
 */
using UnityEngine;

/// <summary>
/// 资源加载,每类资源在Resources下有自己的目录
/// </summary>
public class ResourcesFactory
{
	private static ResourcesFactory instance;
	public static ResourcesFactory Instance
	{
		get
		{
			if (instance == null)
			{
				// Created on the first access to Instance and reused afterwards.
				instance = new ResourcesFactory();
			}
			return instance;
		}
	}

	//配置表 Resources/Excel/
	public string GetExcelResouce(string name)
	{
		TextAsset ta = Resources.Load("Excel/" + name) as TextAsset;
		// A missing table logs an error and returns the empty string. Table parsers then see zero
		// rows instead of null.
		if (ta == null)
		{
			Debug.LogError("配置表不存在:" + name);
			return string.Empty;
		}
		return ta.text;
	}

	//界面 Resources/P_UI/
	public GameObject GetUIResources(string name)
	{
		return Resources.Load("P_UI/" + name) as GameObject;
	}

	//其他物体 Resources/P_Others/
	public GameObject GetOtherReources(string name)
	{
		return Resources.Load("P_Others/" + name) as GameObject;
	}

	//怪物 Resources/P_Monster/
	public GameObject GetMonsterResources(string name)
	{
		return Resources.Load("P_Monster/" + name) as GameObject;
	}

	//英雄 Resources/P_Hero/
	public GameObject GetHeroResources(string name)
	{
		return Resources.Load("P_Hero/" + name) as GameObject;
	}

	//特效 Resources/P_Effect/
	public GameObject GetEffectReources(string name)
	{
		return Resources.Load("P_Effect/" + name) as GameObject;
	}

	//声音 Resources/Music/
	public AudioClip GetMusicReources(string name)
	{
		// Passing typeof(AudioClip) restricts the load to clips when other assets share the name.
		return Resources.Load("Music/" + name, typeof(AudioClip)) as AudioClip;
	}
}
