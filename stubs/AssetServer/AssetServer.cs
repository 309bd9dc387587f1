// Stand-in of the game's asset server: not the real one. A small HTTP server on 127.0.0.1 (a free
// port) that serves the files of a local folder; a request for NAME.zip where the folder NAME exists
// gets that folder packed as a zip archive, the asset-bundle form the engine stand-in opens.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace FQStubs
{
	public class AssetServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly string root;

		public string Url { get; }

		public AssetServer(string folder)
		{
			root = Path.GetFullPath(folder);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Serve);
		}

		// The AssetServer folder above the current one, as the example and the tests run.
		public static string FindFolder()
		{
			for (string dir = Directory.GetCurrentDirectory(); dir != null; dir = Path.GetDirectoryName(dir)) {
				string p = Path.Combine(dir, "AssetServer");
				if (Directory.Exists(p) && !File.Exists(Path.Combine(p, "AssetServer.csproj"))) return p;
			}
			return "AssetServer";
		}

		async Task Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext c;
				try {
					c = await listener.GetContextAsync();
				} catch (Exception) {
					return;
				}
				byte[] data = Find(Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/'));
				c.Response.StatusCode = data == null ? 404 : 200;
				if (data != null) c.Response.OutputStream.Write(data, 0, data.Length);
				c.Response.Close();
			}
		}

		byte[] Find(string path)
		{
			string f = Path.GetFullPath(Path.Combine(root, path));
			if (!f.StartsWith(root)) return null;
			if (File.Exists(f)) return File.ReadAllBytes(f);
			string dir = f.EndsWith(".zip") ? f.Substring(0, f.Length - 4) : null;
			if (dir == null || !Directory.Exists(dir)) return null;
			MemoryStream m = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true)) {
				foreach (string e in Directory.GetFiles(dir)) zip.CreateEntryFromFile(e, Path.GetFileName(e));
			}
			return m.ToArray();
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
