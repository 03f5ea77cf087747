using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyACDSee
{
	/// <summary>
	/// The borderless screen shown while the main window is built.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LabelTitle;
		private System.Windows.Forms.Label LabelVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.LabelVersion.Text = "Version " + SDK.GetMajorVersion() + ", loading...";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelTitle = new System.Windows.Forms.Label();
			this.LabelVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LabelTitle
			// 
			this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
			this.LabelTitle.ForeColor = System.Drawing.Color.White;
			this.LabelTitle.Location = new System.Drawing.Point(16, 40);
			this.LabelTitle.Name = "LabelTitle";
			this.LabelTitle.Size = new System.Drawing.Size(328, 48);
			this.LabelTitle.TabIndex = 0;
			this.LabelTitle.Text = "MyACDSee";
			this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LabelVersion
			// 
			this.LabelVersion.ForeColor = System.Drawing.Color.White;
			this.LabelVersion.Location = new System.Drawing.Point(16, 104);
			this.LabelVersion.Name = "LabelVersion";
			this.LabelVersion.Size = new System.Drawing.Size(328, 24);
			this.LabelVersion.TabIndex = 1;
			this.LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkBlue;
			this.ClientSize = new System.Drawing.Size(360, 170);
			this.Controls.Add(this.LabelVersion);
			this.Controls.Add(this.LabelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MyACDSee";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
