using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The start (issue 7): Launcher, joined as the first scene joins it, through the frame loop to the main screen,
// offline and against the server stand-in; a save made in one run is loaded by the next.
public class StartTests : IDisposable
{
	string dataPath;

	public StartTests()
	{
		Environment.SetEnvironmentVariable("HTTP_PROXY", null);
		dataPath = TestWorld.FreshProcess();
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("HTTP_PROXY", null);
		FrameLoop.Reset();
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	[Fact]
	public void OfflineTheGameStartsToTheMainScreen()
	{
		UI_Main main = TestWorld.StartToMainScreen();

		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(0, ParamDefs.hadConnectNet);
		Assert.True(AGameClient.Instance.isFirstInstall);
		Assert.NotNull(main);
	}
}
