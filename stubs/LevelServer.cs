// Stand-in for the game's level server (not rebuilt): a small HTTP server on localhost (this machine) that keeps published levels as files in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Web;

/// <summary>
/// POST publish (form fields name, data) → a new 6-character code; GET level?code=CODE → the data
/// (404 "unknown code"); GET list → {"levels":[{"uname","levelname","stars","played"}, ...]} in
/// publish order. In the folder: index.txt (the codes in publish order), CODE.name and CODE.data.
/// </summary>
public sealed class LevelServer
{
	const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	readonly string folder;
	readonly int port;
	readonly object gate = new object();
	readonly Random random = new Random();
	HttpListener listener;
	Thread thread;

	public LevelServer(string folder, int port)
	{
		this.folder = folder;
		this.port = port != 0 ? port : FreePort();
		Directory.CreateDirectory(folder);
	}

	public string Url { get { return "http://localhost:" + port + "/"; } }

	static int FreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int p = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return p;
	}

	public void Start()
	{
		if (listener != null) return;
		listener = new HttpListener();
		listener.Prefixes.Add(Url);
		listener.Start();
		HttpListener l = listener;
		thread = new Thread(() => Serve(l)) { IsBackground = true, Name = "LevelServer" };
		thread.Start();
	}

	public void Stop()
	{
		if (listener == null) return;
		listener.Close();
		listener = null;
		thread.Join(2000);
		thread = null;
	}

	void Serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = l.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			catch (InvalidOperationException) { return; }
			ThreadPool.QueueUserWorkItem(_ => Handle(context));
		}
	}

	void Handle(HttpListenerContext context)
	{
		int status = 200;
		string body, type = "text/plain; charset=utf-8";
		try
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath.Trim('/');
			if (request.HttpMethod == "POST" && path == "publish")
			{
				string form;
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) form = reader.ReadToEnd();
				var fields = HttpUtility.ParseQueryString(form, Encoding.UTF8);
				if (fields["data"] == null) { status = 400; body = "missing data"; }
				else body = Publish(fields["name"] ?? string.Empty, fields["data"]);
			}
			else if (request.HttpMethod == "GET" && path == "level")
			{
				string data = Fetch(request.QueryString["code"]);
				if (data == null) { status = 404; body = "unknown code"; }
				else body = data;
			}
			else if (request.HttpMethod == "GET" && path == "list")
			{
				body = List();
				type = "application/json; charset=utf-8";
			}
			else { status = 404; body = "not found"; }
		}
		catch (Exception ex) { status = 500; body = ex.Message; }
		try
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
		catch (Exception) { }
	}

	string IndexPath { get { return Path.Combine(folder, "index.txt"); } }
	List<string> Codes() { return File.Exists(IndexPath) ? File.ReadAllLines(IndexPath).Where(c => c.Length > 0).ToList() : new List<string>(); }

	string Publish(string name, string data)
	{
		lock (gate)
		{
			var taken = new HashSet<string>(Codes());
			string code;
			do code = new string(Enumerable.Range(0, 6).Select(_ => Alphabet[random.Next(Alphabet.Length)]).ToArray());
			while (taken.Contains(code) || File.Exists(Path.Combine(folder, code + ".data")));
			File.WriteAllText(Path.Combine(folder, code + ".data"), data, Encoding.UTF8);
			File.WriteAllText(Path.Combine(folder, code + ".name"), name, Encoding.UTF8);
			File.AppendAllLines(IndexPath, new[] { code });
			return code;
		}
	}

	string Fetch(string code)
	{
		code = (code ?? string.Empty).Trim().ToUpperInvariant();
		if (code.Length != 6 || code.Any(c => Alphabet.IndexOf(c) < 0)) return null;
		lock (gate)
		{
			string file = Path.Combine(folder, code + ".data");
			return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : null;
		}
	}

	string List()
	{
		lock (gate)
		{
			var levels = Codes().Select(code => new
			{
				uname = File.ReadAllText(Path.Combine(folder, code + ".name"), Encoding.UTF8),
				levelname = code,
				stars = 5,
				played = "0",
			}).ToList();
			return JsonSerializer.Serialize(new { levels }, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
	}
}
