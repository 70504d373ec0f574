/*
 * Keeps the AGameClient singleton on disk as JSON in gamedata.json under
 * Application.persistentDataPath. StartLoadFromDisk sets AGameClient.Instance from that file, or
 * from a new, Reset client when the file is absent or does not parse, and then runs the callback.
 * Save writes the instance back, and ResetGameData resets it and saves. The shared options
 * serialize public fields only.
 */
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

/// <summary>
/// 存档:AGameClient的公有字段写成一个json文件,放在persistentDataPath下
/// </summary>
public class GameDataManager : MonoBehaviour
{
	public delegate void LoadedCallBack();

	static JsonSerializerOptions options = new JsonSerializerOptions
	{
		IncludeFields = true,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { OnlyFields } },
	};

	//只存字段,属性(Gold等)由字段算出
	static void OnlyFields(JsonTypeInfo typeInfo)
	{
		// Only object contracts have members to strip; collections and primitives pass through
		// unchanged.
		if (typeInfo.Kind != JsonTypeInfoKind.Object)
		{
			return;
		}
		for (int i = typeInfo.Properties.Count - 1; i >= 0; i--)
		{
			// A member built from a property has a PropertyInfo as its provider, so only
			// field-backed members stay; walking backwards keeps RemoveAt from skipping the next
			// entry.
			if (!(typeInfo.Properties[i].AttributeProvider is FieldInfo))
			{
				typeInfo.Properties.RemoveAt(i);
			}
		}
	}

	static string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "gamedata.json"); }
	}

	/// <summary>
	/// 读档,没有存档时创建新玩家,完成后回调
	/// </summary>
	public void StartLoadFromDisk(LoadedCallBack callBack)
	{
		AGameClient client = null;
		if (File.Exists(SavePath))
		{
			try
			{
				// A file holding the JSON literal null deserializes to null and so also takes the
				// new-player branch below.
				client = JsonSerializer.Deserialize<AGameClient>(File.ReadAllText(SavePath), options);
			}
			catch (JsonException)
			{
				//存档不完整或已损坏,同没有存档
			}
		}
		if (client == null)
		{
			AGameClient.Instance = new AGameClient();
			AGameClient.Instance.Reset();
		}
		else
		{
			AGameClient.Instance = client;
		}
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// 存档
	/// </summary>
	public static void Save()
	{
		// With no instance there is nothing to write, and any existing file is left as it is.
		if (AGameClient.Instance == null)
		{
			return;
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		//先写临时文件再替换,写到一半被杀时旧存档还在
		File.WriteAllText(SavePath + ".tmp", JsonSerializer.Serialize(AGameClient.Instance, options));
		// Passing true lets the move replace an existing gamedata.json; without it, Move throws
		// once a save exists.
		File.Move(SavePath + ".tmp", SavePath, true);
	}

	/// <summary>
	/// 清除存档,重新开始
	/// </summary>
	public static void ResetGameData()
	{
		if (AGameClient.Instance == null)
		{
			AGameClient.Instance = new AGameClient();
		}
		AGameClient.Instance.Reset();
		Save();
	}
}
