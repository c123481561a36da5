// Stand-in for the BaaS file service that DateManager and opernurl read (the real server can't be had).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class BaasServer
{
	public static HttpListener Serve (int port, string folder)
	{
		var listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		listener.Start ();
		new Thread (() => {
			while (listener.IsListening)
				try { Answer (listener.GetContext (), folder); } catch { }
		}) { IsBackground = true }.Start ();
		return listener;
	}

	static void Answer (HttpListenerContext c, string folder)
	{
		var p = c.Request.Url.AbsolutePath.Split ('/');
		byte[] body = null;
		if (c.Request.HttpMethod == "GET" && p.Length is 3 or 4 && p[1] == "file" && (p.Length == 3 || p[3] == "data")) {
			var f = Path.Combine (folder, Path.GetFileName (Uri.UnescapeDataString (p[2])));
			if (File.Exists (f) && p.Length == 4)
				body = File.ReadAllBytes (f);
			if (File.Exists (f) && p.Length == 3) {
				c.Response.ContentType = "application/json";
				body = Encoding.UTF8.GetBytes ("{\"timestamp\": " + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds () + ", \"entities\": [" + File.ReadAllText (f) + "]}");
			}
		}
		c.Response.StatusCode = body == null ? 404 : 200;
		c.Response.Close (body ?? new byte[0], true);
	}

	static void Main (string[] args)
	{
		Serve (int.Parse (args[0]), args[1]);
		Console.WriteLine ("BaaS stand-in on http://127.0.0.1:" + args[0] + " serving " + args[1]);
		Thread.Sleep (Timeout.Infinite);
	}
}
