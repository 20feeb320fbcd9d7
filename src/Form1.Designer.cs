namespace GadgetIDJ
{
	partial class Form1
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				NotifyIcon.Dispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.Minimize = new System.Windows.Forms.Button();
			this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Infos = new System.Windows.Forms.ToolStripMenuItem();
			this.Style = new System.Windows.Forms.ToolStripMenuItem();
			this.Centre = new System.Windows.Forms.ToolStripMenuItem();
			this.Repete = new System.Windows.Forms.ToolStripMenuItem();
			this.Etire = new System.Windows.Forms.ToolStripMenuItem();
			this.Changer = new System.Windows.Forms.ToolStripMenuItem();
			this.Today = new System.Windows.Forms.ToolStripMenuItem();
			this.Previous = new System.Windows.Forms.ToolStripMenuItem();
			this.Next = new System.Windows.Forms.ToolStripMenuItem();
			this.Ancien = new System.Windows.Forms.ToolStripMenuItem();
			this.Quitter = new System.Windows.Forms.ToolStripMenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.quit = new System.Windows.Forms.Button();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// Minimize
			// 
			this.Minimize.Location = new System.Drawing.Point(112, 432);
			this.Minimize.Name = "Minimize";
			this.Minimize.Size = new System.Drawing.Size(72, 32);
			this.Minimize.TabIndex = 2;
			this.Minimize.Text = "Réduire";
			this.Minimize.UseVisualStyleBackColor = true;
			this.Minimize.Click += new System.EventHandler(this.Minimize_Click);
			// 
			// NotifyIcon
			// 
			this.NotifyIcon.ContextMenuStrip = this.contextMenu;
			this.NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon.Icon")));
			this.NotifyIcon.Visible = true;
			this.NotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseClick);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Infos,
            this.Style,
            this.Changer,
            this.Quitter});
			this.contextMenu.Name = "contextMenuStrip1";
			this.contextMenu.Size = new System.Drawing.Size(143, 92);
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			// 
			// Infos
			// 
			this.Infos.Name = "Infos";
			this.Infos.Size = new System.Drawing.Size(142, 22);
			this.Infos.Text = "&Informations";
			this.Infos.Click += new System.EventHandler(this.Infos_Click);
			// 
			// Style
			// 
			this.Style.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Centre,
            this.Repete,
            this.Etire});
			this.Style.Name = "Style";
			this.Style.Size = new System.Drawing.Size(142, 22);
			this.Style.Text = "&Style";
			// 
			// Centre
			// 
			this.Centre.Name = "Centre";
			this.Centre.Size = new System.Drawing.Size(110, 22);
			this.Centre.Text = "Ce&ntré";
			this.Centre.Click += new System.EventHandler(this.Centre_Click);
			// 
			// Repete
			// 
			this.Repete.Name = "Repete";
			this.Repete.Size = new System.Drawing.Size(110, 22);
			this.Repete.Text = "&Répété";
			this.Repete.Click += new System.EventHandler(this.Repete_Click);
			// 
			// Etire
			// 
			this.Etire.Name = "Etire";
			this.Etire.Size = new System.Drawing.Size(110, 22);
			this.Etire.Text = "&Etiré";
			this.Etire.Click += new System.EventHandler(this.Etire_Click);
			// 
			// Changer
			// 
			this.Changer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Today,
            this.Previous,
            this.Next,
            this.Ancien});
			this.Changer.Name = "Changer";
			this.Changer.Size = new System.Drawing.Size(142, 22);
			this.Changer.Text = "&Changer";
			// 
			// Today
			// 
			this.Today.Name = "Today";
			this.Today.Size = new System.Drawing.Size(137, 22);
			this.Today.Text = "&Aujourd\'hui";
			this.Today.Click += new System.EventHandler(this.Today_Click);
			// 
			// Previous
			// 
			this.Previous.Name = "Previous";
			this.Previous.Size = new System.Drawing.Size(137, 22);
			this.Previous.Text = "&Précédente";
			this.Previous.Click += new System.EventHandler(this.Previous_Click);
			// 
			// Next
			// 
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(137, 22);
			this.Next.Text = "&Suivante";
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// Ancien
			// 
			this.Ancien.Name = "Ancien";
			this.Ancien.Size = new System.Drawing.Size(137, 22);
			this.Ancien.Text = "A&ncien";
			this.Ancien.Click += new System.EventHandler(this.Ancien_Click);
			// 
			// Quitter
			// 
			this.Quitter.Name = "Quitter";
			this.Quitter.Size = new System.Drawing.Size(142, 22);
			this.Quitter.Text = "&Quitter";
			this.Quitter.Click += new System.EventHandler(this.Quitter_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(112, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(266, 193);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(16, 232);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(456, 192);
			this.textBox1.TabIndex = 4;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 18000000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// quit
			// 
			this.quit.Location = new System.Drawing.Point(280, 432);
			this.quit.Name = "quit";
			this.quit.Size = new System.Drawing.Size(72, 32);
			this.quit.TabIndex = 5;
			this.quit.Text = "Quitter";
			this.quit.UseVisualStyleBackColor = true;
			this.quit.Click += new System.EventHandler(this.quit_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(489, 479);
			this.ControlBox = false;
			this.Controls.Add(this.quit);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Minimize);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.Text = "Informations sur l\'image du jour";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button Minimize;
		private System.Windows.Forms.NotifyIcon NotifyIcon;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem Infos;
		private System.Windows.Forms.ToolStripMenuItem Style;
		private System.Windows.Forms.ToolStripMenuItem Centre;
		private System.Windows.Forms.ToolStripMenuItem Repete;
		private System.Windows.Forms.ToolStripMenuItem Etire;
		private System.Windows.Forms.ToolStripMenuItem Changer;
		private System.Windows.Forms.ToolStripMenuItem Quitter;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ToolStripMenuItem Today;
		private System.Windows.Forms.ToolStripMenuItem Previous;
		private System.Windows.Forms.ToolStripMenuItem Next;
		private System.Windows.Forms.ToolStripMenuItem Ancien;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button quit;
	}
}
