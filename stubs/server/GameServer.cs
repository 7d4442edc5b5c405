// Stand-in for the game and resource server at SERVER_URL: GET serves files/, POST /<api> echoes the
// form as JSON, item_list with the "list" of items.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Web;

public static class GameServer
{
	public static void Main()
	{
		Start(Environment.GetEnvironmentVariable("SERVER_URL"));
		Thread.Sleep(Timeout.Infinite);
	}

	public static void Start(string url)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
	}

	static void Answer(HttpListenerContext context)
	{
		string name = context.Request.Url.AbsolutePath, file = AppContext.BaseDirectory + "files" + name;
		byte[] body = new byte[0];
		if (context.Request.HttpMethod == "GET")
		{
			if (File.Exists(file)) body = File.ReadAllBytes(file);
			else context.Response.StatusCode = 404;
		}
		else
		{
			var fields = new Dictionary<string, object>();
			var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			foreach (string key in form) fields[key] = form[key];
			if (name == "/item_list") fields["list"] = JsonDocument.Parse(File.ReadAllText(AppContext.BaseDirectory + "items.json")).RootElement;
			body = JsonSerializer.SerializeToUtf8Bytes(fields, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
		context.Response.OutputStream.Write(body);
		context.Response.Close();
	}
}
