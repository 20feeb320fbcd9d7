// Stand-in for the picture-of-the-day web site, reached as any client reaches it through an
// HTTP proxy (http_proxy=http://127.0.0.1:PORT). For a date up to today it answers
// .../apod/apYYMMDD.html with a page made from that date and .../apod/image/picYYMMDD.png
// with a picture drawn in a colour of that date; anything else gets 404.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs
{
	public class Site
	{
		private TcpListener listener;

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public Site(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		static void Main(string[] args)
		{
			new Site(int.Parse(args[0]));
			Thread.Sleep(Timeout.Infinite);
		}

		private void Serve()
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					try
					{
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream);
						string[] request = (reader.ReadLine() ?? "").Split(' ');
						while (!string.IsNullOrEmpty(reader.ReadLine())) {}
						Answer(stream, request.Length > 1 ? request[1] : "");
					}
					catch (IOException) {}
				}
			}
		}

		private void Answer(Stream stream, string url)
		{
			Match match = Regex.Match(url, @"/apod/(?:ap(\d{6})\.html|image/pic(\d{6})\.png)$");
			DateTime date;
			byte[] body = null;
			if (match.Success && DateTime.TryParseExact(match.Groups[1].Value + match.Groups[2].Value, "yyMMdd",
				CultureInfo.InvariantCulture, DateTimeStyles.None, out date) && date <= DateTime.Today)
				body = match.Groups[1].Success ? Encoding.UTF8.GetBytes(Page(date)) : Picture(date);
			string status = body == null ? "404 Not Found" : "200 OK";
			body = body ?? new byte[0];
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length
				+ "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}

		private static Color Colour(DateTime date)
		{
			return Color.FromArgb(date.Year % 100 * 2, date.Month * 20, date.Day * 8);
		}

		private static string Page(DateTime date)
		{
			string day = date.ToString("yyMMdd");
			return "<html>\n<head>\n<title> Picture of the day - Sky of "
				+ date.ToString("d MMMM yyyy", CultureInfo.InvariantCulture) + "\n</title>\n</head>\n<body>\n"
				+ "<center>\n<IMG SRC=\"image/pic" + day + ".png\">\n</center>\n"
				+ "<center>\n<b> Credit: </b> <a href=\"credit.html\">Stand-in</a>\n</center>\n<p>\n"
				+ "<b> Explanation: </b>\nThe sky of <a href=\"ap" + day + ".html\">" + date.ToString("yyyy-MM-dd")
				+ "</a>,\nin the colour " + ColorTranslator.ToHtml(Colour(date)) + ".\n\n<p> <center>\n</body>\n</html>\n";
		}

		private static byte[] Picture(DateTime date)
		{
			using (Bitmap bitmap = new Bitmap(64, 48))
			using (MemoryStream png = new MemoryStream())
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					graphics.Clear(Colour(date));
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}
	}
}
