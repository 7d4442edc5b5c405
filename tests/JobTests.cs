using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test runs a scene of the example against the server stand-in.
public class JobTests
{
	const string Server = "http://127.0.0.1:18081", NoServer = "http://127.0.0.1:1";

	static JobTests() { GameServer.Start(Server); }

	static string Run(string serverUrl, params string[] args)
	{
		Environment.SetEnvironmentVariable("SERVER_URL", serverUrl);
		StringWriter output = new StringWriter();
		// Each Run installs a new writer, so the string it returns holds only that run's log.
		Console.SetOut(output);
		Program.Main(args);
		return output.ToString();
	}

	[Fact]
	public void BootPopupFadesOutOnlyWhenLoading()
	{
		// A wait:2 step gives round(2 / 0.1) = 20, so Program runs 19 frames in its loop plus the
		// one frame every step runs: 20 frames, or 2 seconds.
		string log = Run(Server, "BootPopup", "call:Initialize", "call:SetProgress:1", "call:SetGuideImg:Connecting", "wait:2",
			"call:FadeoutRate:4", "call:SetGuideImg:Loading", "wait:0.3", "call:Initialize", "call:set_ComNameVisible:false");
		Assert.Contains("wait:2: alpha=1.00 label=Connecting", log);
		Assert.Contains("Loading: alpha=0.60", log);
		Assert.Contains("wait:0.3: alpha=0.00 label=Loading bar=1 logo=False progress=False shown=False", log);
		Assert.EndsWith("alpha=1.00 label=Loading bar=0 logo=False progress=True shown=True\n", log);
	}

	[Fact]
	public void ChapterButtonSelectsAndCloseHides()
	{
		// An unknown button name such as X prints no chapter and plays no sound; only the step
		// line follows it.
		Assert.EndsWith("chapter = 3\nAudioSource play se/decide.mp3 (once)\n> call:OnClickChapterBtn:ChapterBtn3: shown=True\n> call:OnClickChapterBtn:X: "
			+ "shown=True\nAudioSource play se/cancel.mp3 (once)\n> call:OnClickCloseBtn: shown=False\n",
			Run(Server, "ChapterPopup", "call:OnClickChapterBtn:ChapterBtn3", "call:OnClickChapterBtn:X", "call:OnClickCloseBtn"));
	}

	[Fact]
	public void SoundLoadPlaysMusicLoopingAndEffectOnce()
	{
		string log = Run(Server, "audio_load", "bgm load", "se load");
		Assert.Contains("play bgm/main_theme.mp3 (loop)\n> bgm", log);
		Assert.Contains("play se/gaya.mp3 (once)\n> se", log);
	}

	[Fact]
	public void ScriptLoadConvertsTheFirstEntry()
	{
		// The second row has no colon, so ScriptConvert_NewFormat gives it an empty speaker.
		Assert.StartsWith("[Taro] Good morning.\n[] The door opens.\n[Hanako] You are late!\nconverted 3 lines\n> ",
			Run(Server, "script_load", "call:ScriptFileName:prologue"));
	}

	[Fact]
	public void ServerRepliesReachTheCallbackAndErrorsAreLogged()
	{
		// These are button labels, and Program keeps running frames until no ServerRequest
		// remains, so each callback prints before its step's line.
		string log = Run(Server, "server_test", "item list", "route update");
		Assert.Contains("item_list callback...\n{\"list\":", log);
		Assert.Contains("]}\n{\"item_id\":1,\"item_type\":\"recover_stamina\"}\n{\"item_id\":2,", log);
		Assert.Contains("{\"route_id\":\"59\",\"line\":\"111\",\"line_text\":\"山田太郎ですが何か？\"", log);
		Assert.StartsWith("request start_up error: Connection refused (127.0.0.1:1)\n> ", Run(NoServer, "server_test", "start up"));
	}

	[Fact]
	public void CommonResourcesAreDownloadedThenReadLocally()
	{
		// A fresh folder makes the first run download the clips, so the later NoServer run can
		// play sound only by reading those saved files.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Assert.EndsWith("play se/decide.mp3 (once)\n> key:Space: shown=True\nLoadLevel Home\n> Return Home: shown=True\n",
			Run(Server, "test_load", "common resource load", "key:Space", "Return Home"));
		Assert.True(File.Exists(Application.persistentDataPath + "/se/gaya.mp3"));
		Assert.StartsWith("> common resource load: shown=True\nAudioSource", Run(NoServer, "test_load", "common resource load", "key:Space"));
	}

	[Fact]
	public void TapPutsAMarkThatGoesThreeSecondsLater()
	{
		Assert.EndsWith("80: marks: 1 (120.0, 80.0, 0.0) x (0.5, 0.5, 1.0)\n> wait:2.8: marks: 1 (120.0, 80.0, 0.0) x (0.5, 0.5, 1.0)\n> wait:0.2: marks: 0\n",
			Run(Server, "test_position", "tap:120,80", "wait:2.8", "wait:0.2"));
	}
}
