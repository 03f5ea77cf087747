/*
 * Shows one image at a time in a borderless form that covers the primary screen, stepping through
 * a list of file paths supplied by the caller. The constructor applies the background colour and
 * slide interval read through SDK, loads the first image, and can start a timer whose ticks act
 * like the Space key. Key presses and context-menu items all lead to MoveNext, MovePrevious,
 * DoubleSize and HalfSize. These share CurrentTurn as the index into ImagesPaths and reload the
 * image from disk. Each load centres the picture box and refreshes the status panels when they are
 * shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;

namespace MyACDSee
{
	/// <summary>
	/// Summary description for imagebox.
	/// </summary>

	public class imagebox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox Picture;
	    /// <summary>
	    /// Holds the caller's list itself, not a copy; each entry is turned into a path with
	    /// ToString.
	    /// </summary>
	    private System.Collections.ArrayList ImagesPaths ;
		/// <summary>
		/// Index of the shown image in ImagesPaths; navigation wraps at both ends.
		/// </summary>
		private int CurrentTurn;
		private string BackgroundColor = "#000000";
		private System.Windows.Forms.ImageList RightMenuImageList;
		private System.Windows.Forms.Timer slideShowTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Controls both whether the status bar is visible and whether DisplayImageInfo does any
		/// work.
		/// </summary>
		private bool displayStatus = true;
		private TD.SandBar.SandBarManager sandBarManager1;
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.MenuBar menuBar1;
		private TD.SandBar.ContextMenuBarItem MainContext;
		private TD.SandBar.MenuButtonItem menuItem1;
		private TD.SandBar.MenuButtonItem menuItem2;
		private TD.SandBar.MenuButtonItem ZoomIn;
		private TD.SandBar.MenuButtonItem ZoomOut;
		private TD.SandBar.MenuButtonItem MenuItemEnableSlideShow;
		private TD.SandBar.MenuButtonItem MenuItemSetAsWallpaper;
		private TD.SandBar.MenuButtonItem menuItem3;
		private TD.SandBar.ToolBar toolBar1;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private System.Windows.Forms.StatusBar mainStatus;
		private System.Windows.Forms.StatusBarPanel Filename;
		private System.Windows.Forms.StatusBarPanel Filesize;
		private System.Windows.Forms.StatusBarPanel ImageWidth;
		private System.Windows.Forms.StatusBarPanel ImageHeight;
        private System.ComponentModel.IContainer components;
        public imagebox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// turn should be the index of imagepath in imagespaths, because navigation and zoom
		/// continue from CurrentTurn, not from the path.
		/// </summary>
		public imagebox(string imagepath,int turn , System.Collections.ArrayList imagespaths , bool startSlideShow, bool showStatusBar)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if(SDK.GetRegistryString("FS_BgColor") != "")
			{
				BackgroundColor = SDK.GetRegistryString("FS_BgColor");
			}
			displayStatus = showStatusBar;
			this.mainStatus.Visible = displayStatus;
			this.BackColor = ColorTranslator.FromHtml(BackgroundColor);
			this.Picture.DoubleClick += new EventHandler(imagebox_DoubleClick);

            ImagesPaths = imagespaths;

			Screen[] allScreens = Screen.AllScreens;
			// The form covers the bounds of the primary screen.
			Screen primaryScreen = Screen.PrimaryScreen;

            // Manual positioning stops Windows Forms from overriding the Location set next.
            this.StartPosition = FormStartPosition.Manual;
			this.Location = primaryScreen.Bounds.Location;
            this.Width = primaryScreen.Bounds.Width;
			this.Height = primaryScreen.Bounds.Height;

            CurrentTurn = turn;
            
			// The form is sized before this load because LoadImage centres the picture using
			// this.Width and this.Height.
			LoadImage(imagepath);
			
			slideShowTimer.Interval = int.Parse(SDK.GetRegistryString("FS_SlideShowInterval"));
			
			slideShowTimer.Tick += new EventHandler(MakeSlideTick);

			if(startSlideShow)
			{
				this.MenuItemEnableSlideShow.Checked= true;
				slideShowTimer.Start();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Stopping the timer keeps a pending tick from calling MoveNext on a disposed
				// form.
				slideShowTimer.Stop();
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(imagebox));
            this.Picture = new System.Windows.Forms.PictureBox();
            this.RightMenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.sandBarManager1 = new TD.SandBar.SandBarManager();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.menuBar1 = new TD.SandBar.MenuBar();
            this.MainContext = new TD.SandBar.ContextMenuBarItem();
            this.menuItem1 = new TD.SandBar.MenuButtonItem();
            this.menuItem2 = new TD.SandBar.MenuButtonItem();
            this.ZoomIn = new TD.SandBar.MenuButtonItem();
            this.ZoomOut = new TD.SandBar.MenuButtonItem();
            this.MenuItemEnableSlideShow = new TD.SandBar.MenuButtonItem();
            this.MenuItemSetAsWallpaper = new TD.SandBar.MenuButtonItem();
            this.menuItem3 = new TD.SandBar.MenuButtonItem();
            this.toolBar1 = new TD.SandBar.ToolBar();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.mainStatus = new System.Windows.Forms.StatusBar();
            this.Filename = new System.Windows.Forms.StatusBarPanel();
            this.Filesize = new System.Windows.Forms.StatusBarPanel();
            this.ImageWidth = new System.Windows.Forms.StatusBarPanel();
            this.ImageHeight = new System.Windows.Forms.StatusBarPanel();
            ((System.ComponentModel.ISupportInitialize)(this.Filename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Filesize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // Picture
            // 
            this.Picture.Location = new System.Drawing.Point(72, 80);
            this.Picture.Name = "Picture";
            this.Picture.TabIndex = 0;
            this.Picture.TabStop = false;
            this.Picture.Click += new System.EventHandler(this.Picture_Click);
            // 
            // RightMenuImageList
            // 
            this.RightMenuImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.RightMenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightMenuImageList.ImageStream")));
            this.RightMenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // sandBarManager1
            // 
            this.sandBarManager1.BottomContainer = this.bottomSandBarDock;
            this.sandBarManager1.LeftContainer = this.leftSandBarDock;
            this.sandBarManager1.OwnerForm = this;
            this.sandBarManager1.RightContainer = this.rightSandBarDock;
            this.sandBarManager1.TopContainer = null;
            // 
            // bottomSandBarDock
            // 
            this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandBarDock.Location = new System.Drawing.Point(0, 273);
            this.bottomSandBarDock.Manager = this.sandBarManager1;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.bottomSandBarDock.Size = new System.Drawing.Size(488, 0);
            this.bottomSandBarDock.TabIndex = 3;
            // 
            // leftSandBarDock
            // 
            this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandBarDock.Location = new System.Drawing.Point(0, 23);
            this.leftSandBarDock.Manager = this.sandBarManager1;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.leftSandBarDock.Size = new System.Drawing.Size(0, 250);
            this.leftSandBarDock.TabIndex = 1;
            // 
            // rightSandBarDock
            // 
            this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandBarDock.Location = new System.Drawing.Point(488, 23);
            this.rightSandBarDock.Manager = this.sandBarManager1;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.rightSandBarDock.Size = new System.Drawing.Size(0, 250);
            this.rightSandBarDock.TabIndex = 2;
            // 
            // menuBar1
            // 
            this.menuBar1.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
                                                                                this.MainContext});
            this.menuBar1.Guid = new System.Guid("f33082fd-1b2f-4df1-a785-c175aa347c32");
            this.menuBar1.ImageList = this.RightMenuImageList;
            this.menuBar1.Location = new System.Drawing.Point(2, 0);
            this.menuBar1.Name = "menuBar1";
            this.menuBar1.Size = new System.Drawing.Size(290, 24);
            this.menuBar1.TabIndex = 0;
            // 
            // MainContext
            // 
            this.MainContext.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                    this.menuItem1,
                                                                                    this.menuItem2,
                                                                                    this.ZoomIn,
                                                                                    this.ZoomOut,
                                                                                    this.MenuItemEnableSlideShow,
                                                                                    this.MenuItemSetAsWallpaper,
                                                                                    this.menuItem3});
            this.MainContext.Text = "(MainContext)";
            // 
            // menuItem1
            // 
            this.menuItem1.ImageIndex = 0;
            this.menuItem1.Text = "Next                    Space";
            this.menuItem1.Activate += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.ImageIndex = 1;
            this.menuItem2.Text = "Previuos              Backspace";
            this.menuItem2.Activate += new System.EventHandler(this.menuItem2_Click);
            // 
            // ZoomIn
            // 
            this.ZoomIn.BeginGroup = true;
            this.ZoomIn.ImageIndex = 2;
            this.ZoomIn.Text = "Zoom In              +";
            this.ZoomIn.Activate += new System.EventHandler(this.menuItem5_Click);
            // 
            // ZoomOut
            // 
            this.ZoomOut.ImageIndex = 3;
            this.ZoomOut.Text = "Zoom Out            -";
            this.ZoomOut.Activate += new System.EventHandler(this.ZoomOut_Click);
            // 
            // MenuItemEnableSlideShow
            // 
            this.MenuItemEnableSlideShow.BeginGroup = true;
            this.MenuItemEnableSlideShow.ImageIndex = 4;
            this.MenuItemEnableSlideShow.Text = "Enable Slide Show";
            this.MenuItemEnableSlideShow.Activate += new System.EventHandler(this.MenuItemEnableSlideShow_Click);
            // 
            // MenuItemSetAsWallpaper
            // 
            this.MenuItemSetAsWallpaper.BeginGroup = true;
            this.MenuItemSetAsWallpaper.ImageIndex = 5;
            this.MenuItemSetAsWallpaper.Text = "Set As Wallpaper";
            this.MenuItemSetAsWallpaper.Activate += new System.EventHandler(this.MenuItemSetAsWallpaper_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.BeginGroup = true;
            this.menuItem3.ImageIndex = 6;
            this.menuItem3.Text = "Quit                     Esc";
            this.menuItem3.Activate += new System.EventHandler(this.menuItem3_Click);
            // 
            // toolBar1
            // 
            this.toolBar1.DockLine = 1;
            this.toolBar1.Guid = new System.Guid("0a65f823-98b6-4611-8541-bd43c3d01a57");
            this.toolBar1.ImageList = this.RightMenuImageList;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Size = new System.Drawing.Size(488, 23);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.Text = "toolBar1";
            this.toolBar1.Visible = false;
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandBarDock.Location = new System.Drawing.Point(0, 23);
            this.topSandBarDock.Manager = this.sandBarManager1;
            this.topSandBarDock.Name = "topSandBarDock";
            this.topSandBarDock.Size = new System.Drawing.Size(488, 0);
            this.topSandBarDock.TabIndex = 4;
            this.topSandBarDock.TabStop = false;
            this.topSandBarDock.Visible = false;
            // 
            // mainStatus
            // 
            this.mainStatus.Location = new System.Drawing.Point(0, 251);
            this.mainStatus.Name = "mainStatus";
            this.mainStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                           this.Filename,
                                                                                           this.Filesize,
                                                                                           this.ImageWidth,
                                                                                           this.ImageHeight});
            this.mainStatus.ShowPanels = true;
            this.mainStatus.Size = new System.Drawing.Size(488, 22);
            this.mainStatus.TabIndex = 5;
            // 
            // Filename
            // 
            this.Filename.Icon = ((System.Drawing.Icon)(resources.GetObject("Filename.Icon")));
            // 
            // Filesize
            // 
            this.Filesize.Icon = ((System.Drawing.Icon)(resources.GetObject("Filesize.Icon")));
            // 
            // ImageWidth
            // 
            this.ImageWidth.Icon = ((System.Drawing.Icon)(resources.GetObject("ImageWidth.Icon")));
            // 
            // ImageHeight
            // 
            this.ImageHeight.Icon = ((System.Drawing.Icon)(resources.GetObject("ImageHeight.Icon")));
            // 
            // imagebox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(488, 273);
            this.Controls.Add(this.mainStatus);
            this.Controls.Add(this.Picture);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "imagebox";
            this.menuBar1.SetSandBarMenu(this, this.MainContext);
            this.ShowInTaskbar = false;
            this.Text = "imagebox";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.imagebox_KeyPress);
            this.Load += new System.EventHandler(this.imagebox_Load_1);
            this.DoubleClick += new System.EventHandler(this.imagebox_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.Filename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Filesize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeight)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void imagebox_Load(object sender, System.EventArgs e)
		{

		}

		private void Picture_Click(object sender, System.EventArgs e)
		{

		}

		private void imagebox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
 
			// Both 43 and 61 zoom in, so the key works with or without Shift.
			int key = e.KeyChar;

			switch(key)
			{
				case 27:
					//Esc
					this.Dispose();
					break;
				case 32 :
					//Space
					MoveNext();
					break;
				case 8:
					//Backspace
					MovePrevious();
					break;
				case 43:
					//'+' or '=' key
					DoubleSize();
					break;
				case 61:
					//'+' or '=' key
					DoubleSize();
					break;
				case 45:
					//'-' key
					HalfSize();
					break;
			}

		}
		
		private void imagebox_DoubleClick(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void MakeSlideTick(object sender, System.EventArgs e)
		{
			MoveNext();
		}

		/// <summary>
		/// Shows the file at its native size, centred; for example, a 600-pixel-high image on a
		/// 1080-pixel form gets Top = 540 - 300 = 240. The old image is disposed only after the
		/// swap.
		/// </summary>
		private void LoadImage(string imagepath)
		{
			Image img = Image.FromFile(imagepath);

			this.Picture.Width = img.Width;
			this.Picture.Height = img.Height;
			
			Image previous = this.Picture.Image;
			this.Picture.Image = img;
			if(previous != null)
				previous.Dispose();
		
			this.Picture.Top = this.Height / 2 - img.Height / 2;
			this.Picture.Left = this.Width / 2 - img.Width / 2;
		
			DisplayImageInfo(imagepath);

		}

		/// <summary>
		/// Rescales from the file, not from the shown bitmap. The new size applies only if it is
		/// smaller than the form in some dimension and both sides exceed 1. On a 1920x1080 form,
		/// 800x600 doubled to 1600x1200 is accepted since 1600 &lt; 1920, but 3x3 halved to 1x1 is
		/// ignored. The status bar updates either way.
		/// </summary>
		private void LoadImage(string imagepath , int width , int height)
		{
			if(width < this.Width || height < this.Height)
			{
				if(width > 1 && height >1)
				{
					Image img = Image.FromFile(imagepath);
					
					Bitmap scaledImage = new Bitmap(img, width , height);
					img.Dispose();

					this.Picture.Width = width;
					this.Picture.Height = height;
			
					Image previous = this.Picture.Image;
					this.Picture.Image = scaledImage;
					previous.Dispose();

					this.Picture.Top = this.Height/2 - scaledImage.Height/2;
					this.Picture.Left = this.Width/2 - scaledImage.Width/2;
				}
			}
		
			DisplayImageInfo(imagepath);
		
		}

		private void DisplayImageInfo(string imagepath)
		{
			if(this.displayStatus)
			{
				// Widths are set only while the name panel is under 150; a 1920-wide form gives
				// 499 for the name panel and 460 for each of the others.
				if(this.Filename.Width < 150)
				{
					this.Filename.Width = (int)(0.26 * this.Width);
					this.Filesize.Width = (int)(0.24 * this.Width);
					this.ImageWidth.Width = (int)(0.24 * this.Width);
					this.ImageHeight.Width = (int)(0.24 * this.Width);
				}
			
				// The file is reopened so the panels report its native size even after zooming.
				Image img = Image.FromFile(imagepath);
			
				this.ImageWidth.Text = "Width: " + img.Width;
				this.ImageHeight.Text = "Height: " + img.Height;
				img.Dispose();

				FileInfo fileInfo = new FileInfo(imagepath);

				this.Filename.Text = "File name: " + fileInfo.Name;
				this.Filesize.Text = "File size: " + fileInfo.Length;
			}
		}

		private void DoubleSize()
		{
			// Width comes from the image and height from the picture box; both loaders keep these
			// equal to the shown bitmap.
			LoadImage(ImagesPaths[CurrentTurn].ToString() , (this.Picture.Image.Width) * 2 , (this.Picture.Height) * 2);
		}

		private void HalfSize()
		{
			LoadImage(ImagesPaths[CurrentTurn].ToString() , (this.Picture.Image.Width) / 2 , (this.Picture.Height) / 2);
		}

		/// <summary>
		/// With three paths, index 2 wraps back to 0.
		/// </summary>
		private void MoveNext()
		{
			if(CurrentTurn < ImagesPaths.Count-1)
			{
				CurrentTurn++;
			}
			else
			{
				CurrentTurn=0;
			}

			LoadImage(ImagesPaths[CurrentTurn].ToString());
		}

		/// <summary>
		/// With three paths, index 0 wraps to 2.
		/// </summary>
		private void MovePrevious()
		{
			if(CurrentTurn > 0)
			{
				CurrentTurn--;
			}
			else
			{
				CurrentTurn = ImagesPaths.Count - 1;
			}

			LoadImage(ImagesPaths[CurrentTurn].ToString());
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			MoveNext();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			MovePrevious();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void imagebox_Load_1(object sender, System.EventArgs e)
		{
		
		}

		private void MainContext_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			DoubleSize();
		}

		private void ZoomOut_Click(object sender, System.EventArgs e)
		{
		
			HalfSize();
		
		}

		private void MenuItemEnableSlideShow_Click(object sender, System.EventArgs e)
		{
			// The check mark follows the timer state and decides which way the toggle goes.
			if(!this.MenuItemEnableSlideShow.Checked)
			{
				this.MenuItemEnableSlideShow.Checked = true;
				slideShowTimer.Start();
			}
			else
			{
				this.MenuItemEnableSlideShow.Checked = false;
				slideShowTimer.Stop();
			}
		}

		/// <summary>
		/// Copies the current file into a new Bitmap so the source can be disposed, saves it as a
		/// BMP in the temp folder, and passes that path to SDK.SystemParametersInfo.
		/// </summary>
		private void MenuItemSetAsWallpaper_Click(object sender, System.EventArgs e)
		{
			Image img = Image.FromFile(ImagesPaths[CurrentTurn].ToString());
			
			Bitmap wallpaperImage = new Bitmap(img , img.Width , img.Height);
			img.Dispose();

			// The user's temporary folder can be written without administrator rights.
			wallpaperImage.Save(Path.Combine(Path.GetTempPath(), "myACDSeeWallpaper.bmp") , ImageFormat.Bmp);
			wallpaperImage.Dispose();

			SDK.SystemParametersInfo(20 ,0 ,Path.Combine(Path.GetTempPath(), "myACDSeeWallpaper.bmp") ,3);

			MessageBox.Show("Wallpaper has been changed " + Path.Combine(Path.GetTempPath(), "myACDSeeWallpaper.bmp"));
		}		
	
	}
}
