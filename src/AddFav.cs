/*
 * Asks for a name for a folder and adds it as a favorite to the main form's shared XML document.
 * The constructor keeps the folder path and the main form, and shows the path. OK_Click rejects an
 * empty name and appends a fav element with label and URL attributes under the root. It then saves
 * the whole document to fav.xml in the working folder, has the main form reload its favorites, and
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace MyACDSee
{
	/// <summary>
	/// Favorites > Add To Favorites: names the shown folder and saves it into fav.xml.
	/// </summary>
	public class AddFav : System.Windows.Forms.Form
	{
		private string FolderPath;
		private MainForm Main;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LabelPath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TextBoxName;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AddFav(string path, MainForm form)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FolderPath = path;
			Main = form;
			LabelPath.Text = path;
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
			this.LabelPath = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TextBoxName = new System.Windows.Forms.TextBox();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folder:";
			// 
			// LabelPath
			// 
			this.LabelPath.Location = new System.Drawing.Point(64, 16);
			this.LabelPath.Name = "LabelPath";
			this.LabelPath.Size = new System.Drawing.Size(288, 16);
			this.LabelPath.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name:";
			// 
			// TextBoxName
			// 
			this.TextBoxName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextBoxName.Location = new System.Drawing.Point(64, 42);
			this.TextBoxName.Name = "TextBoxName";
			this.TextBoxName.Size = new System.Drawing.Size(288, 20);
			this.TextBoxName.TabIndex = 3;
			this.TextBoxName.Text = "";
			// 
			// OK
			// 
			this.OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OK.Location = new System.Drawing.Point(104, 76);
			this.OK.Name = "OK";
			this.OK.TabIndex = 4;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Cancel.Location = new System.Drawing.Point(192, 76);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "Cancel";
			// 
			// AddFav
			// 
			this.AcceptButton = this.OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(368, 113);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.TextBoxName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.LabelPath);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddFav";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add To Favorites";
			this.ResumeLayout(false);

		}
		#endregion

		private void OK_Click(object sender, System.EventArgs e)
		{
			// An empty name keeps the dialog open so the user can type one.
			if(TextBoxName.Text == "")
			{
				SDK.alert("Please type a name for this favorite.");
				return;
			}
			// A missing fav.xml leaves the document empty, so it gets its root element here.
			if(Main.XML.DocumentElement == null)
				Main.XML.LoadXml("<favorites/>");
			XmlElement fav = Main.XML.CreateElement("fav");
			fav.SetAttribute("label", TextBoxName.Text);
			fav.SetAttribute("URL", FolderPath);
			// Nothing looks for an existing entry, so adding the same folder twice leaves two fav
			// elements.
			Main.XML.DocumentElement.AppendChild(fav);
			Main.XML.Save("fav.xml");
			Main.LoadFavorites();
			this.Close();
		}
	}
}
