using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The start (issue 7): Launcher, joined as the first scene joins it, through the frame loop to the main screen,
// offline and against the server stand-in; a new player's first start; a save made in one run is loaded by the next.
public class StartTests : GameTest
{
	[Fact]
	public void OfflineTheGameStartsToTheMainScreen()
	{
		UI_Main main = TestWorld.StartToMainScreen();

		Assert.Equal("Main", Application.loadedLevelName);
		// 0 because every request goes to a proxy port that nothing listens on.
		Assert.Equal(0, ParamDefs.hadConnectNet);
		Assert.NotNull(main);
		// a new player
		Avatar avatar = AGameClient.Instance.myAvatar;
		Assert.True(AGameClient.Instance.isFirstInstall);
		Assert.Equal(1, avatar.Level);
		Assert.True(avatar.Gold > 0);
		Assert.Equal(new List<int> { 1 }, avatar.myHeroList);
		Assert.Equal(7, AGameClient.Instance.mapComponent.monsterList.Count);
	}

	[Fact]
	public void ASaveMadeInOneRunIsLoadedByTheNext()
	{
		TestWorld.StartToMainScreen();
		Avatar avatar = AGameClient.Instance.myAvatar;
		avatar.Gold = 321;
		avatar.Diamond = 7;
		avatar.Level = 8;
		avatar.myHeroList.Add(2);
		AGameClient.Instance.mapComponent.thingList.Add(new ThingInfo { Id = 100, position = new Vector3(1f, 2f, 3f) });
		// The save is written here; FreshProcess keeps dataPath, so the next start reads it.
		Application.Quit();

		TestWorld.FreshProcess(dataPath);
		TestWorld.StartToMainScreen();

		avatar = AGameClient.Instance.myAvatar;
		Assert.Equal(321, avatar.Gold);
		Assert.Equal(7, avatar.Diamond);
		Assert.Equal(8, avatar.Level);
		Assert.Equal(new List<int> { 1, 2 }, avatar.myHeroList);
		List<ThingInfo> things = AGameClient.Instance.mapComponent.thingList;
		Assert.Equal(2f, things[things.Count - 1].position.y);

		// a save cut short (the game killed while writing it): the next run starts with a new player
		File.WriteAllText(Path.Combine(dataPath, "gamedata.json"), "{\"myAvatar\":{\"Lev");
		TestWorld.FreshProcess(dataPath);
		TestWorld.StartToMainScreen();
		Assert.Equal(1, AGameClient.Instance.myAvatar.Level);
	}

	[Fact]
	public void AgainstTheServerStandInTheConfigAndTheNetworkTimeAreApplied()
	{
		int port = TestWorld.FreePort();
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "Server.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
		info.Environment["SERVER_PORT"] = port.ToString();
		using (Process server = Process.Start(info))
		{
			try
			{
				// Wait until the server accepts connections, or the game would start as if
				// offline.
				Assert.True(TestWorld.RunUntil(() => Listening(port)));
				// Replaces the offline proxy set by GameTest; Dispose clears it.
				Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);

				TestWorld.StartToMainScreen();
				// TimeStamp becomes positive once the network time has been applied.
				Assert.True(TestWorld.RunUntil(() => AGameClient.Instance.myAvatar.TimeStamp > 0));

				Assert.Equal(1, ParamDefs.hadConnectNet);
				Assert.True(ParamDefs.isVerify);
				Assert.Equal("1.0", ParamDefs.highestversion);
				Assert.Contains("00000000-0000-0000-0000-000000000000", StaticFuns.BadManList);
				Assert.Equal(AdType.Admob, ADMgr.VedioType);
			}
			finally
			{
				// Kill sits in finally so a failed assertion leaves no server running.
				server.Kill();
			}
		}
	}

	/// <summary>
	/// True only if something accepts a connection on loopback; a refused connection throws and
	/// gives false.
	/// </summary>
	static bool Listening(int port)
	{
		try
		{
			using (TcpClient c = new TcpClient())
			{
				c.Connect(IPAddress.Loopback, port);
				return true;
			}
		}
		catch (SocketException)
		{
			return false;
		}
	}
}
