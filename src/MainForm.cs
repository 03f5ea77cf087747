/*
 * Main window of an image browser: a folder tree on the left and a thumbnail grid on the right,
 * with menus for an HTML album, favorites, preferences and help dialogs. Selecting a tree node
 * adds its path to the address combo and selects it there, and the combo's change handler calls
 * GetFiles, which rebuilds the thumbnails and refills ImagesPaths. The album generator and the
 * full-size viewer both read ImagesPaths, so they act on whatever folder GetFiles last loaded.
 * Settings come from the registry through SDK, and favorites come from fav.xml in the working
 * directory.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.IO;

namespace MyACDSee
{
	/// <summary>
	/// Hosts the whole browser UI; the static Main below starts the application with it.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Members
		private System.Windows.Forms.StatusBar Status;
		public System.Windows.Forms.StatusBarPanel LoadStatus;
		private System.Windows.Forms.StatusBarPanel ObjectsNumber;
		
		public System.Windows.Forms.TreeView Fs; //will be used to hold physical folders

		private System.Windows.Forms.Panel panel1;
		
		//This Object will hold the currently selected image and is used only in the MouseMove event
		private AdvancedPictureBox CurrentImage; 

		/// <summary>
		/// Filled in FolderFiles order by GetFiles, one entry per thumbnail, and cleared at the
		/// start of every load.
		/// </summary>
		private System.Collections.ArrayList ImagesPaths = new ArrayList(); //will hold complete image paths in the current folder to be used for album generation

		/// <summary>
		/// Set only by FolderTreeCtrl_AfterSelect and null until a node has been selected; the
		/// favorites and album menu items use its FilePath.
		/// </summary>
		private HyperCoder.Win.FileSystemControls.FolderTreeNode CurrentFolder;
		/// <summary>
		/// Created here rather than in the designer and docked into the status bar in Form1_Load;
		/// GetFiles and the album generator each reset its range before use.
		/// </summary>
		private System.Windows.Forms.ProgressBar PB = new System.Windows.Forms.ProgressBar(); //will be used as progress for any work done by SDK.cs
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList TreeImgList;
		public HyperCoder.Win.FileSystemControls.FolderTree FolderTreeCtrl;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components;
		
		public System.Xml.XmlDocument XML = new XmlDocument(); //will be used in handling favorites xml document
		private TD.SandBar.SandBarManager sandBarManager1;
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private TD.SandBar.MenuBar menuBar1;
		private TD.SandBar.MenuBarItem menuItem1;
		private TD.SandBar.MenuButtonItem menuItem2;
		private TD.SandBar.MenuButtonItem Menu_Close;
		private TD.SandBar.MenuBarItem menuItem6;
		private TD.SandBar.MenuButtonItem menuItem7;
		private TD.SandBar.MenuBarItem Configure;
		private TD.SandBar.MenuButtonItem menuItem10;
		public TD.SandBar.MenuButtonItem MenuItemSlideShow;
		public TD.SandBar.MenuBarItem menuItem11;
		private TD.SandBar.MenuButtonItem menuItem_AddFav;
		private TD.SandBar.MenuBarItem menuItem3;
		private TD.SandBar.MenuButtonItem menuItem5;
		private TD.SandBar.MenuButtonItem MenuItemFuturePlans;
		private TD.SandBar.MenuButtonItem menuItem4;
		private TD.SandBar.ToolBar toolBar3;
		private TD.SandBar.LabelItem LabelAddress;
		private TD.SandBar.LabelItem LabelReadOnly;
		private TD.SandBar.ComboBoxItem URLsCombo;
		private System.Windows.Forms.ImageList officeImageList;
		private TD.SandBar.ContainerBarClientPanel containerBarClientPanel1;
		private TD.SandBar.ContainerBar FoldersBar;
		private TD.SandBar.ContainerBarClientPanel containerBarClientPanel2;
		private System.Windows.Forms.Panel FilesPreview;
		private TD.SandBar.ContainerBarClientPanel containerBarClientPanel3;
		private TD.SandBar.ContainerBar FilesBar;
		private TD.SandBar.MenuButtonItem MenuItemPartners;
		public TD.SandBar.MenuButtonItem MenuItemShowStatusBarInFullScreen;
		/// <summary>
		/// Path of the last folder GetFiles loaded without error; stays empty until then.
		/// </summary>
		private string curFolder = "";
		#endregion

		#region Constructor & Destructor
		/// <summary>
		/// Registry defaults are ensured before any setting is read; the splash is shown unless
		/// SS_ShowSplashScreen is "0", and int.Parse throws if SS_SplashInterval is not numeric.
		/// </summary>
		public MainForm()
		{
			SDK.CheckRegistryKeys(); //This call will make sure that the local registry database contains the default registry values needed for MyACDSee
			bool ShowSplashScreen = (SDK.GetRegistryString("SS_ShowSplashScreen")=="0")?false:true;
			if(ShowSplashScreen)
			{
				// DoEvents before and after Show lets the splash paint before the thread blocks in
				// Sleep.
				Application.DoEvents();
				SplashScreen ss = new SplashScreen();
				ss.Show();
				Application.DoEvents();
				int Seconds = int.Parse(SDK.GetRegistryString("SS_SplashInterval"));
				// Thread.Sleep takes milliseconds, so SS_SplashInterval is read as milliseconds.
				Thread.Sleep(Seconds);
				// Controls are built while the splash is still visible; it closes only after
				// InitializeComponent returns.
				InitializeComponent();
				ss.Close();
			}
			else
				InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Builds every control and wires the menu Activate events, the tree's AfterSelect event
		/// and the form's Resize, Load and Closed events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.Status = new System.Windows.Forms.StatusBar();
			this.LoadStatus = new System.Windows.Forms.StatusBarPanel();
			this.ObjectsNumber = new System.Windows.Forms.StatusBarPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.FilesBar = new TD.SandBar.ContainerBar();
			this.containerBarClientPanel3 = new TD.SandBar.ContainerBarClientPanel();
			this.FilesPreview = new System.Windows.Forms.Panel();
			this.FoldersBar = new TD.SandBar.ContainerBar();
			this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
			this.FolderTreeCtrl = new HyperCoder.Win.FileSystemControls.FolderTree();
			this.label1 = new System.Windows.Forms.Label();
			this.TreeImgList = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.officeImageList = new System.Windows.Forms.ImageList(this.components);
			this.sandBarManager1 = new TD.SandBar.SandBarManager();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.menuItem1 = new TD.SandBar.MenuBarItem();
			this.menuItem2 = new TD.SandBar.MenuButtonItem();
			this.Menu_Close = new TD.SandBar.MenuButtonItem();
			this.menuItem6 = new TD.SandBar.MenuBarItem();
			this.menuItem7 = new TD.SandBar.MenuButtonItem();
			this.Configure = new TD.SandBar.MenuBarItem();
			this.menuItem10 = new TD.SandBar.MenuButtonItem();
			this.MenuItemSlideShow = new TD.SandBar.MenuButtonItem();
			this.MenuItemShowStatusBarInFullScreen = new TD.SandBar.MenuButtonItem();
			this.menuItem11 = new TD.SandBar.MenuBarItem();
			this.menuItem_AddFav = new TD.SandBar.MenuButtonItem();
			this.menuItem3 = new TD.SandBar.MenuBarItem();
			this.menuItem5 = new TD.SandBar.MenuButtonItem();
			this.MenuItemFuturePlans = new TD.SandBar.MenuButtonItem();
			this.MenuItemPartners = new TD.SandBar.MenuButtonItem();
			this.menuItem4 = new TD.SandBar.MenuButtonItem();
			this.toolBar3 = new TD.SandBar.ToolBar();
			this.LabelAddress = new TD.SandBar.LabelItem();
			this.URLsCombo = new TD.SandBar.ComboBoxItem();
			this.LabelReadOnly = new TD.SandBar.LabelItem();
			this.containerBarClientPanel2 = new TD.SandBar.ContainerBarClientPanel();
			((System.ComponentModel.ISupportInitialize)(this.LoadStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ObjectsNumber)).BeginInit();
			this.panel1.SuspendLayout();
			this.FilesBar.SuspendLayout();
			this.containerBarClientPanel3.SuspendLayout();
			this.FoldersBar.SuspendLayout();
			this.containerBarClientPanel1.SuspendLayout();
			this.topSandBarDock.SuspendLayout();
			this.SuspendLayout();
			// 
			// Status
			// 
			this.Status.Location = new System.Drawing.Point(0, 527);
			this.Status.Name = "Status";
			this.Status.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					   this.LoadStatus,
																					   this.ObjectsNumber});
			this.Status.ShowPanels = true;
			this.Status.Size = new System.Drawing.Size(696, 22);
			this.Status.TabIndex = 1;
			// 
			// LoadStatus
			// 
			this.LoadStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.LoadStatus.Text = "Ready";
			this.LoadStatus.Width = 340;
			// 
			// ObjectsNumber
			// 
			this.ObjectsNumber.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.ObjectsNumber.Text = "0 Objects Selected";
			this.ObjectsNumber.Width = 340;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.FilesBar);
			this.panel1.Controls.Add(this.FoldersBar);
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(693, 472);
			this.panel1.TabIndex = 2;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// FilesBar
			// 
			this.FilesBar.AddRemoveButtonsVisible = false;
			this.FilesBar.AllowHorizontalDock = false;
			this.FilesBar.AllowVerticalDock = false;
			this.FilesBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.FilesBar.Closable = false;
			this.FilesBar.Controls.Add(this.containerBarClientPanel3);
			this.FilesBar.Dock = System.Windows.Forms.DockStyle.None;
			this.FilesBar.DrawActionsButton = false;
			this.FilesBar.Guid = new System.Guid("d527416b-51a7-4435-a0a8-3270c449bb28");
			this.FilesBar.Location = new System.Drawing.Point(246, 3);
			this.FilesBar.Movable = false;
			this.FilesBar.Name = "FilesBar";
			this.FilesBar.Resizable = false;
			this.FilesBar.Size = new System.Drawing.Size(447, 469);
			this.FilesBar.TabIndex = 5;
			this.FilesBar.Tearable = false;
			this.FilesBar.Text = "Files Preview";
			// 
			// containerBarClientPanel3
			// 
			this.containerBarClientPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.containerBarClientPanel3.Controls.Add(this.FilesPreview);
			this.containerBarClientPanel3.Location = new System.Drawing.Point(3, 28);
			this.containerBarClientPanel3.Name = "containerBarClientPanel3";
			this.containerBarClientPanel3.Size = new System.Drawing.Size(441, 438);
			this.containerBarClientPanel3.TabIndex = 0;
			// 
			// FilesPreview
			// 
			this.FilesPreview.AutoScroll = true;
			this.FilesPreview.BackColor = System.Drawing.Color.Transparent;
			this.FilesPreview.Location = new System.Drawing.Point(2, 1);
			this.FilesPreview.Name = "FilesPreview";
			this.FilesPreview.Size = new System.Drawing.Size(433, 433);
			this.FilesPreview.TabIndex = 0;
			// 
			// FoldersBar
			// 
			this.FoldersBar.AddRemoveButtonsVisible = false;
			this.FoldersBar.AllowHorizontalDock = false;
			this.FoldersBar.AllowVerticalDock = false;
			this.FoldersBar.Closable = false;
			this.FoldersBar.Controls.Add(this.containerBarClientPanel1);
			this.FoldersBar.Dock = System.Windows.Forms.DockStyle.None;
			this.FoldersBar.DrawActionsButton = false;
			this.FoldersBar.Guid = new System.Guid("d905e4fb-150b-49a3-bb47-4a8d7e650e18");
			this.FoldersBar.Location = new System.Drawing.Point(0, 3);
			this.FoldersBar.Movable = false;
			this.FoldersBar.Name = "FoldersBar";
			this.FoldersBar.Resizable = false;
			this.FoldersBar.Size = new System.Drawing.Size(244, 469);
			this.FoldersBar.TabIndex = 0;
			this.FoldersBar.Tearable = false;
			this.FoldersBar.Text = "Folders";
			// 
			// containerBarClientPanel1
			// 
			this.containerBarClientPanel1.Controls.Add(this.FolderTreeCtrl);
			this.containerBarClientPanel1.Location = new System.Drawing.Point(3, 28);
			this.containerBarClientPanel1.Name = "containerBarClientPanel1";
			this.containerBarClientPanel1.Size = new System.Drawing.Size(238, 438);
			this.containerBarClientPanel1.TabIndex = 0;
			// 
			// FolderTreeCtrl
			// 
			this.FolderTreeCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FolderTreeCtrl.Cursor = System.Windows.Forms.Cursors.Default;
			this.FolderTreeCtrl.ImageIndex = -1;
			this.FolderTreeCtrl.Indent = 19;
			this.FolderTreeCtrl.ItemHeight = 18;
			this.FolderTreeCtrl.Location = new System.Drawing.Point(0, 2);
			this.FolderTreeCtrl.Name = "FolderTreeCtrl";
			this.FolderTreeCtrl.SelectedImageIndex = -1;
			this.FolderTreeCtrl.Size = new System.Drawing.Size(238, 436);
			this.FolderTreeCtrl.TabIndex = 0;
			this.FolderTreeCtrl.AfterSelect += new HyperCoder.Win.FileSystemControls.FolderTree.AfterSelectEventHandler(this.FolderTreeCtrl_AfterSelect);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Address:";
			// 
			// TreeImgList
			// 
			this.TreeImgList.ImageSize = new System.Drawing.Size(16, 16);
			this.TreeImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeImgList.ImageStream")));
			this.TreeImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(592, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 19);
			this.label3.TabIndex = 7;
			this.label3.Text = "(Read Only)";
			// 
			// officeImageList
			// 
			this.officeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.officeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("officeImageList.ImageStream")));
			this.officeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.BottomContainer = this.bottomSandBarDock;
			this.sandBarManager1.LeftContainer = this.leftSandBarDock;
			this.sandBarManager1.OwnerForm = this;
			this.sandBarManager1.RightContainer = this.rightSandBarDock;
			this.sandBarManager1.TopContainer = this.topSandBarDock;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 549);
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(696, 0);
			this.bottomSandBarDock.TabIndex = 10;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 50);
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 499);
			this.leftSandBarDock.TabIndex = 8;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Location = new System.Drawing.Point(696, 50);
			this.rightSandBarDock.Manager = this.sandBarManager1;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 499);
			this.rightSandBarDock.TabIndex = 9;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.menuBar1);
			this.topSandBarDock.Controls.Add(this.toolBar3);
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(696, 50);
			this.topSandBarDock.TabIndex = 11;
			// 
			// menuBar1
			// 
			this.menuBar1.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.menuItem1,
																				this.menuItem6,
																				this.Configure,
																				this.menuItem11,
																				this.menuItem3});
			this.menuBar1.Guid = new System.Guid("5c970b30-20ac-494a-aaa0-5f3fda99e722");
			this.menuBar1.ImageList = this.officeImageList;
			this.menuBar1.Location = new System.Drawing.Point(2, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.Size = new System.Drawing.Size(694, 24);
			this.menuBar1.TabIndex = 0;
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				  this.menuItem2,
																				  this.Menu_Close});
			this.menuItem1.Text = "File";
			// 
			// menuItem2
			// 
			this.menuItem2.ImageIndex = 0;
			this.menuItem2.Text = "Go";
			this.menuItem2.Activate += new System.EventHandler(this.menuItem2_Click);
			// 
			// Menu_Close
			// 
			this.Menu_Close.BeginGroup = true;
			this.Menu_Close.ImageIndex = 1;
			this.Menu_Close.Text = "Exit";
			this.Menu_Close.Activate += new System.EventHandler(this.Menu_Close_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				  this.menuItem7});
			this.menuItem6.Text = "Tools";
			// 
			// menuItem7
			// 
			this.menuItem7.ImageIndex = 2;
			this.menuItem7.Text = "HTML Album Generator";
			this.menuItem7.Activate += new System.EventHandler(this.menuItem7_Click);
			// 
			// Configure
			// 
			this.Configure.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				  this.menuItem10,
																				  this.MenuItemSlideShow,
																				  this.MenuItemShowStatusBarInFullScreen});
			this.Configure.Text = "Configure";
			// 
			// menuItem10
			// 
			this.menuItem10.ImageIndex = 3;
			this.menuItem10.Text = "Preferences";
			this.menuItem10.Activate += new System.EventHandler(this.menuItem10_Click);
			// 
			// MenuItemSlideShow
			// 
			this.MenuItemSlideShow.BeginGroup = true;
			this.MenuItemSlideShow.ImageIndex = 4;
			this.MenuItemSlideShow.Text = "Enable Slide Show";
			this.MenuItemSlideShow.Activate += new System.EventHandler(this.MenuItemSlideShow_Click);
			// 
			// MenuItemShowStatusBarInFullScreen
			// 
			this.MenuItemShowStatusBarInFullScreen.ImageIndex = 11;
			this.MenuItemShowStatusBarInFullScreen.Text = "Show StatusBar In Full Screen";
			this.MenuItemShowStatusBarInFullScreen.Activate += new System.EventHandler(this.MenuItemShowStatusBarInFullScreen_Activate);
			// 
			// menuItem11
			// 
			this.menuItem11.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				   this.menuItem_AddFav});
			this.menuItem11.Text = "Favorites";
			// 
			// menuItem_AddFav
			// 
			this.menuItem_AddFav.ImageIndex = 5;
			this.menuItem_AddFav.Text = "Add To Favorites";
			this.menuItem_AddFav.Activate += new System.EventHandler(this.menuItem_AddFav_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				  this.menuItem5,
																				  this.MenuItemFuturePlans,
																				  this.MenuItemPartners,
																				  this.menuItem4});
			this.menuItem3.Text = "Help";
			// 
			// menuItem5
			// 
			this.menuItem5.ImageIndex = 7;
			this.menuItem5.Text = "Versions History";
			this.menuItem5.Activate += new System.EventHandler(this.menuItem5_Click);
			// 
			// MenuItemFuturePlans
			// 
			this.MenuItemFuturePlans.ImageIndex = 8;
			this.MenuItemFuturePlans.Text = "Future Plans";
			this.MenuItemFuturePlans.Activate += new System.EventHandler(this.MenuItemFuturePlans_Click);
			// 
			// MenuItemPartners
			// 
			this.MenuItemPartners.ImageIndex = 10;
			this.MenuItemPartners.Text = "Partners";
			this.MenuItemPartners.Activate += new System.EventHandler(this.MenuItemParteners_Activate);
			// 
			// menuItem4
			// 
			this.menuItem4.BeginGroup = true;
			this.menuItem4.ImageIndex = 9;
			this.menuItem4.Text = "About";
			this.menuItem4.Activate += new System.EventHandler(this.menuItem4_Click);
			// 
			// toolBar3
			// 
			this.toolBar3.AddRemoveButtonsVisible = false;
			this.toolBar3.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.LabelAddress,
																				this.URLsCombo,
																				this.LabelReadOnly});
			this.toolBar3.DockLine = 1;
			this.toolBar3.DrawActionsButton = false;
			this.toolBar3.Guid = new System.Guid("91d59861-a681-4e44-863a-c11a2211c7da");
			this.toolBar3.ImageList = this.officeImageList;
			this.toolBar3.Location = new System.Drawing.Point(2, 24);
			this.toolBar3.Movable = false;
			this.toolBar3.Name = "toolBar3";
			this.toolBar3.Size = new System.Drawing.Size(694, 26);
			this.toolBar3.Stretch = true;
			this.toolBar3.TabIndex = 1;
			this.toolBar3.Text = "toolBar3";
			// 
			// LabelAddress
			// 
			this.LabelAddress.Text = "Address: ";
			// 
			// URLsCombo
			// 
			this.URLsCombo.ControlWidth = 530;
			this.URLsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.URLsCombo.Padding.Bottom = 0;
			this.URLsCombo.Padding.Left = 1;
			this.URLsCombo.Padding.Right = 1;
			this.URLsCombo.Padding.Top = 0;
			// 
			// LabelReadOnly
			// 
			this.LabelReadOnly.Text = "(Read Only)";
			// 
			// containerBarClientPanel2
			// 
			this.containerBarClientPanel2.Location = new System.Drawing.Point(3, 28);
			this.containerBarClientPanel2.Name = "containerBarClientPanel2";
			this.containerBarClientPanel2.Size = new System.Drawing.Size(394, 192);
			this.containerBarClientPanel2.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 549);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Status);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.rightSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "MyACDSee (Version from config)";
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.LoadStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ObjectsNumber)).EndInit();
			this.panel1.ResumeLayout(false);
			this.FilesBar.ResumeLayout(false);
			this.containerBarClientPanel3.ResumeLayout(false);
			this.FoldersBar.ResumeLayout(false);
			this.containerBarClientPanel1.ResumeLayout(false);
			this.topSandBarDock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Main

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}
		#endregion
		
		#region Implementation

		/// <summary>
		/// Runs after InitializeComponent, so every control it touches already exists.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{			
			//Version Control
			Application.DoEvents();
			this.Text = "MyACDSee (Version "+SDK.GetMajorVersion()+")";	
			
			//Progress Creation
			PB.Width = 200;
			PB.Height = 12;
			PB.Dock = DockStyle.Right;
			Status.Controls.Add(PB);

			LoadFavorites();

			//Attach functionality to ADRESS combo box
			URLsCombo.ComboBox.SelectedIndexChanged +=new EventHandler(URLsCombo_SelectedIndexChanged);
			//Apply Slide Show state from registery
			MenuItemSlideShow.Checked = (SDK.GetRegistryString("FS_SlideShowEnabled")=="0"?false:true);
			MenuItemShowStatusBarInFullScreen.Checked = (SDK.GetRegistryString("FS_ShowStatusBar")=="0"?false:true);
			
			string ad = SDK.GetRegistryString("GEN_HomeFolderMode");
			// The home folder is opened unless the mode is "1" or no path is stored; mode "2"
			// stores the last folder on close.
			if(ad!="1" && SDK.GetRegistryString("GEN_HomeFolderPath")!="")
				SDK.ExpandToFolder(FolderTreeCtrl,SDK.GetRegistryString("GEN_HomeFolderPath"));
		}

		/// <summary>
		/// Sizes follow the form: height 600 gives panel1 500, FoldersBar 497, tree 463, FilesBar
		/// 496 and FilesPreview 462. Width 800 gives panel1 780, FilesBar 780-244-1=535 (FoldersBar
		/// is 244 wide) and FilesPreview 523.
		/// </summary>
		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			//Resize Container bars
			//Folder's bar
			panel1.Width = this.Width-20;
			panel1.Height = this.Height-100;
			FoldersBar.Height = panel1.Height-3;
			FolderTreeCtrl.Height = FoldersBar.Height-34; //TreeView Height within Folder's bar
			//File's bar
			FilesBar.Height = this.Height-104;
			FilesBar.Width = panel1.Width-FoldersBar.Width-1;
			FilesPreview.Height = FilesBar.Height-34;
			FilesPreview.Width = FilesBar.Width-12;
			FilesBar.Left = 246;
			// Reloads the selected folder so the grid rewraps to the new width. This happens on
			// every Resize event.
			if(FolderTreeCtrl.SelectedNode!=null)	
			{
				HyperCoder.Win.FileSystemControls.FolderTreeNode F = (HyperCoder.Win.FileSystemControls.FolderTreeNode)FolderTreeCtrl.SelectedNode;
				GetFiles(F.FilePath);
			}
		}

		/// <summary>
		/// Rebuilds the thumbnail grid for one folder, taking thumbnails either from
		/// SDK.GetImageArray or from the folder's cache file. Any exception stops the load and
		/// shows its message; controls already added stay on the panel.
		/// </summary>
		public void GetFiles(string physicalpath)
		{
			bool LoadedFromCash = false;
			LoadStatus.Text = "Loading Images...";

			//Clear any controls, from the last, since disposing one takes it off the panel
			for(int i=FilesPreview.Controls.Count-1;i>=0;i--)
			{
				Control c = (Control)FilesPreview.Controls[i];
				if(c is PictureBox)
					((PictureBox)c).Image.Dispose();
				c.Dispose();
			}
			FilesPreview.Controls.Clear();
			//Finished Controls Clearing

			DirectoryInfo FolderObject;
			FileInfo [] FolderFiles;
			try
			{
				//try to see if application cash exists?
				FolderObject = new DirectoryInfo(physicalpath);
				FolderFiles = FolderObject.GetFiles();
				PB.Minimum=0;
				// The range is twice the file count; the per-file loop below steps once per file,
				// and PB is also passed to SDK.GetImageArray.
				PB.Maximum=FolderFiles.Length*2;
				PB.Value=0;
				PB.Step = 1;

				int counter=0; int counter2=0;
				ImagesPaths.Clear(); //used for album

				ArrayList Images = new ArrayList();
				//To Make sure that this folder doesn't contains the cash file
				//try to see if it contains one
				FileInfo CashFileObject = new FileInfo(Path.Combine(physicalpath,"myACDSeeCash.macdc"));
				// The thumbnails are rebuilt when no cache file exists or when the folder was
				// written after the cache; otherwise they are read from the cache.
				if(!CashFileObject.Exists)
					Images = SDK.GetImageArray(FolderObject,FolderFiles,physicalpath,PB);
				else	
				{
					// With the cache used, the loop alone must fill 2×count, so each file advances
					// two.
					PB.Step = 2;
					//[We believe that when a file is added or something to this target folder, 
					//its writeTime will be recorded.] We'll see...
					if(FolderObject.LastWriteTime > CashFileObject.LastWriteTime)
					{
						// Rebuilding hands part of the progress to GetImageArray again, so the
						// loop goes back to one per file.
						PB.Step = 1;
						Images = SDK.GetImageArray(FolderObject,FolderFiles,physicalpath,PB);
					}
					else
					{
						Images = SDK.GetImageArrayFromCash(physicalpath);
						LoadedFromCash = true;
					}
				}
				// Thumbnails are matched to image files by position, so Images must hold them in
				// FolderFiles order after element 0. For example, with a.jpg, notes.txt and b.png,
				// a.jpg takes Images[1] and b.png takes Images[2].
				int j = 1; //starts with 1, so 0 (faked one from deserialized code) will be cut
				foreach(FileInfo fi in FolderFiles)
				{
					
					//When performing a Get Files
					PB.PerformStep();
					if(SDK.IsImage(fi.Name))
					{
				
						//Try to put the image in the same place of its name
						AdvancedPictureBox AddPb = new AdvancedPictureBox(FilesPreview.Controls.Count/2);
						System.Drawing.Image Physical = System.Drawing.Image.FromFile(Path.Combine(physicalpath,fi.Name));
						int width = Physical.Width,height=Physical.Height;
						Physical.Dispose();
						while(width>90)
						{
							int t = width/2;
							width = int.Parse(t.ToString());
						}
						while(height>90)
						{
							int t = height/2;
							height = int.Parse(t.ToString());
						}

						System.Drawing.Bitmap Thumbnail = (System.Drawing.Bitmap)Images[j];//Normal bitmap sent, this worked out well
						
						//Coordinates Calculator
						if(FilesPreview.Width > ((counter*105)+105))
						{
							AddPb.Left = 5+(counter*105);
							counter++;
						}
						else
						{
							counter2++;
							counter = 0;
							AddPb.Left = 5+(counter*105);
							counter++;
						}
						// Rows are 127 px apart, which leaves room for the 100 px box and the
						// label placed 101 px below its top.
						AddPb.Top = (counter2*127)+FilesPreview.Top;

						AddPb.Width = 100;
						AddPb.Height = 100;
						AddPb.Image = Thumbnail;
						Images.Add(Thumbnail);
						//Calculations completed
						
						//Make image have a normal neat format
						AddPb.BackColor = System.Drawing.Color.WhiteSmoke;
						AddPb.SizeMode = PictureBoxSizeMode.CenterImage;
						AddPb.BorderStyle = BorderStyle.Fixed3D;
						// A single click goes to the highlight handler and a double click opens
						// the viewer.
						AddPb.Click +=new EventHandler(PictureBox_MouseMove);
						AddPb.DoubleClick +=new EventHandler(Picture_Click);
						AddPb.PhysicalPath = Path.Combine(physicalpath,fi.Name);
						ImagesPaths.Add(AddPb.PhysicalPath); //These full paths used for actual display and album generation
						//Label creation part
						Label AddLabel = new Label();
						AddLabel.Text = fi.Name;
						AddLabel.Top = AddPb.Top+101;
						AddLabel.Width = 100;
						AddLabel.Left = AddPb.Left;
						AddLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
						//Host control on the panel
						FilesPreview.Controls.Add(AddPb);
						FilesPreview.Controls.Add(AddLabel);
						j++;
						Application.DoEvents();
					}
				}
				GC.SuppressFinalize(Images);
				//Status Panels Info
				ObjectsNumber.Text = FolderFiles.Length+" Files Found ("+FilesPreview.Controls.Count/2+" Images).";
				if(LoadedFromCash)
					ObjectsNumber.Text+="[Loaded from cash]";
				// Set only after a full load, so a failed folder is retried the next time it is
				// selected.
				curFolder = physicalpath;
					
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message);
			}
			// Runs on both success and failure, so the bar and status always return to idle.
			PB.Value=0;
			//End
			LoadStatus.Text = "Ready";
		}
		/// <summary>
		/// Highlights the clicked thumbnail: the previous one is reset and the sender is kept in
		/// CurrentImage for the next click.
		/// </summary>
		private void PictureBox_MouseMove(object sender, EventArgs e)
		{
			if(CurrentImage!=null)
				CurrentImage.BackColor = System.Drawing.Color.White;
			
			AdvancedPictureBox SendingPicture = (AdvancedPictureBox)sender;
			SendingPicture.BackColor = System.Drawing.Color.DarkBlue;
			CurrentImage = SendingPicture;
			
		}
		private void PictureBox_MouseOut(object sender, EventArgs e)
		{
			AdvancedPictureBox SendingPicture = (AdvancedPictureBox)sender;
			SendingPicture.BackColor = System.Drawing.Color.WhiteSmoke;
			SendingPicture.Cursor = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Opens a non-modal viewer with the clicked path, its Turn value, the folder's full path
		/// list and both full-screen flags from the Configure menu.
		/// </summary>
		private void Picture_Click(object sender, EventArgs e)
		{
			AdvancedPictureBox SendingPicture =(AdvancedPictureBox)sender;
			bool SlideShowEnabled = MenuItemSlideShow.Checked;
			imagebox d =new imagebox(SendingPicture.PhysicalPath,SendingPicture.Turn,this.ImagesPaths,SlideShowEnabled,MenuItemShowStatusBarInFullScreen.Checked);
			d.Show();
		}

		#region buttonItem1_Activate
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			about a = new about();
			a.ShowDialog(this);
		}
		#endregion

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Go frm = new Go();
			// Hands the dialog a reference to this form.
			frm.MF=this;
			frm.ShowDialog(this);
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			History frm = new History();
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Writes _album\index.html plus full and thumb JPEG copies under the selected tree folder,
		/// using the paths GetFiles last collected. Does nothing when the list is empty.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			if(ImagesPaths.Count>0)
			{
				LoadStatus.Text = "Generating HTML Album, please wait...";
				DirectoryInfo di = new DirectoryInfo(CurrentFolder.FilePath+"\\_album");
				di.Create();
				di.CreateSubdirectory("thumb");
				di.CreateSubdirectory("full");

				string Content = "";
				Content = Content+"<html>\r\n"+
					" <head>\r\n"+
					"  <title>"+this.Name+"</title>";
				try
				{
					// The stylesheet is read relative to the working directory and inserted as-is
					// after the title; if it cannot be read, the page is written without it.
					StreamReader sr = new StreamReader("HTMLAddons\\default.css");
					Content+= sr.ReadToEnd();
					sr.Close();
				}
				catch
				{}
				Content+=
					"\r\n"+
					" </head>\r\n"+
					" <body>\r\n"+
					"  <center>\r\n"+
					"   <table border='1' width='780'>\r\n"+
					"    <tr align='center'>";
				int counter=0;
				
				PB.Minimum=0;
				PB.Maximum = ImagesPaths.Count;
				PB.Value=0;
				PB.Step = 1;
				for(int i=0;i<ImagesPaths.Count;i++)
				{
					PB.PerformStep();
					// Closes a row after five cells; 12 images give rows of 5, 5 and 2.
					if(counter == 5)
					{
						Content+="</tr>\r\n    <tr align='center'>";
						counter=0;
					}
					counter++;
					// Files are named by list index, so the link and the image for entry i point
					// to full/i.jpg and thumb/i.jpg.
					Content+="\r\n     <td><a href='full/"+i+".jpg' target='_blank'><img src='thumb/"+i.ToString()+".jpg'></a></td>";
					//Creating a bitmap replica of the current image
					System.Drawing.Image Original = System.Drawing.Image.FromFile(ImagesPaths[i].ToString()); 
					// Every image is re-encoded as JPEG whatever its source format, and files from
					// an earlier run are replaced.
					Original.Save(Path.Combine(CurrentFolder.FilePath,"_album","full",i.ToString()+".jpg"),System.Drawing.Imaging.ImageFormat.Jpeg);

					// Thumbnails are one sixth of each side; 1200×900 becomes 200×150.
					System.Drawing.Bitmap Replica = new Bitmap(Original,Original.Width/6,Original.Height/6); 
					Replica.Save(Path.Combine(CurrentFolder.FilePath,"_album","thumb",i.ToString()+".jpg"),System.Drawing.Imaging.ImageFormat.Jpeg);
					Replica.Dispose();
					Original.Dispose();
					Application.DoEvents();
				}
				Content+="</tr>\r\n   </table>\r\n  ";
				Content+=
					"\r\n   <table>\r\n"+
					"    <tr>\r\n"+
					"    <td heigth='10'>\r\n"+
					"    </td>\r\n"+
					"    </tr>\r\n"+
					"   </table>\r\n"+
					"   <table width='780' class='tblStyle' border='1' cellpadding='5'>\r\n"+
					"    <tr align='center'>\r\n"+
					"    <td class='relatedLinks'>Page generated using <a href='http://album.example/' class='relatedLinks'>MyACDSee</a>, version "+
					SDK.GetMajorVersion()+", 2004</br>All Rights Are Reserved.\r\n"+
					"     </td>\r\n"+
					"    </tr>\r\n"+
					"   </table>";
				Content+="</center>\r\n"+
					" </body>\r\n"+
					"</html>";
				// Overwrites any earlier index.html.
				StreamWriter sw = System.IO.File.CreateText(CurrentFolder.FilePath+"\\_album\\index.html");
				sw.WriteLine(Content);
				sw.Close();
				LoadStatus.Text = "Ready";
				SDK.alert("Album Generated.");
				PB.Value=0;
			}
			else
				MessageBox.Show("Folder selected contains no images.\nNo work was done.");
		}

		/// <summary>
		/// Rebuilds the Favorites menu and keeps only its first item, Add To Favorites. Each fav
		/// element needs label and URL attributes. Any failure stops silently and keeps the entries
		/// already added.
		/// </summary>
		public void LoadFavorites()
		{
			while(this.menuItem11.MenuItems.Count>1)
				menuItem11.MenuItems.RemoveAt(1);

			//Adding favorites.xml to their location in the application
			try
			{
				XML.Load("fav.xml");
				XmlNodeList items = XML.GetElementsByTagName("fav");
				foreach(XmlNode n in items)
				{
					CustomMenuItem b = new CustomMenuItem(n.Attributes["label"].Value);
					b.CustomParameter = n.Attributes["URL"].Value;
					b.ImageIndex = 6;
					// The first favorite added gets a separator above it to set the list apart
					// from the fixed item.
					if(this.menuItem11.MenuItems.Count==1)
						b.BeginGroup = true;
					
					b.Activate +=new EventHandler(GoButton_Click);
					this.menuItem11.MenuItems.Add(b);
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Opens the folder stored in the favorite's CustomParameter.
		/// </summary>
		public void GoButton_Click(object sender, System.EventArgs e)
		{
			CustomMenuItem b = (CustomMenuItem)sender;
			SDK.ExpandToFolder(FolderTreeCtrl,b.CustomParameter);
		}
		#endregion

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Needs a tree selection; the dialog receives the folder path and this form.
		/// </summary>
		private void menuItem_AddFav_Click(object sender, System.EventArgs e)
		{
			if(CurrentFolder!=null)
			{
				AddFav frm = new AddFav(CurrentFolder.FilePath,this);
				frm.ShowDialog(this);
			}
			else
				SDK.alert("No folder selected.");
		}

		/// <summary>
		/// Depth-first, case-insensitive search over already created child nodes. Returns the first
		/// match in preorder, or null when nothing matches.
		/// </summary>
		public HyperCoder.Win.FileSystemControls.FolderTreeNode GetTargetNode(HyperCoder.Win.FileSystemControls.FolderTreeNode parent,string physicalPath)
		{
			HyperCoder.Win.FileSystemControls.FolderTreeNode target = null;
			foreach(HyperCoder.Win.FileSystemControls.FolderTreeNode tn in parent.Nodes)
			{
				if(tn.FilePath.ToLower()==physicalPath.ToLower())
				{
					return tn;
				}
				else
				{
					target = GetTargetNode(tn,physicalPath);
					if(target!=null && target.FilePath!="")
						return target;
				}
			}
			return target;
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			Pref frm = new Pref(this);
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Does not load files itself. Selecting the path in the combo fires its
		/// SelectedIndexChanged, which calls GetFiles; if the path is already selected there, no
		/// reload happens.
		/// </summary>
		private void FolderTreeCtrl_AfterSelect(object sender, HyperCoder.Win.FileSystemControls.AfterSelectEventArgs e)
		{
			HyperCoder.Win.FileSystemControls.FolderTreeNode fn = e.Node;
			CurrentFolder = fn;
			//Adding folder to the URL combo box
			int index = URLsCombo.ComboBox.Items.IndexOf(fn.FilePath);
			if(index<0)
			{
				this.URLsCombo.Items.Add(fn.FilePath);
				index = URLsCombo.Items.Count-1;
			}
			URLsCombo.ComboBox.SelectedIndex = index;
		}

		private void Menu_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only the menu state changes here; Picture_Click reads it when a viewer opens.
		/// </summary>
		private void MenuItemSlideShow_Click(object sender, System.EventArgs e)
		{
			if(MenuItemSlideShow.Checked)
				MenuItemSlideShow.Checked = false;
			else
				MenuItemSlideShow.Checked = true;
		}

		private void MenuItemFuturePlans_Click(object sender, System.EventArgs e)
		{
			Future frm = new Future();
			frm.ShowDialog(this);
		}

		private void buttonItem2_Activate(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Skips reloading when the chosen path equals curFolder, ignoring case, so re-selecting
		/// the loaded folder from the tree does nothing.
		/// </summary>
		private void URLsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;
			if(cmb.Items[cmb.SelectedIndex].ToString().ToLower()!=curFolder.ToLower())
			{
				SDK.ExpandToFolder(FolderTreeCtrl,cmb.Items[cmb.SelectedIndex].ToString());
				GetFiles(cmb.Items[cmb.SelectedIndex].ToString());
			}
		}

		private void MenuItemParteners_Activate(object sender, System.EventArgs e)
		{
			Parteners frm = new Parteners();
			frm.ShowDialog(this);
		}

		private void MenuItemShowStatusBarInFullScreen_Activate(object sender, System.EventArgs e)
		{
			if(MenuItemShowStatusBarInFullScreen.Checked)
				MenuItemShowStatusBarInFullScreen.Checked = false;
			else
				MenuItemShowStatusBarInFullScreen.Checked = true;
		}

		/// <summary>
		/// In mode "2", the last loaded folder becomes the home path that Form1_Load opens on the
		/// next start.
		/// </summary>
		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			string ad = SDK.GetRegistryString("GEN_HomeFolderMode");
			if(ad=="2") // Last Visit
				SDK.SetRegistryString("GEN_HomeFolderPath",curFolder);
		}
	}
}
