// Stand-in for the MiniJSON helper that ships with ShareSDK: jsonEncode writes a Hashtable/ArrayList as JSON,
// handing the work to System.Text.Json.
using System.Text.Json;

public class MiniJSON
{
	public static string jsonEncode(object json)
	{
		return JsonSerializer.Serialize(json);
	}
}
