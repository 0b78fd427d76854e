// Stand-in for the popup-ad server (www.ads.example): serves the files of a folder over HTTP on a loopback port,
// 404 for what is not there. The game reaches it as its proxy (http_proxy), so any host's path is served.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class PopupServer
{
	public static TcpListener Start(string folder, int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				Serve(client.GetStream(), folder);
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Serve(NetworkStream stream, string folder)
	{
		StreamReader reader = new StreamReader(stream);
		string path = new Uri(new Uri("http://localhost/"), reader.ReadLine().Split(' ')[1]).AbsolutePath;
		while (!string.IsNullOrEmpty(reader.ReadLine())) { }
		string file = Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/'));
		bool found = File.Exists(file);
		byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
		stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
		stream.Write(body);
	}
}
