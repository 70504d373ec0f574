// Stand-in for the KTPlay SDK (community, sign-in, leaderboards): no KTPlay service here. It is enabled, nobody is
// logged in (a login view answers with an error), there are no notifications and no rewards. ReportScore keeps the
// player's best score per leaderboard id and GlobalLeaderboard answers those kept scores, ranked. As from the real
// SDK, callbacks arrive on a later frame (the KTPlay component's Update); their string is this stand-in's own JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using com.ktplay.open;

public class KTPlay : MonoBehaviour
{
	public delegate void Callback(string param);

	static readonly Queue<Action> pending = new Queue<Action>();

	internal static void Answer(Callback callback, KTAnswer answer)
	{
		string param = JsonSerializer.Serialize(answer, KTAnswer.Options);
		Debug.Log("KTPlay answers: " + param);
		pending.Enqueue(() => callback(param));
	}

	void Update()
	{
		for (int n = pending.Count; n > 0; n--)
			pending.Dequeue()();
	}

	void OnDestroy()
	{
		pending.Clear();
		KTPlayLeaderboard.bestScores.Clear();
	}

	public static bool IsEnabled()
	{
		return true;
	}

	public static void Show()
	{
		Debug.Log("KTPlay: show community");
	}

	/// <summary>
	/// These setters ignore their callback in this stub, so none is ever called, unlike the KTPlay
	/// SDK, which keeps each callback and calls it when its event happens.
	/// </summary>
	public static void SetViewDidAppearCallback(MonoBehaviour obj, Callback callback) { }
	public static void SetViewDidDisappearCallback(MonoBehaviour obj, Callback callback) { }
	public static void SetDidDispatchRewardsCallback(MonoBehaviour obj, Callback callback) { }
	public static void SetActivityStatusChangedCallback(MonoBehaviour obj, Callback callback) { }
	public static void SetAvailabilityChangedCallback(MonoBehaviour obj, Callback callback) { }
	public static void SetDeepLinkCallback(MonoBehaviour obj, Callback callback) { }

	public static bool HasInterstitialNotification(string identifier)
	{
		return false;
	}

	public static void ShowInterstitialNotification(MonoBehaviour obj, Callback callback, string identifier)
	{
		Answer(callback, KTAnswer.Error("KTPLAY_PLAY_EVENT_ON_ERROR", "no notification"));
	}

	public static void RequestInterstitialNotification(string identifier)
	{
		Debug.Log("KTPlay: no interstitial notification " + identifier);
	}

	public class KTPlayRewardsItem
	{
		public string typeId;
		public long value;
	}

	public class KTPlayCallbackParams
	{
		public enum KTPlayEvent
		{
			KTPLAY_PLAY_EVENT_ON_WILL_APPEAR,
			KTPLAY_PLAY_EVENT_ON_APPEARED,
			KTPLAY_PLAY_EVENT_UPDATE_NEW_ACTIVITY_STATUS,
			KTPLAY_EVENT_REWARDS_DID_DISTRIBUTE,
			KTPLAY_EVENT_VIEW_WILL_DISAPPEAR,
			KTPLAY_EVENT_VIEW_DID_DISAPPEAR,
			KTPLAY_PLAY_EVENT_BEING_NOTIFIED_WITHOUT_RESOURCE,
			KTPLAY_PLAY_EVENT_ON_ERROR
		}

		public KTPlayEvent KTPlayEventResult;
		public bool hasNewActivity;
		public ArrayList rewards = new ArrayList();
		public string linkScheme;
		public KTError playError;

		public KTPlayCallbackParams(string param)
		{
			KTAnswer answer = KTAnswer.Read(param);
			KTPlayEventResult = Enum.Parse<KTPlayEvent>(answer.@event);
			playError = answer.error;
		}
	}
}

public class KTUser
{
	public string userId;
	public string nickname;
	public string headerUrl;
	public long rank;
	public string score;
}

public class KTAccountManager
{
	/// <summary>
	/// The callback is ignored in this stub, so it never fires, unlike the SDK.
	/// </summary>
	public static void SetLoginStatusChange(MonoBehaviour obj, KTPlay.Callback callback) { }

	public static bool IsLoggedIn()
	{
		return false;
	}

	public static KTUser CurrentAccount()
	{
		return null;
	}

	public static void ShowLoginView(bool closeable, MonoBehaviour obj, KTPlay.Callback callback)
	{
		KTPlay.Answer(callback, KTAnswer.Error("KTPLAY_ACCOUNT_MANAGER_EVENT_ON_ERROR", "no KTPlay service: not logged in"));
	}

	public class KTAccountManagerCallbackParams
	{
		public enum KTAccountManagerEvent
		{
			KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_CANCEL,
			KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_STATUS_CHANGE,
			KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_FINISH,
			KTPLAY_ACCOUNT_MANAGER_EVENT_ON_ERROR
		}

		public KTAccountManagerEvent accountManagerEventResult;
		public KTUser oneUser;
		public KTUser statusUser;
		public KTError playError;

		public KTAccountManagerCallbackParams(string param)
		{
			KTAnswer answer = KTAnswer.Read(param);
			accountManagerEventResult = Enum.Parse<KTAccountManagerEvent>(answer.@event);
			playError = answer.error;
		}
	}
}

namespace com.ktplay.open
{
	public class KTError
	{
		public long code;
		public string description;
	}

	// The callback string this stand-in writes and reads.
	class KTAnswer
	{
		public static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		public string @event;
		public string leaderboardId;
		public long myRank;
		public List<KTUser> users = new List<KTUser>();
		public KTError error;

		public static KTAnswer Error(string eventName, string description)
		{
			return new KTAnswer { @event = eventName, error = new KTError { code = -1, description = description } };
		}

		public static KTAnswer Read(string param)
		{
			return JsonSerializer.Deserialize<KTAnswer>(param, Options);
		}
	}

	public class KTFriendship
	{
		public class KTFriendShipCallbackParams
		{
			public enum KTFriendshipEvent
			{
				KTPLAY_EVENT_FRIENDSHP_SHARE_FINISH,
				KTPLAY_EVENT_FRIENDSHIP_FRIENDLIST_FINISH,
				KTPLAY_FRIENDSHIP_EVENT_ON_ERROR
			}

			public KTFriendshipEvent friendshipEventResult;
			public ArrayList friendList = new ArrayList();
			public KTError playError;

			public KTFriendShipCallbackParams(string param)
			{
				KTAnswer answer = KTAnswer.Read(param);
				friendshipEventResult = Enum.Parse<KTFriendshipEvent>(answer.@event);
				friendList.AddRange(answer.users);
				playError = answer.error;
			}
		}
	}

	public class KTPlayLeaderboard
	{
		// leaderboard id -> the player's best score
		internal static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static void ReportScore(long score, string leaderboardId, MonoBehaviour obj, KTPlay.Callback callback)
		{
			long best;
			if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
				bestScores[leaderboardId] = score;
			KTPlay.Answer(callback, new KTAnswer { @event = "KTPLAY_EVENT_LEADERBOARD_REPORT_FINISH", leaderboardId = leaderboardId });
		}

		public static void GlobalLeaderboard(string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTPlay.Callback callback)
		{
			// The only player this stand-in knows is the one on this device: first, when he has a kept score.
			KTAnswer answer = new KTAnswer { @event = "KTPLAY_EVENT_GLOBAL_LEADERBOARD_FINISH", leaderboardId = leaderboardId };
			long best;
			if (bestScores.TryGetValue(leaderboardId, out best))
			{
				answer.myRank = 1;
				if (startIndex == 0 && count > 0)
					answer.users.Add(new KTUser { userId = "player", nickname = "Player", headerUrl = string.Empty, rank = 1, score = best.ToString() });
			}
			KTPlay.Answer(callback, answer);
		}

		public class KTLeaderboardPaginator
		{
			public string leaderboardId;
			public long myRank;
			public ArrayList items = new ArrayList();
		}

		public class KTLeaderboardCallbackParams
		{
			public enum KTLeaderboardEvent
			{
				KTPLAY_EVENT_LEADERBOARD_FRIEND_FINISH,
				KTPLAY_EVENT_GLOBAL_LEADERBOARD_FINISH,
				KTPLAY_EVENT_LEADERBOARD_REPORT_FINISH,
				KTPLAY_LEADERBOARD_EVENT_ON_ERROR
			}

			public KTLeaderboardEvent leaderboardEventResult;
			public KTLeaderboardPaginator friendLeaderboardPaginator;
			public KTLeaderboardPaginator globalLeaderboardPaginator;
			public KTError playError;

			public KTLeaderboardCallbackParams(string param)
			{
				KTAnswer answer = KTAnswer.Read(param);
				leaderboardEventResult = Enum.Parse<KTLeaderboardEvent>(answer.@event);
				globalLeaderboardPaginator = new KTLeaderboardPaginator { leaderboardId = answer.leaderboardId, myRank = answer.myRank };
				globalLeaderboardPaginator.items.AddRange(answer.users);
				playError = answer.error;
			}
		}
	}
}
