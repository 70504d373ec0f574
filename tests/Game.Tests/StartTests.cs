using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The start (issue 7): Launcher, joined as the first scene joins it, through the frame loop to the main screen,
// offline and against the server stand-in; a save made in one run is loaded by the next.
public class StartTests : GameTest
{
	[Fact]
	public void OfflineTheGameStartsToTheMainScreen()
	{
		UI_Main main = TestWorld.StartToMainScreen();

		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(0, ParamDefs.hadConnectNet);
		Assert.True(AGameClient.Instance.isFirstInstall);
		Assert.NotNull(main);
	}

	[Fact]
	public void ASaveMadeInOneRunIsLoadedByTheNext()
	{
		TestWorld.StartToMainScreen();
		AGameClient.Instance.myAvatar.Gold = 321;
		AGameClient.Instance.myAvatar.Diamond = 7;
		Application.Quit();

		TestWorld.FreshProcess(dataPath);
		TestWorld.StartToMainScreen();

		Assert.Equal(321, AGameClient.Instance.myAvatar.Gold);
		Assert.Equal(7, AGameClient.Instance.myAvatar.Diamond);
	}

	[Fact]
	public void AgainstTheServerStandInTheConfigAndTheNetworkTimeAreApplied()
	{
		int port = FreePort();
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "Server.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
		info.Environment["SERVER_PORT"] = port.ToString();
		using (Process server = Process.Start(info))
		{
			try
			{
				Assert.True(TestWorld.RunUntil(() => Listening(port)));
				Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);

				TestWorld.StartToMainScreen();
				Assert.True(TestWorld.RunUntil(() => AGameClient.Instance.myAvatar.TimeStamp > 0));

				Assert.Equal(1, ParamDefs.hadConnectNet);
				Assert.True(ParamDefs.isVerify);
				Assert.Equal("1.0", ParamDefs.highestversion);
				Assert.Contains("00000000-0000-0000-0000-000000000000", StaticFuns.BadManList);
				Assert.Equal(AdType.Admob, ADMgr.VedioType);
			}
			finally
			{
				server.Kill();
			}
		}
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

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
