/*
 * A tray window that shows the current picture with its title and text, and passes menu and icon
 * clicks to a single CBackground. It stays minimized and out of the taskbar until Informations is
 * chosen. On first show it downloads and applies today's picture, and the timer repeats that every
 * five hours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace GadgetIDJ
{
	public partial class Form1 : Form
	{
		public CBackground wallpaper;

		public Form1()
		{
			InitializeComponent();
			wallpaper = new CBackground(this.NotifyIcon);
		}

		private void Minimize_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
			// Dropping the shown image releases its hold on actu.bmp while the window is hidden.
			ShowInTaskbar = false;
			if( pictureBox1.Image != null )
			{
				pictureBox1.Image.Dispose();
				pictureBox1.Image = null;
			}
		}

		private void Quitter_Click(object sender, EventArgs e)
		{
			// The picture shown in the window keeps actu.bmp open until disposed.
			if( pictureBox1.Image != null )
			{
				pictureBox1.Image.Dispose();
				pictureBox1.Image = null;
			}
			File.Delete("actu.bmp");
			this.Close();
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			Centre.Checked = false;
			Repete.Checked = false;
			Etire.Checked = false;
			// Any value other than 0 or 1 checks Etiré.
			switch( wallpaper.settings )
			{
				case 0:
					Centre.Checked = true;
					break;
				case 1:
					Repete.Checked = true;
					break;
				default:
					Etire.Checked = true;
					break;
			}
		}

		private void Centre_Click( object sender, EventArgs e )
		{
			wallpaper.settings = 0;
			Centre.Checked = true;
			Repete.Checked = false;
			Etire.Checked = false;
		}

		private void Repete_Click(object sender, EventArgs e)
		{
			wallpaper.settings = 1;
			Centre.Checked = false;
			Repete.Checked = true;
			Etire.Checked = false;
		}

		private void Etire_Click(object sender, EventArgs e)
		{
			wallpaper.settings = 2;
			Centre.Checked = false;
			Repete.Checked = false;
			Etire.Checked = true;
		}

		private void Infos_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Normal;
			ShowInTaskbar = true;
			// Empty while a download is under way.
			if( wallpaper.lien != "" )
			{
				// The previous picture keeps its file open until disposed.
				if( pictureBox1.Image != null )
					pictureBox1.Image.Dispose();
				pictureBox1.Image = new Bitmap( wallpaper.lien );
			}
			Text = wallpaper.titre;
			textBox1.Text = wallpaper.infos;
		}

		private void Form1_Shown(object sender, EventArgs e)
		{
			// sauver only fetches and saves the picture, so changer is needed to show it.
			wallpaper.sauver();
			wallpaper.changer();
		}

		private void Today_Click(object sender, EventArgs e)
		{
			wallpaper.ResetDate();
		}

		private void Previous_Click(object sender, EventArgs e)
		{
			// Steps back one day, then fetches and applies that picture.
			wallpaper.AddDate(-1);
		}

		private void Next_Click(object sender, EventArgs e)
		{
			// A step past today is refused by AddDate.
			wallpaper.AddDate(1);
		}

		private void Ancien_Click(object sender, EventArgs e)
		{
			wallpaper.Reset();
		}

		private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left )
			{
				// A left click toggles from the picture of the day back to the startup wallpaper,
				// or from there to today's picture. The type setter reapplies the wallpaper before
				// Reset or ResetDate runs.
				if( wallpaper.type )
				{
					wallpaper.type = false;
					wallpaper.Reset();
				}
				else
				{
					wallpaper.type = true;
					wallpaper.ResetDate();
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			wallpaper.ResetDate();
		}

		private void quit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
