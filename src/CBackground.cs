/*
 * Switches the desktop wallpaper between the one found at startup and a picture of the day fetched
 * from a web page for a chosen date. The constructor reads the original path and style from the
 * registry. sauver gets the picture through GetImage and saves it as a bitmap. changer then writes
 * the current path and style to the registry and passes them on to the desktop. sauver never
 * applies the picture itself, so callers follow it with changer. The tray icon text shows progress
 * and the current title.
 */
using System;
namespace GadgetIDJ
{
	using Microsoft.Win32;
	public class CBackground
	{
		private bool _type = true; //false = ancien wallpaper, true nouveau
		private int _settings_actu = 2; //0 = centré, 1 = répété, 2 = étiré
		private string _titre_actu = "";
		private string _infos_actu = "";
		private string _lien_actu = "";

		/// <summary>
		/// Wallpaper path found at startup, put back by Reset and the finalizer.
		/// </summary>
		private string lien_ancien;
		/// <summary>
		/// Style code from 0 to 2 read at startup, put back by Reset and the finalizer.
		/// </summary>
		private int settings_ancien;
		/// <summary>
		/// Date of the picture to fetch; moved by AddDate and reset to now by ResetDate and Reset.
		/// </summary>
		private System.DateTime date_actu;
		private System.Windows.Forms.NotifyIcon icon;

		public bool type
		{
			get { return this._type; }
			// Setting the property reapplies the wallpaper at once through changer.
			set { this._type=value; changer();}
		}
		public int settings
		{
			get {return this._settings_actu;}
			// Values outside 0 to 2 are ignored and nothing is reapplied.
			set {if((value>=0)&&(value<=2)){this._settings_actu=value; changer();}}
		}

		public string titre
		{
			get { return _titre_actu; }
		}
		public string infos
		{
			get { return _infos_actu; }
		}
		public string lien
		{
			get { return _lien_actu; }
		}

		class WinAPI
		{
			[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			public static extern int SystemParametersInfo(
				   int uAction,
				   int uParam,
				   string lpvParam,
				   int fuWinIni
				 );
		}

		public CBackground( System.Windows.Forms.NotifyIcon nicon )
		{
			_type=false;
			// Read before anything is changed, so the startup wallpaper can be restored later.
			lien_ancien = GetCurrentWallpaper();
			settings_ancien = GetCurrentWallpaperSettings();
			date_actu = System.DateTime.Now;
			this._settings_actu = this.settings_ancien;
			this._titre_actu = "Wallpaper de windows";
			this._infos_actu = "Le bon vieux wallpaper de Windows";
			icon = nicon;
			icon.Text = _titre_actu;
			_lien_actu = lien_ancien;
		}

		/// <summary>
		/// Writes the startup path and style back with the same mapping as changer, then hands the
		/// path to the desktop.
		/// </summary>
		~CBackground()
		{
			int t = 0;
			int st = 0;
			if (settings_ancien == 1)
			{
				t=1;
				st=1;
			}
			else
			{
				t=0;
				st = settings_ancien;
			}
			RegistryKey key =
					Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop",
							true);
			key.SetValue("WallPaper", lien_ancien);
			key.SetValue("WallpaperStyle", st.ToString());
			key.SetValue("TileWallpaper", t.ToString());
			key.Close();
			WinAPI.SystemParametersInfo(20, 0, lien_ancien, 2);
		}

		public void AddDate(double j)
		{
			// Moves only while the new date stays before now, so going back always works. A step
			// forward from today (now plus one day) is refused, and nothing is fetched.
			if (this.date_actu.AddDays(j) < System.DateTime.Now)
			{
				this.date_actu = this.date_actu.AddDays(j);
				sauver();
				changer();
			}
		}

		public void ResetDate()
		{
			this.date_actu = System.DateTime.Now;
			sauver();
			changer();
		}

		public void Reset()
		{
			this._settings_actu = this.settings_ancien;
			this._titre_actu = "Wallpaper de windows";
			this._infos_actu = "Le bon vieux wallpaper de windows";
			this._lien_actu = this.lien_ancien;
			this.type = false;
			this.date_actu = System.DateTime.Now;
			icon.Text = _titre_actu;
			changer();
		}

		private string GetCurrentWallpaper()
		{
			RegistryKey key =
					Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop",
							false);
			string value = key.GetValue("WallPaper").ToString();
			key.Close();
			return value;
		}

		private int GetCurrentWallpaperSettings()
		{
			RegistryKey key =
					Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop",
							true);
			string style = key.GetValue("WallpaperStyle").ToString();
			string tile = key.GetValue("TileWallpaper").ToString();
			key.Close();
			// Tiling wins over the style: TileWallpaper "1" gives 1, otherwise WallpaperStyle "0"
			// gives 0, and any other style gives 2.
			if (tile == "1")
				return 1;
			if (style == "0")
				return 0;
			else
				return 2;
		}

		public string GetImage(System.DateTime date)
		{
			icon.Text = "Retrieving URL...";
			// The page address carries the date as two-digit year, month and day.
			string url = "http://antwrp.gsfc.nasa.gov/apod/ap" + date.ToString("yyMMdd") + ".html";
			System.Net.HttpWebRequest net_page = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			string lien = this._lien_actu;
			string titre = this._titre_actu;
			try
			{
				System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)net_page.GetResponse();
				if (response.StatusCode == System.Net.HttpStatusCode.OK)
				{
					System.IO.Stream stream = response.GetResponseStream();
					System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
					string text = streamReader.ReadToEnd();
					response.Close();
					// 10 is the length of the IMG SRC marker with its quote, so the path starts
					// right after it; it is joined to the site's base path.
					int index = text.IndexOf("<IMG SRC=\"");
					int endIndex = text.IndexOf("\"", index + 10);

					url = "http://antwrp.gsfc.nasa.gov/apod/" + text.Substring(index + 10, endIndex - index - 10);
					// Left empty until sauver stores the bitmap path; Form1 reads an empty path as
					// a download under way.
					this._lien_actu = "";

					index = text.IndexOf("-");
					endIndex = text.IndexOf("\n", index + 1);
					// The title runs from two characters past the first hyphen to the end of that
					// line.
					this._titre_actu = text.Substring(index + 2, endIndex - index - 2);

					index = text.IndexOf("Credit");
					index = text.IndexOf(":", index);
					endIndex = text.IndexOf("\n</center>", index + 1);
					removeAnchor(text.Substring(index + 1, endIndex - index - 1));

					index = text.IndexOf("<b> Explanation: </b>\n");
					endIndex = text.IndexOf("\n\n<p> <center>", index + 1);
					// 22 is the length of the Explanation marker with its newline; tags are
					// stripped from the text that follows.
					this._infos_actu = removeAnchor(text.Substring(index + 22, endIndex - index - 22));

					// Marks the picture of the day as chosen, without reapplying the wallpaper.
					_type = true;
				}
			}
			catch (Exception)
			{
				// A network error or a marker missing from the page ends here; the path and title are
				// put back and sauver then stops.
				this._lien_actu = lien;
				this._titre_actu = titre;
				return "";
			}
			return url;
		}

		private string removeAnchor(string str)
		{
			// Newlines become spaces, then each tag is cut out from the left; "a <i>b</i>" becomes
			// "a b".
			str = str.Replace("\n", " ");
			int lt = str.IndexOf("<");
			int gt = lt;

			while (lt != -1)
			{
				gt = str.IndexOf(">", lt);
				// A "<" that no ">" follows is kept, with the rest of the text.
				if (gt == -1)
					break;
				str = str.Substring(0, lt) + str.Substring(gt + 1, str.Length - gt - 1);
				lt = str.IndexOf("<");
			}

			return str;
		}


		public void sauver()
		{
			// Kept so that a picture that can't be had or saved leaves things as they were.
			string lien = this._lien_actu;
			string titre = this._titre_actu;
			string infos = this._infos_actu;
			string url = GetImage(date_actu);
			icon.Text = "Loading...";
			if (url == "")
				return;
			System.Net.HttpWebRequest net_img =
				(System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			try
			{
				using (System.Net.HttpWebResponse response =
					(System.Net.HttpWebResponse)net_img.GetResponse())
				if (response.StatusCode == System.Net.HttpStatusCode.OK)
				{
					System.Drawing.Bitmap image;
					image = new System.Drawing.Bitmap(response.GetResponseStream());
					// Written to the working directory; Form1 deletes this file when Quitter is
					// chosen.
					image.Save("actu.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
					image.Dispose();
					// The full path, since the desktop does not look in this program's directory.
					this._lien_actu = System.IO.Path.GetFullPath("actu.bmp");
					// A downloaded picture is always set to stretched.
					this._settings_actu = 2;
					icon.Text = _titre_actu;
				}
			}
			catch (Exception)
			{
				this._lien_actu = lien;
				this._titre_actu = titre;
				this._infos_actu = infos;
			}
		}


		//rien a sauver, changer remet l'image sauver
		public void changer()
		{
			int t = 0;
			int st = 0;
			// Style 1 means tiling, so both values are 1. Styles 0 and 2 go to WallpaperStyle with
			// tiling off; for example, 2 writes style "2" and tile "0".
			if (_settings_actu == 1)
			{
				t=1;
				st=1;
			}
			else
			{
				t=0;
				st = _settings_actu;
			}
			RegistryKey key =
					Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop",
							true);
			key.SetValue("WallPaper", _lien_actu);
			key.SetValue("WallpaperStyle", st.ToString());
			key.SetValue("TileWallpaper", t.ToString());
			key.Close();
			// Asks the desktop through user32 to load the path just written.
			WinAPI.SystemParametersInfo(20, 0, _lien_actu, 2);
		}
		
		//fin classe
	}

	//fin namespace
}
