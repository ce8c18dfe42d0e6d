/*
 * Splash form whose progress bar advances while LoadForms creates five forms and stores them in
 * the static FormCollection fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartDeviceSuDoku
{
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar pgsBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSplash()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
			this.pgsBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pgsBar
			// 
			this.pgsBar.Location = new System.Drawing.Point(44, 233);
			this.pgsBar.Maximum = 5;
			this.pgsBar.Name = "pgsBar";
			this.pgsBar.Size = new System.Drawing.Size(156, 14);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 210);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(156, 20);
			this.label1.Text = "Loading, Please Wait...";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(44, 31);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(156, 145);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pgsBar);
			this.Name = "frmSplash";
			this.Text = "SuDoku";
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			pgsBar.Value = 0;
		}
		/// <summary>
		/// Each creation advances the bar one step, so the five calls match its Maximum of 5.
		/// Adding a form without raising Maximum would push Value past it and throw.
		/// </summary>
		public void LoadForms()
		{
			FormCollection.mainForm = new frmMain();
			UpdateProgress();
			FormCollection.playForm = new frmPlay();
			UpdateProgress();
			FormCollection.autoSolveForm = new frmAutoSolve();
			UpdateProgress();
			FormCollection.inputGameForm = new frmInputGame();
			UpdateProgress();
			FormCollection.genGameForm = new frmGenGame();
			UpdateProgress();

		}
		private void UpdateProgress()
		{
			pgsBar.Value +=1 ;
			// Refresh repaints the bar immediately, so progress shows while LoadForms is still
			// running.
			pgsBar.Refresh();
		}
	}
	/// <summary>
	/// These fields stay null until LoadForms has run.
	/// </summary>
	public class FormCollection
	{
		public static frmMain mainForm;
		public static frmPlay playForm;
		public static frmAutoSolve autoSolveForm;
		public static frmInputGame inputGameForm;
		public static frmGenGame genGameForm;

	}
}
