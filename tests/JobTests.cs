using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GadgetIDJ;
using Microsoft.Win32;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Port 0 lets the system pick a free port; Build reads it back through Port for the proxy.
	/// </summary>
	static readonly Stubs.Site site = new Stubs.Site(0);
	/// <summary>
	/// The wallpaper path in the key is expected to be this absolute path, not the relative name.
	/// </summary>
	static readonly string Actu = Path.GetFullPath("actu.bmp");

	// Now and then Mono's WinForms fails to open the display just after libgdiplus has opened and
	// closed one of its own; a connection held open from the start avoids it.
	[System.Runtime.InteropServices.DllImport("libX11.so.6")]
	static extern IntPtr XOpenDisplay(IntPtr name);

	static JobTests()
	{
		XOpenDisplay(IntPtr.Zero);
	}

	// Plays the site for the next requests, one answer each, in place of the stand-in until the next Build.
	static void Serve(params string[] answers)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(() =>
		{
			foreach (string answer in answers)
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream());
					// Only the request headers are read, up to the blank line; the answer does not
					// depend on the request.
					while (!string.IsNullOrEmpty(reader.ReadLine())) {}
					// Content-Length counts characters, which matches the byte count only because
					// the answer is ASCII.
					byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length
						+ "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n" + answer);
					client.GetStream().Write(reply, 0, reply.Length);
				}
			// After the last answer the listener stops, so any further request through this proxy
			// fails to connect.
			listener.Stop();
		}) { IsBackground = true }.Start();
	}

	static string Title(DateTime date)
	{
		return "Sky of " + date.ToString("d MMMM yyyy", CultureInfo.InvariantCulture);
	}

	static T Field<T>(Form1 form, string name)
	{
		// A name with no such field makes GetField return null, and the GetValue call then throws.
		return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	static void Click(Form1 form, string item)
	{
		Field<ToolStripItem>(form, item).PerformClick();
	}

	/// <summary>
	/// The order is WallPaper, WallpaperStyle, TileWallpaper, matching the arrays the tests compare
	/// against.
	/// </summary>
	static string[] Desktop()
	{
		RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop");
		return new[] { (string)key.GetValue("WallPaper"), (string)key.GetValue("WallpaperStyle"), (string)key.GetValue("TileWallpaper") };
	}

	// Earlier forms' CBackground finalizers write their original key back, so they run first.
	static Form1 Build(string style = "0", string tile = "0")
	{
		GC.Collect();
		GC.WaitForPendingFinalizers();
		WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", site.Port);
		RegistryKey key = Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop");
		key.SetValue("WallPaper", "orig.bmp");
		key.SetValue("WallpaperStyle", style);
		key.SetValue("TileWallpaper", tile);
		key.Close();
		return new Form1();
	}

	static Form1 Start(string style = "0", string tile = "0")
	{
		Form1 form = Build(style, tile);
		// The file is deleted after the form is built, so finding it afterwards shows it was
		// written while the form was shown.
		File.Delete("actu.bmp");
		form.Show();
		// Pending messages are handled here, so the handlers that run on showing finish before the
		// checks.
		Application.DoEvents();
		return form;
	}

	[Fact]
	public void StartShowsTodaysPictureStretched()
	{
		using (Form1 form = Start())
		{
			Assert.True(File.Exists("actu.bmp"));
			Assert.Equal(new[] { Actu, "2", "0" }, Desktop());
			Assert.Equal(Title(DateTime.Today), Field<NotifyIcon>(form, "NotifyIcon").Text);
		}
	}

	[Fact]
	public void InformationsShowsPictureTitleAndText()
	{
		using (Form1 form = Start())
		{
			Click(form, "Infos");
			Assert.Equal(Title(DateTime.Today), form.Text);
			Assert.StartsWith("The sky of " + DateTime.Today.ToString("yyyy-MM-dd") + ", in the colour #", Field<TextBox>(form, "textBox1").Text);
			Assert.DoesNotContain("<", Field<TextBox>(form, "textBox1").Text);
			Assert.NotNull(Field<PictureBox>(form, "pictureBox1").Image);
			// A "<" that no ">" follows stays, and the text is not read forever.
			string text = null;
			// The call runs on its own background thread, so a loop that never ends fails the
			// five-second Join instead of hanging the run.
			Thread strip = new Thread(() => text = (string)typeof(CBackground).GetMethod("removeAnchor", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form.wallpaper, new object[] { "a <b>x</b> < c" })) { IsBackground = true };
			strip.Start();
			Assert.True(strip.Join(5000));
			Assert.Equal("a x < c", text);
		}
	}

	// A shown window's state comes from the window manager, which Xvfb lacks, so the form stays unshown.
	[Fact]
	public void ReduireMinimizesAndReleasesPicture()
	{
		using (Form1 form = Build())
		{
			// The form is never shown, so sauver is called directly before Infos.
			form.wallpaper.sauver();
			Click(form, "Infos");
			Assert.NotNull(Field<PictureBox>(form, "pictureBox1").Image);
			// Button.PerformClick does nothing on a button that cannot be selected, as in an
			// unshown form, so OnClick is invoked directly.
			typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Field<Button>(form, "Minimize"), new object[] { EventArgs.Empty });
			Assert.Equal(FormWindowState.Minimized, form.WindowState);
			Assert.False(form.ShowInTaskbar);
			Assert.Null(Field<PictureBox>(form, "pictureBox1").Image);
		}
	}

	[Fact]
	public void StyleSetsKeyAndMenuChecksCurrentStyle()
	{
		using (Form1 form = Start("2", "1"))
		{
			// Starting from style 2 with tile 1, each item writes its own pair: Centre 0/0, Repete
			// 1/1, Etire 2/0.
			Click(form, "Centre");
			Assert.Equal(new[] { Actu, "0", "0" }, Desktop());
			Click(form, "Repete");
			Assert.Equal(new[] { Actu, "1", "1" }, Desktop());
			Click(form, "Etire");
			Assert.Equal(new[] { Actu, "2", "0" }, Desktop());
			Click(form, "Ancien");
			ContextMenuStrip menu = Field<ContextMenuStrip>(form, "contextMenu");
			// Showing the menu makes its check marks update. After Ancien they follow the original
			// key, and style 2 with tile 1 counts as Repete.
			menu.Show(form, Point.Empty);
			menu.Close();
			Assert.True(Field<ToolStripMenuItem>(form, "Repete").Checked);
			Assert.False(Field<ToolStripMenuItem>(form, "Etire").Checked);
		}
	}

	[Fact]
	public void PrecedenteAndSuivanteMoveByOneDayButNotPastToday()
	{
		using (Form1 form = Start())
		{
			Click(form, "Previous");
			Assert.Equal(Title(DateTime.Today.AddDays(-1)), form.wallpaper.titre);
			Click(form, "Next");
			Assert.Equal(Title(DateTime.Today), form.wallpaper.titre);
			// Next is ignored on today's picture, so the Previous that follows lands on yesterday,
			// not on today.
			Click(form, "Next");
			Click(form, "Previous");
			Assert.Equal(Title(DateTime.Today.AddDays(-1)), form.wallpaper.titre);
		}
	}

	[Fact]
	public void AujourdhuiFetchesTodayAgain()
	{
		using (Form1 form = Start())
		{
			Click(form, "Previous");
			Click(form, "Today");
			Assert.Equal(Title(DateTime.Today), form.wallpaper.titre);
		}
	}

	[Fact]
	public void AncienPutsOriginalBack()
	{
		using (Form1 form = Start())
		{
			Click(form, "Ancien");
			Assert.Equal(new[] { "orig.bmp", "0", "0" }, Desktop());
			Assert.Equal("Wallpaper de windows", Field<NotifyIcon>(form, "NotifyIcon").Text);
		}
	}

	[Fact]
	public void TrayLeftClickTogglesOriginalAndToday()
	{
		using (Form1 form = Start())
		{
			NotifyIcon icon = Field<NotifyIcon>(form, "NotifyIcon");
			MethodInfo click = typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
			// No real tray click is possible here, so the icon's protected click handler is
			// invoked with a left-button event.
			click.Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			Assert.Equal("orig.bmp", Desktop()[0]);
			click.Invoke(icon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			// Switching back to the picture also brings back the stretched style, not the original
			// one.
			Assert.Equal(new[] { Actu, "2", "0" }, Desktop());
			Assert.Equal(Title(DateTime.Today), icon.Text);
		}
	}

	// Mono keeps a tray icon, and through it the form, alive until exit, so the exit's finalizer is called here.
	[Fact]
	public void QuitterDeletesPictureClosesAndExitPutsOriginalBack()
	{
		Form1 form = Start();
		Click(form, "Quitter");
		// Quitter also removes the downloaded picture and closes the form.
		Assert.False(File.Exists("actu.bmp"));
		Assert.True(form.IsDisposed);
		form = Start();
		Field<Button>(form, "quit").PerformClick();
		Assert.True(form.IsDisposed);
		typeof(CBackground).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.wallpaper, null);
		Assert.Equal(new[] { "orig.bmp", "0", "0" }, Desktop());
	}

	[Fact]
	public void UnreachablePageOrPictureAndOutOfRangeStyleChangeNothing()
	{
		using (Form1 form = Build())
		{
			Assert.Equal("", form.wallpaper.GetImage(DateTime.Today.AddDays(1)));
			// A page without its credit line, then a page whose picture is not one.
			Serve("<IMG SRC=\"p.png\">\n- Lost\n");
			Click(form, "Today");
			// The first answer serves the page and the second the picture request.
			Serve("<IMG SRC=\"p.png\">\n- Sky\nCredit: Me\n</center>\n<b> Explanation: </b>\nText\n\n<p> <center>", "not a picture");
			Click(form, "Today");
			// Both failed fetches leave the original wallpaper's title and text in place.
			Assert.Equal("Wallpaper de windows", form.wallpaper.titre);
			Assert.Equal("Le bon vieux wallpaper de Windows", form.wallpaper.infos);
			// Values outside 0 to 2 are ignored: settings keeps its original 0 and the key is not
			// rewritten.
			form.wallpaper.settings = 3;
			form.wallpaper.settings = -1;
			Assert.Equal(0, form.wallpaper.settings);
			Assert.Equal(new[] { "orig.bmp", "0", "0" }, Desktop());
		}
	}

	[Theory]
	[InlineData("2", "1", 1)]
	[InlineData("0", "0", 0)]
	[InlineData("6", "0", 2)]
	public void OriginalStyleIsReadFromKey(string style, string tile, int settings)
	{
		using (Form1 form = Build(style, tile))
			Assert.Equal(settings, form.wallpaper.settings);
	}
}
