/*
 * Runs the game as one or more devices that share a Parse data folder. The tests check the login
 * buttons, lives asked and sent between friends, friends' scores on the map, the push sent to a
 * beaten friend, and progress saved to and restored from Parse. The constructor points
 * FARM_PARSE_DIR at a fresh temporary folder. Device resets the runtime and logs out, then gives
 * the next device its own save folder, user and friend through environment variables and starts
 * the game. Calls to Device within one test act as turns on different phones, one after another,
 * sharing data only through that folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>Facebook, friends and cloud save: two local users who are friends share one Parse folder.</summary>
public class FacebookTests : GameTest
{
	/// <summary>
	/// Each test instance gets its own GUID-named Parse folder, so Parse data never carries over
	/// from one test to the next.
	/// </summary>
	readonly string shared = Path.Combine(Path.GetTempPath(), "farmparse-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// This list is static because Device is static. Dispose deletes the folders in it and then
	/// empties the list.
	/// </summary>
	static readonly System.Collections.Generic.List<string> devices = new System.Collections.Generic.List<string>();

	public FacebookTests() { Environment.SetEnvironmentVariable("FARM_PARSE_DIR", shared); }

	public override void Dispose()
	{
		Environment.SetEnvironmentVariable("FARM_PARSE_DIR", null);
		Environment.SetEnvironmentVariable("FARM_USER", null);
		Environment.SetEnvironmentVariable("FARM_FRIENDS", null);
		base.Dispose();
		// The folders are deleted only after base.Dispose has reset the runtime. The shared folder
		// is appended so that it is removed together with the device folders.
		foreach (string dir in devices.Append(shared))
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
		devices.Clear();
	}

	/// <summary>The game starts on another phone: its own save folder, user and friends.</summary>
	static void Device(string user, string friend)
	{
		// The reset and the logout come first, so neither the previous device's scene nor its
		// Facebook session carries into the next device.
		Runtime.Reset();
		if (FB.IsLoggedIn) FB.Logout();
		devices.Add(Path.Combine(Path.GetTempPath(), "farmtest-" + user + "-" + Guid.NewGuid().ToString("N")));
		// The newest entry is the folder just added, so each device saves into a fresh folder of
		// its own.
		Environment.SetEnvironmentVariable("FARM_SAVE_DIR", devices[devices.Count - 1]);
		Environment.SetEnvironmentVariable("FARM_USER", user);
		Environment.SetEnvironmentVariable("FARM_FRIENDS", friend);
		StartGame();
	}

	static void Settle(float seconds = 0.2f) { Wait(seconds); }

	static void ToMap()
	{
		// Marks the help as seen, as OpenMap does when seenHelp is true.
		PlayerPrefs.SetInt(StoreManager.NewUSer_count, 1);
		Tap("play_btn");
		RunTo("farm_levelselection");
		Settle(2.1f);
	}

	static void WinLevel1(int score)
	{
		PlayLevel(1);
		Do("score " + score);
		// Swaps are repeated until WinningConditions reports game over, capped at 15 so that a
		// level that never ends cannot loop forever.
		for (int i = 0; i < 15 && !WinningConditions.obj.isGameOver; i++) Do("swap 0 7 0 6");
		Settle(3.5f);
	}

	[Fact]
	public void LoginButtonsSayConnectThenDisconnectAndActOnWhatWasAskedBeforeLogin()
	{
		Device("alice", "bob");
		Assert.Equal("Connect", Find("LoginText").GetComponent<TextMesh>().text);
		Tap("FBConnect");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("alice", FB.UserId);
		Assert.Equal("Disconnect", Find("LoginText").GetComponent<TextMesh>().text);
		Assert.False(Active("FBConnect"));
		Assert.Equal("alice", ParseUser.CurrentUser.Get<string>("FBUserID"));

		// Logging out first means the later GetLives tap is the one that logs in. The test can
		// then check that the action asked for before login still happens after it.
		FB.Logout();
		ToMap();
		Tap("lives_btn");
		Wait(1.5f);
		FBLoginButton getLives = Find("GetLives").GetComponent<FBLoginButton>();
		Assert.Equal("Get Lives", getLives.LoginText.text);
		Tap("GetLives");
		Assert.True(FB.IsLoggedIn);
		Assert.True(ExitPage.Obj.BG.activeSelf);
		Assert.True(FBMainMenu.IsFBPopupOpened);
		Do("key Escape"); Wait(1);
		Assert.Equal(30f, ExitPage.Obj.FriendListPopup.transform.position.y, 1);
		Tap("fb_ask_lives");
		Assert.Contains("kk Show fb friends list here in popup", Log);

		Tap("InviteFriends");
		Assert.True(ExitPage.Obj.InviteBG.activeSelf);
		Assert.False(ExitPage.Obj.BG.activeSelf);
		Tap("Exit_Invite");
		Assert.Contains("[facebook] invite friends", Log);
		Tap("InviteClose"); Wait(0.3f);
		Assert.False(ExitPage.Obj.InviteBG.activeSelf);
		Assert.False(FBMainMenu.IsFBPopupOpened);
		Assert.NotEqual(ExitPage.Obj.FriendListPopup, BackButton.CurrentPopup);
		NoExceptions();
	}

	[Fact]
	public void FriendsAskSendAndAcceptLives()
	{
		// SelectAll switches between selecting and deselecting every friend. The first send after
		// it therefore reaches 0 friends, and the second reaches 1.
		Device("bob", "alice");
		Tap("FBConnect");
		ToMap();
		Tap("lives_btn"); Wait(1.5f);
		Tap("GetLives");
		Assert.Equal("Deselect All", Text("SelectAllTxt"));
		Tap("AskLivesTab");
		Tap("SendLives");
		Assert.Contains("[toast] Asked 1 friends", Log);
		Tap("SendLivesTab");
		Tap("SelectAll");
		Assert.Equal("Select All", Text("SelectAllTxt"));
		Tap("SendLives");
		Assert.Contains("[toast] Sent lives to 0 friends", Log);
		Tap("SelectAll");
		Tap("SendLives");
		Assert.Contains("[toast] Sent lives to 1 friends", Log);
		Assert.Equal(1, Farm_shop.SendLives_task);

		// The other device starts with 3 lives and sees two requests: the ask and the send.
		// Accepting one raises lives to 4 and leaves one request, which the SEND tap then answers.
		Device("alice", "bob");
		PlayerPrefs.SetInt(StoreManager.TotalLifes, 3);
		Tap("FBConnect");
		Settle(0.5f);
		Assert.Equal(2, FBMainMenu.Instance.NoOfRequests);
		ToMap();
		Assert.Equal("2", Text("messages_count"));
		Tap("FBMessages");
		Assert.Equal("ACCEPT", Text("SendLivesTxt"));
		Tap("SendLives");
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		Assert.Equal(1, FBMainMenu.Instance.NoOfRequests);
		Assert.Equal("SEND", Text("SendLivesTxt"));
		Tap("SendLives");
		Assert.Contains("[toast] Sent lives to 1 friends", Log);
		Assert.Equal("", Text("messages_count"));
		Do("key Escape"); Wait(1);
		Tap("lives_btn"); Wait(1.5f);
		Tap("GetLives"); Wait(0.1f);
		Assert.Equal("SEND", Text("SendLivesTxt"));

		// Back on the first device, one request is waiting: the lives sent from the other side.
		Device("bob", "alice");
		Tap("FBConnect");
		Settle(0.5f);
		Assert.Equal(1, FBMainMenu.Instance.NoOfRequests);
	}

	[Fact]
	public void FriendsScoresShowForALevelFriendsStandOnTheMapAndABeatenFriendIsTold()
	{
		Device("bob", "alice");
		Tap("FBConnect");
		Settle(1.5f);
		ToMap();
		WinLevel1(400);
		Assert.Equal(400, ParseUser.CurrentUser.Get<int>("level1"));

		Device("alice", "bob");
		Tap("FBConnect");
		Settle(0.5f);
		ToMap();
		// The friend's icon must stand exactly where the Level2 tile is.
		Assert.Equal(Find("Level2").transform.position, Find("FriendOnMap(Clone)").transform.position);
		WinLevel1(600);
		Settle(6);
		Assert.Equal(2, Find("LevelSlider").transform.childCount);
		Assert.True(LcAnim.IsFBscoreBeated);
		Assert.Equal("bob", SliderControlHorizontal.beatedPersonName);
		// The push server named by the game is served here, through the proxy setting.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		IWebProxy proxy = HttpClient.DefaultProxy;
		// A loopback listener on a port picked by the system becomes the HttpClient default proxy,
		// so the game's push request arrives here. The task reads only the request line and
		// answers 200 with the body ok. The old proxy is put back in the finally block.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		var request = server.AcceptTcpClientAsync().ContinueWith(t =>
		{
			var stream = t.Result.GetStream();
			string line = new StreamReader(stream).ReadLine();
			byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
			stream.Write(reply, 0, reply.Length);
			t.Result.Close();
			return line;
		});
		try
		{
			Tap("LC_Close");
			Settle(2);
			Assert.True(Active("FBBeatenPopup"));
			Assert.Equal("400", Text("FrndScoreText"));
			Assert.Equal("bob", Text("beatedName"));
			// Polls for up to 300 rounds, each sleeping 10 ms and running 0.02 s of frames, until
			// the push log line appears.
			for (int i = 0; i < 300 && !Log.Exists(l => l.StartsWith("balatm sent idiot push")); i++) { System.Threading.Thread.Sleep(10); Wait(0.02f); }
		}
		finally { HttpClient.DefaultProxy = proxy; server.Stop(); }
		Assert.Contains("balatm sent idiot push....True ok", Log);
		// The request line carries the beaten friend's device token, this user's name, the new
		// score of 600 and level 1.
		Assert.Equal("GET http://push.example/mobilegames/pushwoosh_farmparadise.php?histoken=device-bob&hisname=alice&hisscore=600&hislevel=1 HTTP/1.1", request.Result);

		Do("key Escape");
		RunTo("farm_levelselection", 1000);
		Settle(3);
		// Escape on Level1's board must close the board and stay on the map.
		Do("click Level1"); Settle(1.5f);
		Do("key Escape"); Settle();
		Assert.False(Active("target_board"));
		Assert.Equal("farm_levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void FriendsScoresThatFailToLoadLeaveNoLoadingText()
	{
		Device("bob", "alice");
		Tap("FBConnect");
		Settle(1.5f);
		ToMap();
		// Writing "{" makes the shared user file invalid JSON, so loading friends' scores fails.
		// The board must still open with the loading text hidden.
		File.WriteAllText(Path.Combine(shared, "_User.json"), "{");
		Do("click Level1"); Settle(3);
		Assert.True(Active("target_board"));
		Assert.False(Active("loadingFrndsTxt"));
		Assert.Contains(Log, l => l.StartsWith("friends' scores not loaded"));
	}

	[Fact]
	public void ProgressAndAnalyticsAreSavedToParseAndStarsComeBackFromIt()
	{
		Device("alice", "bob");
		Tap("FBConnect");
		ToMap();
		WinLevel1(600);
		ParseUser me = ParseUser.CurrentUser;
		Assert.Equal(600, me.Get<int>("level1"));
		Assert.Equal(2, me.Get<int>(StoreManager.levelsUnlockedStr));
		Assert.StartsWith("3", me.Get<string>(StoreManager.levelstarsStr));
		// Exactly one LevelLoads object is expected, and it counts one load of level 1 under L1.
		ParseObject loads = ParseObject.GetQuery("LevelLoads").FindAsync().Result.Single();
		Assert.Equal(1, loads.Get<int>("L1"));
		Assert.Contains(ParseObject.GetQuery("_Event").FindAsync().Result, e => e.Get<string>("etype") == "LC");

		// The stars and the unlock count are changed on the Parse user, and the local stars key is
		// deleted. The values read after returning to the map can then only have come from Parse.
		me[StoreManager.levelstarsStr] = "23";
		me[StoreManager.levelsUnlockedStr] = 3;
		me.SaveAsync();
		PlayerPrefs.DeleteKey(StoreManager.levelstarsStr);
		Tap("LC_Close");
		RunTo("farm_levelselection");
		Settle(2);
		Assert.StartsWith("23", PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));

		Do("add parseSample sample");
		Settle();
		Assert.Contains(ParseUser.Query.FindAsync().Result, u => u.Username == "jdoe_Test2");
		Assert.Contains(Log, l => l.StartsWith("results:::"));

		// A new device for the same user has a different ParseUser until login. Login matches it
		// to the earlier user's object and loads that progress back, which unlocks Level3.
		Device("alice", "bob");
		Assert.NotEqual(me.ObjectId, ParseUser.CurrentUser.ObjectId);
		Tap("FBConnect");
		Assert.Equal(me.ObjectId, ParseUser.CurrentUser.ObjectId);
		ToMap();
		Assert.StartsWith("23", PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal("Unlock", Find("Level3").GetComponent<MeshRenderer>().material.name);
	}
}
