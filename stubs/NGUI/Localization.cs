// Stand-in for NGUI 3's Localization: Get(key) looks the key up in Resources/Localization.txt for the current
// language. The file is tab-separated: a header line "KEY<TAB>Chinese<TAB>English", then one line per key;
// "\n" in a text stands for a line break. A key missing from the file (or with no text in that language)
// returns the key itself. language starts as the first language of the header.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;
	static Dictionary<string, string[]> mDictionary;
	static string mLanguage;

	public static string language
	{
		get
		{
			Load();
			return mLanguage;
		}
		set
		{
			Load();
			mLanguage = value;
		}
	}

	public static string Get(string key)
	{
		if (key == null) return null;
		Load();
		string[] texts;
		if (!mDictionary.TryGetValue(key, out texts)) return key;
		int index = System.Array.IndexOf(mLanguages, mLanguage);
		if (index < 0 || index >= texts.Length || string.IsNullOrEmpty(texts[index])) return key;
		return texts[index];
	}

	static void Load()
	{
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset != null && asset.text != null)
		{
			string[] lines = asset.text.Replace("\r\n", "\n").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Length == 0) continue;
				string[] cols = lines[i].Split('\t');
				string[] texts = new string[cols.Length - 1];
				for (int c = 1; c < cols.Length; c++) texts[c - 1] = cols[c].Replace("\\n", "\n");
				if (mLanguages.Length == 0) mLanguages = texts;
				else mDictionary[cols[0]] = texts;
			}
		}
		if (mLanguage == null && mLanguages.Length > 0) mLanguage = mLanguages[0];
	}
}
