/*
 * Runs the date, promotion, ad and sign-in scripts against local services. A stub server on a free
 * loopback port serves Data, or an HttpListener returns a fixed body. The tests check parsed
 * dates, saved PlayerPrefs, textures, scene changes and log lines. Servers are stopped inside a
 * test so later commands can check behaviour when nothing answers.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ServiceTests : Scene
{
	static readonly string Data = Path.Combine (AppContext.BaseDirectory, "../../../../stubs/BaasServer/data");
	/// <summary>
	/// The UTC date as yyyyMMdd, the form compared with today and TODAY.
	/// </summary>
	static readonly string Today = DateTime.UtcNow.ToString ("yyyyMMdd");

	/// <summary>
	/// Binding to port 0 lets the system choose a free port. The listener is stopped at once so the
	/// server can bind that port.
	/// </summary>
	static int FreePort ()
	{
		var t = new TcpListener (IPAddress.Loopback, 0);
		t.Start ();
		int port = ((IPEndPoint) t.LocalEndpoint).Port;
		t.Stop ();
		return port;
	}

	/// <summary>
	/// An opernurl object aimed at the local server, asking for promotion and moving to next
	/// afterwards.
	/// </summary>
	static string Promo (string name, int port, string next) => $@"add {name} opernurl
set {name}.opernurl.Baas_URL http://127.0.0.1:{port}
set {name}.opernurl.server_get promotion
set {name}.opernurl.Android_Game true
set {name}.opernurl.NEXTSCENE {next}
";

	[Fact]
	public void ServerTime ()
	{
		int port = FreePort ();
		var server = BaasServer.Serve (port, Data);
		Run ($@"add dm DateManager
set dm.DateManager.Baas_URL http://127.0.0.1:{port}
set dm.DateManager.server_get time
set dm.DateManager.server_get_ios none
set dm.DateManager.Android_Game true
set dm.DateManager.TestMode true
add ts TimeSet
frame 2");
		var dm = Get<DateManager> ("dm");
		var now = DateTime.UtcNow;
		Assert.True (dm.TimeActive);
		Assert.Equal (Today, dm.today);
		Assert.Equal (new[] { now.Year, now.Month, now.Day }, new[] { dm.Now_Year, dm.Now_Month, dm.Now_Day });
		Assert.True (Logged ("log " + DateTime.Today.ToString ("yyyyMMdd")));

		// With Android_Game false, server_get_ios none makes the retry fail and time makes it
		// succeed. After server.Stop the retry fails.
		Run (@"set dm.DateManager.Android_Game false
gui ResTime
frame 2");
		Assert.False (dm.TimeActive);
		Run (@"set dm.DateManager.server_get_ios time
gui ResTime
frame 2");
		Assert.True (dm.TimeActive);
		server.Stop ();
		Run (@"gui ResTime
frame 2");
		Assert.False (dm.TimeActive);
	}

	[Fact]
	public void Promotion ()
	{
		int port = FreePort ();
		var server = BaasServer.Serve (port, Data);
		Run (Promo ("promo", port, "lobby") + "frame 3");
		// Three frames let the promotion load, saving TODAY and a texture.
		Assert.Equal (Today, PlayerPrefs.GetString ("TODAY"));
		Assert.NotNull (Get<UITexture> ("promo.uitexture").mainTexture);
		// After intoad, 860 frames open the promotion link but load no scene; 50 more frames load
		// NEXTSCENE.
		Run (@"send promo intoad
frame 860");
		Assert.Contains (Engine.log, l => l.StartsWith ("open https://example.com/promotion/"));
		Assert.Null (Engine.level);
		Run ("frame 50");
		Assert.Equal ("lobby", Engine.level);

		// exitbtn goes straight to NEXTSCENE. With the server stopped, an unused port also ends in
		// NEXTSCENE within two frames.
		Run (Promo ("x", port, "shop") + "frame 3\nsend x exitbtn");
		Assert.Equal ("shop", Engine.level);
		server.Stop ();
		Run (Promo ("y", FreePort (), "robby") + "frame 2");
		Assert.Equal ("robby", Engine.level);
	}

	[Fact]
	public void DatesPadded ()
	{
		int port = FreePort ();
		var l = new HttpListener ();
		l.Prefixes.Add ($"http://127.0.0.1:{port}/");
		l.Start ();
		// The fixed timestamp has a single-digit month and day, so the expected strings check zero
		// padding.
		var body = Encoding.UTF8.GetBytes ("{\"timestamp\": " + new DateTimeOffset (2024, 3, 5, 9, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds () + ", \"entities\": [{}]}");
		// Answers every request with the same body until Stop makes GetContext throw, which the
		// empty catch ends.
		Task.Run (() => { try { while (true) l.GetContext ().Response.Close (body, false); } catch { } });
		Run ($@"add dm DateManager
set dm.DateManager.Baas_URL http://127.0.0.1:{port}
add promo opernurl
set promo.opernurl.Baas_URL http://127.0.0.1:{port}
frame 3");
		l.Stop ();
		Assert.Equal ("20240305", Get<DateManager> ("dm").today);
		Assert.Equal ("20240305", PlayerPrefs.GetString ("TODAY"));
	}

	[Fact]
	public void Ads ()
	{
		// Each of 501 TestAD objects requests an interstitial. The 500 with the default persent
		// are expected not to show, so the single shown line comes from the one at 100.
		Run (@"add ads Admob_Main Hide_Banner Out_Banner
set ads.Admob_Main.BannerAdmob BANNER
add warn NoAdsInUnityEditorWarningLogic GUIText
set warn.NoAdsInUnityEditorWarningLogic.displayWarningText true
add plain NoAdsInUnityEditorWarningLogic GUIText
" + string.Concat (Enumerable.Repeat ("add never TestAD\n", 500)) + @"add always TestAD
set always.TestAD.persent 100
set always.TestAD.InterstitalADMOB INTER
frame 2");
		// The banner is created with its size and position, then hidden and shown, in that order.
		Assert.Equal (new[] { "AdMob banner BANNER phone320x50 BottomCenter", "AdMob banner hidden", "AdMob banner shown" }, Engine.log.Where (l => l.StartsWith ("AdMob banner")));
		Assert.Equal (501, Engine.log.Count (l => l.StartsWith ("AdMob interstitial requested")));
		Assert.True (Logged ("AdMob interstitial requested INTER"));
		Assert.Single (Engine.log, "AdMob interstitial shown");
		// displayWarningText true turns the text red; otherwise it stays white.
		Assert.Equal (Color.red, Get<GUIText> ("warn").color);
		Assert.Equal (Color.white, Get<GUIText> ("plain").color);
	}

	[Fact]
	public void PlayGames ()
	{
		// signedIn is a private static that persists across tests, so reflection resets it.
		var signedIn = typeof (PlayGameServices).GetField ("signedIn", BindingFlags.NonPublic | BindingFlags.Static);
		signedIn.SetValue (null, false);
		Run (@"add login Google_Login
add ws WORLDSCORE
frame
send ws worldscore
add login2 Google_Login
frame");
		signedIn.SetValue (null, false);
		Run ("send ws worldscore");
		// The second login adds no sign-in line. Once signedIn is cleared, worldscore signs in
		// again instead of showing leaderboards.
		Assert.Equal (new[] { "Play Games signed in", "Play Games leaderboards", "Play Games signed in" }, Engine.log.Where (l => l.StartsWith ("Play")));
	}
}
