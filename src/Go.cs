/*
 * Takes a typed folder path and, when the folder exists, has SDK.ExpandToFolder open the main
 * window's folder tree down to it and select it, then closes. The caller must set MF before Go is
 * clicked, because the click handler is the only place that uses it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace MyACDSee
{
	/// <summary>
	/// File > Go: opens a typed folder in the main window's folder tree.
	/// </summary>
	public class Go : System.Windows.Forms.Form
	{
		public MainForm MF;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TextBoxPath;
		private System.Windows.Forms.Button ButtonGo;
		private System.Windows.Forms.Button ButtonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Go()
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
			this.label1 = new System.Windows.Forms.Label();
			this.TextBoxPath = new System.Windows.Forms.TextBox();
			this.ButtonGo = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folder path:";
			// 
			// TextBoxPath
			// 
			this.TextBoxPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextBoxPath.Location = new System.Drawing.Point(88, 14);
			this.TextBoxPath.Name = "TextBoxPath";
			this.TextBoxPath.Size = new System.Drawing.Size(264, 20);
			this.TextBoxPath.TabIndex = 1;
			this.TextBoxPath.Text = "";
			// 
			// ButtonGo
			// 
			this.ButtonGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonGo.Location = new System.Drawing.Point(104, 48);
			this.ButtonGo.Name = "ButtonGo";
			this.ButtonGo.TabIndex = 2;
			this.ButtonGo.Text = "Go";
			this.ButtonGo.Click += new System.EventHandler(this.ButtonGo_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonCancel.Location = new System.Drawing.Point(192, 48);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 3;
			this.ButtonCancel.Text = "Cancel";
			// 
			// Go
			// 
			this.AcceptButton = this.ButtonGo;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(368, 85);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonGo);
			this.Controls.Add(this.TextBoxPath);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Go";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go to folder";
			this.ResumeLayout(false);

		}
		#endregion

		private void ButtonGo_Click(object sender, System.EventArgs e)
		{
			// Checking here gives the user a message, whereas ExpandToFolder returns silently for
			// a missing folder.
			if(TextBoxPath.Text == "" || !Directory.Exists(TextBoxPath.Text))
			{
				SDK.alert("Please type the path of an existing folder.");
				return;
			}
			// If a folder along the path has no node in the tree, ExpandToFolder stops there and
			// the dialog still closes.
			SDK.ExpandToFolder(MF.FolderTreeCtrl, TextBoxPath.Text);
			this.Close();
		}
	}
}
