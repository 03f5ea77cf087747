/*
 * Shows a preferences dialog that reads settings as registry strings through SDK.GetRegistryString
 * when it is built, lets the user edit them, and writes them back through SDK.SetRegistryString
 * when Apply or OK is clicked. Four SandBar buttons act as the tab strip: each one calls
 * ChangeTab, which keeps one button checked and selects the matching PrefTabs page. Each edit
 * handler enables Apply, and ApplyChanges disables it again after saving. On save, two MainForm
 * menu items are also updated so the main window matches the new full screen options.
 */
namespace MyACDSee {
    public class Pref : System.Windows.Forms.Form {
        private MainForm ParentForm;
        private System.Windows.Forms.ColorDialog ColorDialog;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel1;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.TabControl PrefTabs;
        private System.Windows.Forms.TabPage General;
        private System.Windows.Forms.TabPage TabFullScreenOpt;
        private System.Windows.Forms.TabPage Thumbnails;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage TabHTMLDef;
        private System.Windows.Forms.Label label3;
        private TD.SandBar.ContainerBar PreferencesGroup;
        private TD.SandBar.ButtonItem ButtonGeneral;
        private TD.SandBar.ButtonItem ButtonFullScreen;
        private TD.SandBar.ButtonItem ButtonThumbnails;
        private TD.SandBar.ButtonItem ButtonHTML;
        private TD.SandBar.ContainerBar containerBar1;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel2;
        private System.Windows.Forms.Button FSDefBackColor;
        private System.Windows.Forms.Button ButtonChangeBgColor;
        private System.Windows.Forms.Panel PanelBgColor;
        private System.Windows.Forms.Label LabelBgColor;
        private TD.SandBar.ContainerBar containerBar2;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel3;
        private TD.SandBar.LabelItem labelItem1;
        private System.Windows.Forms.CheckBox CheckBoxSlideShow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DomainUpDown SlideShowInterval;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Navigation buttons indexed by tab number; ChangeTab uses the same index for this list
        /// and for PrefTabs, so the order here must match the order of the pages.
        /// </summary>
        private System.Collections.ArrayList ButtonsArr = new System.Collections.ArrayList();
        /// <summary>
        /// Index of the button currently checked; starting at 0 lets the first ChangeTab(0) uncheck
        /// and then recheck button 0 without a special case.
        /// </summary>
        private int CurTab = 0;
        private TD.SandBar.ContainerBar containerBar3;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel4;
        private System.Windows.Forms.CheckBox ShowStatusBar;
        private TD.SandBar.ContainerBar containerBar4;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel5;
        private System.Windows.Forms.CheckBox CheckBoxShowSplash;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DomainUpDown SplashScreenLength;
        private TD.SandBar.ContainerBar containerBar5;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel6;
        private System.Windows.Forms.Button ButtonBrowseHomeFolder;
        private System.Windows.Forms.TextBox TextBoxHomeFolder;
        private System.Windows.Forms.RadioButton RadioUseDefaultHome;
        private System.Windows.Forms.RadioButton RadioRemember;
        private System.Windows.Forms.RadioButton RadioCustom;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Pref(MainForm form) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ButtonsArr.Add(ButtonGeneral);
            ButtonsArr.Add(ButtonFullScreen);
            ButtonsArr.Add(ButtonThumbnails);
            ButtonsArr.Add(ButtonHTML);

            //populate the seconds for the slide show box
            SlideShowInterval.Items.Clear();
            // Items are the ints 1 to 99, so item index equals seconds minus one; the loading and
            // saving code relies on this mapping.
            for (int i = 1; i < 100; i++)
                SlideShowInterval.Items.Add(i);

            //populate the seconds for the splash screen box
            SplashScreenLength.Items.Clear();
            for (int i = 1; i < 100; i++)
                SplashScreenLength.Items.Add(i);


            ParentForm = form;

            // Any stored string other than "0" checks the box.
            CheckBoxShowSplash.Checked = SDK.GetRegistryString("SS_ShowSplashScreen") == "0" ? false : true;
            // The stored value is in milliseconds; for example "3000" gives 3000 / 1000 - 1 = 2,
            // which is item 3, and integer division turns "3500" into the same index.
            SplashScreenLength.SelectedIndex = int.Parse(SDK.GetRegistryString("SS_SplashInterval")) / 1000 - 1;
            // Setting Checked above may not raise CheckedChanged when the value stays false, so
            // the enabled state is synced by hand here.
            SplashScreenLength.Enabled = CheckBoxShowSplash.Checked;

            // Full screen default settings         
            PanelBgColor.BackColor = System.Drawing.ColorTranslator.FromHtml(SDK.GetRegistryString("FS_BgColor"));
            CheckBoxSlideShow.Checked = SDK.GetRegistryString("FS_SlideShowEnabled") == "0" ? false : true;
            // Same milliseconds-to-index mapping as the splash length, for example "10000" gives
            // index 9, which is 10 seconds.
            SlideShowInterval.SelectedIndex = int.Parse(SDK.GetRegistryString("FS_SlideShowInterval")) / 1000 - 1;
            SlideShowInterval.Enabled = CheckBoxSlideShow.Checked;
            ShowStatusBar.Checked = SDK.GetRegistryString("FS_ShowStatusBar") == "0" ? false : true;

            //Home folder settings
            RadioUseDefaultHome.Checked = SDK.GetRegistryString("GEN_HomeFolderMode") == "1" ? true : false;
            RadioRemember.Checked = SDK.GetRegistryString("GEN_HomeFolderMode") == "2" ? true : false;
            RadioCustom.Checked = SDK.GetRegistryString("GEN_HomeFolderMode") == "3" ? true : false;
            TextBoxHomeFolder.Text = SDK.GetRegistryString("GEN_HomeFolderPath");
            // Setting the radios and this call raise handlers that enable Apply, which is why
            // Apply is disabled only after all loading is done.
            UpdateHomeFolderPath();

            //disable apply
            Apply.Enabled = false;

            //Select the first tab
            ChangeTab(0);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MyACDSee.Pref));
            this.ColorDialog = new System.Windows.Forms.ColorDialog();
            this.PreferencesGroup = new TD.SandBar.ContainerBar();
            this.ButtonGeneral = new TD.SandBar.ButtonItem();
            this.ButtonFullScreen = new TD.SandBar.ButtonItem();
            this.ButtonThumbnails = new TD.SandBar.ButtonItem();
            this.ButtonHTML = new TD.SandBar.ButtonItem();
            this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
            this.Apply = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.PrefTabs = new System.Windows.Forms.TabControl();
            this.General = new System.Windows.Forms.TabPage();
            this.containerBar4 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel5 = new TD.SandBar.ContainerBarClientPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.SplashScreenLength = new System.Windows.Forms.DomainUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.CheckBoxShowSplash = new System.Windows.Forms.CheckBox();
            this.TabFullScreenOpt = new System.Windows.Forms.TabPage();
            this.containerBar3 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel4 = new TD.SandBar.ContainerBarClientPanel();
            this.ShowStatusBar = new System.Windows.Forms.CheckBox();
            this.containerBar2 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel3 = new TD.SandBar.ContainerBarClientPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.SlideShowInterval = new System.Windows.Forms.DomainUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.CheckBoxSlideShow = new System.Windows.Forms.CheckBox();
            this.containerBar1 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel2 = new TD.SandBar.ContainerBarClientPanel();
            this.FSDefBackColor = new System.Windows.Forms.Button();
            this.ButtonChangeBgColor = new System.Windows.Forms.Button();
            this.PanelBgColor = new System.Windows.Forms.Panel();
            this.LabelBgColor = new System.Windows.Forms.Label();
            this.Thumbnails = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.TabHTMLDef = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.labelItem1 = new TD.SandBar.LabelItem();
            this.containerBar5 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel6 = new TD.SandBar.ContainerBarClientPanel();
            this.TextBoxHomeFolder = new System.Windows.Forms.TextBox();
            this.ButtonBrowseHomeFolder = new System.Windows.Forms.Button();
            this.RadioUseDefaultHome = new System.Windows.Forms.RadioButton();
            this.RadioRemember = new System.Windows.Forms.RadioButton();
            this.RadioCustom = new System.Windows.Forms.RadioButton();
            this.PreferencesGroup.SuspendLayout();
            this.containerBarClientPanel1.SuspendLayout();
            this.PrefTabs.SuspendLayout();
            this.General.SuspendLayout();
            this.containerBar4.SuspendLayout();
            this.containerBarClientPanel5.SuspendLayout();
            this.TabFullScreenOpt.SuspendLayout();
            this.containerBar3.SuspendLayout();
            this.containerBarClientPanel4.SuspendLayout();
            this.containerBar2.SuspendLayout();
            this.containerBarClientPanel3.SuspendLayout();
            this.containerBar1.SuspendLayout();
            this.containerBarClientPanel2.SuspendLayout();
            this.Thumbnails.SuspendLayout();
            this.TabHTMLDef.SuspendLayout();
            this.containerBar5.SuspendLayout();
            this.containerBarClientPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // PreferencesGroup
            // 
            this.PreferencesGroup.AddRemoveButtonsVisible = false;
            this.PreferencesGroup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PreferencesGroup.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.ButtonGeneral,
            this.ButtonFullScreen,
            this.ButtonThumbnails,
            this.ButtonHTML});
            this.PreferencesGroup.Closable = false;
            this.PreferencesGroup.Controls.Add(this.containerBarClientPanel1);
            this.PreferencesGroup.Dock = System.Windows.Forms.DockStyle.None;
            this.PreferencesGroup.DrawActionsButton = false;
            this.PreferencesGroup.Guid = new System.Guid("d0b7fc71-03be-4162-b474-0518fda24bb3");
            this.PreferencesGroup.Location = new System.Drawing.Point(3, 0);
            this.PreferencesGroup.Movable = false;
            this.PreferencesGroup.Name = "PreferencesGroup";
            this.PreferencesGroup.Resizable = false;
            this.PreferencesGroup.Size = new System.Drawing.Size(432, 370);
            this.PreferencesGroup.TabIndex = 5;
            this.PreferencesGroup.Text = "Edit Preferences";
            // 
            // ButtonGeneral
            // 
            this.ButtonGeneral.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonGeneral.Icon")));
            this.ButtonGeneral.Text = "General";
            this.ButtonGeneral.Activate += new System.EventHandler(this.ButtonGeneral_Activate);
            // 
            // ButtonFullScreen
            // 
            this.ButtonFullScreen.BeginGroup = true;
            this.ButtonFullScreen.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonFullScreen.Icon")));
            this.ButtonFullScreen.Text = "Full screen";
            this.ButtonFullScreen.Activate += new System.EventHandler(this.ButtonFullScreen_Activate);
            // 
            // ButtonThumbnails
            // 
            this.ButtonThumbnails.BeginGroup = true;
            this.ButtonThumbnails.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonThumbnails.Icon")));
            this.ButtonThumbnails.Text = "Thumbnails";
            this.ButtonThumbnails.Visible = false;
            this.ButtonThumbnails.Activate += new System.EventHandler(this.ButtonThumbnails_Activate);
            // 
            // ButtonHTML
            // 
            this.ButtonHTML.BeginGroup = true;
            this.ButtonHTML.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonHTML.Icon")));
            this.ButtonHTML.Text = "HTML Album Defaults";
            this.ButtonHTML.Visible = false;
            this.ButtonHTML.Activate += new System.EventHandler(this.ButtonHTML_Activate);
            // 
            // containerBarClientPanel1
            // 
            this.containerBarClientPanel1.Controls.Add(this.Apply);
            this.containerBarClientPanel1.Controls.Add(this.Cancel);
            this.containerBarClientPanel1.Controls.Add(this.OK);
            this.containerBarClientPanel1.Controls.Add(this.PrefTabs);
            this.containerBarClientPanel1.Location = new System.Drawing.Point(3, 52);
            this.containerBarClientPanel1.Name = "containerBarClientPanel1";
            this.containerBarClientPanel1.Size = new System.Drawing.Size(426, 315);
            this.containerBarClientPanel1.TabIndex = 0;
            // 
            // Apply
            // 
            this.Apply.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Apply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Apply.Location = new System.Drawing.Point(292, 274);
            this.Apply.Name = "Apply";
            this.Apply.TabIndex = 7;
            this.Apply.Text = "Apply";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Cancel
            // 
            this.Cancel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cancel.Location = new System.Drawing.Point(180, 274);
            this.Cancel.Name = "Cancel";
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OK.Location = new System.Drawing.Point(60, 274);
            this.OK.Name = "OK";
            this.OK.TabIndex = 5;
            this.OK.Text = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // PrefTabs
            // 
            this.PrefTabs.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.PrefTabs.Controls.Add(this.General);
            this.PrefTabs.Controls.Add(this.TabFullScreenOpt);
            this.PrefTabs.Controls.Add(this.Thumbnails);
            this.PrefTabs.Controls.Add(this.TabHTMLDef);
            this.PrefTabs.ItemSize = new System.Drawing.Size(1, 21);
            this.PrefTabs.Location = new System.Drawing.Point(5, -24);
            this.PrefTabs.Name = "PrefTabs";
            this.PrefTabs.Padding = new System.Drawing.Point(0, 0);
            this.PrefTabs.SelectedIndex = 0;
            this.PrefTabs.Size = new System.Drawing.Size(416, 285);
            this.PrefTabs.TabIndex = 4;
            // 
            // General
            // 
            this.General.BackColor = System.Drawing.Color.Transparent;
            this.General.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.General.Controls.Add(this.containerBar5);
            this.General.Controls.Add(this.containerBar4);
            this.General.Location = new System.Drawing.Point(4, 25);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(408, 256);
            this.General.TabIndex = 0;
            this.General.Text = "General";
            // 
            // containerBar4
            // 
            this.containerBar4.AddRemoveButtonsVisible = false;
            this.containerBar4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.containerBar4.Closable = false;
            this.containerBar4.Controls.Add(this.containerBarClientPanel5);
            this.containerBar4.Dock = System.Windows.Forms.DockStyle.None;
            this.containerBar4.DrawActionsButton = false;
            this.containerBar4.Guid = new System.Guid("b5313e9f-320d-41df-950d-9edaf105cd49");
            this.containerBar4.Location = new System.Drawing.Point(3, 2);
            this.containerBar4.MaximumDepth = 50;
            this.containerBar4.MinimumDepth = 5;
            this.containerBar4.Movable = false;
            this.containerBar4.Name = "containerBar4";
            this.containerBar4.Resizable = false;
            this.containerBar4.Size = new System.Drawing.Size(400, 90);
            this.containerBar4.TabIndex = 8;
            this.containerBar4.Text = "Splash screen";
            // 
            // containerBarClientPanel5
            // 
            this.containerBarClientPanel5.Controls.Add(this.label1);
            this.containerBarClientPanel5.Controls.Add(this.SplashScreenLength);
            this.containerBarClientPanel5.Controls.Add(this.label4);
            this.containerBarClientPanel5.Controls.Add(this.CheckBoxShowSplash);
            this.containerBarClientPanel5.Location = new System.Drawing.Point(3, 28);
            this.containerBarClientPanel5.Name = "containerBarClientPanel5";
            this.containerBarClientPanel5.Size = new System.Drawing.Size(394, 59);
            this.containerBarClientPanel5.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "seconds";
            // 
            // SplashScreenLength
            // 
            this.SplashScreenLength.BackColor = System.Drawing.SystemColors.HighlightText;
            this.SplashScreenLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SplashScreenLength.Location = new System.Drawing.Point(168, 32);
            this.SplashScreenLength.Name = "SplashScreenLength";
            this.SplashScreenLength.ReadOnly = true;
            this.SplashScreenLength.Size = new System.Drawing.Size(40, 20);
            this.SplashScreenLength.TabIndex = 11;
            this.SplashScreenLength.Text = "0";
            this.SplashScreenLength.SelectedItemChanged += new System.EventHandler(this.SplashScreenLength_SelectedItemChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(32, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Display Splash Screen For:";
            // 
            // CheckBoxShowSplash
            // 
            this.CheckBoxShowSplash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CheckBoxShowSplash.Location = new System.Drawing.Point(7, 10);
            this.CheckBoxShowSplash.Name = "CheckBoxShowSplash";
            this.CheckBoxShowSplash.Size = new System.Drawing.Size(193, 16);
            this.CheckBoxShowSplash.TabIndex = 6;
            this.CheckBoxShowSplash.Text = "Show Splash Screen on startup";
            this.CheckBoxShowSplash.CheckedChanged += new System.EventHandler(this.CheckBoxShowSplash_CheckedChanged);
            // 
            // TabFullScreenOpt
            // 
            this.TabFullScreenOpt.BackColor = System.Drawing.Color.Transparent;
            this.TabFullScreenOpt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TabFullScreenOpt.Controls.Add(this.containerBar3);
            this.TabFullScreenOpt.Controls.Add(this.containerBar2);
            this.TabFullScreenOpt.Controls.Add(this.containerBar1);
            this.TabFullScreenOpt.Location = new System.Drawing.Point(4, 25);
            this.TabFullScreenOpt.Name = "TabFullScreenOpt";
            this.TabFullScreenOpt.Size = new System.Drawing.Size(408, 256);
            this.TabFullScreenOpt.TabIndex = 2;
            this.TabFullScreenOpt.Text = "Full screen";
            this.TabFullScreenOpt.Visible = false;
            // 
            // containerBar3
            // 
            this.containerBar3.AddRemoveButtonsVisible = false;
            this.containerBar3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.containerBar3.Closable = false;
            this.containerBar3.Controls.Add(this.containerBarClientPanel4);
            this.containerBar3.Dock = System.Windows.Forms.DockStyle.None;
            this.containerBar3.DrawActionsButton = false;
            this.containerBar3.Guid = new System.Guid("b5313e9f-320d-41df-950d-9edaf105cd49");
            this.containerBar3.Location = new System.Drawing.Point(3, 159);
            this.containerBar3.MaximumDepth = 50;
            this.containerBar3.MinimumDepth = 5;
            this.containerBar3.Movable = false;
            this.containerBar3.Name = "containerBar3";
            this.containerBar3.Resizable = false;
            this.containerBar3.Size = new System.Drawing.Size(400, 90);
            this.containerBar3.TabIndex = 7;
            this.containerBar3.Text = "Other options";
            // 
            // containerBarClientPanel4
            // 
            this.containerBarClientPanel4.Controls.Add(this.ShowStatusBar);
            this.containerBarClientPanel4.Location = new System.Drawing.Point(3, 28);
            this.containerBarClientPanel4.Name = "containerBarClientPanel4";
            this.containerBarClientPanel4.Size = new System.Drawing.Size(394, 59);
            this.containerBarClientPanel4.TabIndex = 0;
            // 
            // ShowStatusBar
            // 
            this.ShowStatusBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowStatusBar.Location = new System.Drawing.Point(7, 10);
            this.ShowStatusBar.Name = "ShowStatusBar";
            this.ShowStatusBar.Size = new System.Drawing.Size(120, 16);
            this.ShowStatusBar.TabIndex = 6;
            this.ShowStatusBar.Text = "Show Status Bar";
            this.ShowStatusBar.CheckedChanged += new System.EventHandler(this.ShowStatusBar_CheckedChanged);
            // 
            // containerBar2
            // 
            this.containerBar2.AddRemoveButtonsVisible = false;
            this.containerBar2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.containerBar2.Closable = false;
            this.containerBar2.Controls.Add(this.containerBarClientPanel3);
            this.containerBar2.Dock = System.Windows.Forms.DockStyle.None;
            this.containerBar2.DrawActionsButton = false;
            this.containerBar2.Guid = new System.Guid("b5313e9f-320d-41df-950d-9edaf105cd49");
            this.containerBar2.Location = new System.Drawing.Point(3, 71);
            this.containerBar2.MaximumDepth = 50;
            this.containerBar2.MinimumDepth = 5;
            this.containerBar2.Movable = false;
            this.containerBar2.Name = "containerBar2";
            this.containerBar2.Resizable = false;
            this.containerBar2.Size = new System.Drawing.Size(400, 85);
            this.containerBar2.TabIndex = 6;
            this.containerBar2.Text = "Slide Show options";
            // 
            // containerBarClientPanel3
            // 
            this.containerBarClientPanel3.Controls.Add(this.label6);
            this.containerBarClientPanel3.Controls.Add(this.SlideShowInterval);
            this.containerBarClientPanel3.Controls.Add(this.label5);
            this.containerBarClientPanel3.Controls.Add(this.CheckBoxSlideShow);
            this.containerBarClientPanel3.Location = new System.Drawing.Point(3, 28);
            this.containerBarClientPanel3.Name = "containerBarClientPanel3";
            this.containerBarClientPanel3.Size = new System.Drawing.Size(394, 54);
            this.containerBarClientPanel3.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(176, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "seconds";
            // 
            // SlideShowInterval
            // 
            this.SlideShowInterval.BackColor = System.Drawing.SystemColors.HighlightText;
            this.SlideShowInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SlideShowInterval.Location = new System.Drawing.Point(129, 29);
            this.SlideShowInterval.Name = "SlideShowInterval";
            this.SlideShowInterval.ReadOnly = true;
            this.SlideShowInterval.Size = new System.Drawing.Size(40, 20);
            this.SlideShowInterval.TabIndex = 8;
            this.SlideShowInterval.Text = "0";
            this.SlideShowInterval.SelectedItemChanged += new System.EventHandler(this.SlideShowInterval_SelectedItemChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(26, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = "Slide Show Interval";
            // 
            // CheckBoxSlideShow
            // 
            this.CheckBoxSlideShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CheckBoxSlideShow.Location = new System.Drawing.Point(7, 10);
            this.CheckBoxSlideShow.Name = "CheckBoxSlideShow";
            this.CheckBoxSlideShow.Size = new System.Drawing.Size(120, 16);
            this.CheckBoxSlideShow.TabIndex = 6;
            this.CheckBoxSlideShow.Text = "Enable Slide Show";
            this.CheckBoxSlideShow.CheckedChanged += new System.EventHandler(this.CheckBoxSlideShow_CheckedChanged);
            // 
            // containerBar1
            // 
            this.containerBar1.AddRemoveButtonsVisible = false;
            this.containerBar1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.containerBar1.Closable = false;
            this.containerBar1.Controls.Add(this.containerBarClientPanel2);
            this.containerBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.containerBar1.DrawActionsButton = false;
            this.containerBar1.Guid = new System.Guid("b5313e9f-320d-41df-950d-9edaf105cd49");
            this.containerBar1.Location = new System.Drawing.Point(3, 3);
            this.containerBar1.MaximumDepth = 50;
            this.containerBar1.MinimumDepth = 5;
            this.containerBar1.Movable = false;
            this.containerBar1.Name = "containerBar1";
            this.containerBar1.Resizable = false;
            this.containerBar1.Size = new System.Drawing.Size(400, 65);
            this.containerBar1.TabIndex = 5;
            this.containerBar1.Text = "Background Color";
            // 
            // containerBarClientPanel2
            // 
            this.containerBarClientPanel2.Controls.Add(this.FSDefBackColor);
            this.containerBarClientPanel2.Controls.Add(this.ButtonChangeBgColor);
            this.containerBarClientPanel2.Controls.Add(this.PanelBgColor);
            this.containerBarClientPanel2.Controls.Add(this.LabelBgColor);
            this.containerBarClientPanel2.Location = new System.Drawing.Point(3, 28);
            this.containerBarClientPanel2.Name = "containerBarClientPanel2";
            this.containerBarClientPanel2.Size = new System.Drawing.Size(394, 34);
            this.containerBarClientPanel2.TabIndex = 0;
            // 
            // FSDefBackColor
            // 
            this.FSDefBackColor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FSDefBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FSDefBackColor.Location = new System.Drawing.Point(315, 6);
            this.FSDefBackColor.Name = "FSDefBackColor";
            this.FSDefBackColor.Size = new System.Drawing.Size(56, 23);
            this.FSDefBackColor.TabIndex = 7;
            this.FSDefBackColor.Text = "Default";
            this.FSDefBackColor.Click += new System.EventHandler(this.FSDefBackColor_Click);
            // 
            // ButtonChangeBgColor
            // 
            this.ButtonChangeBgColor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ButtonChangeBgColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonChangeBgColor.Location = new System.Drawing.Point(234, 6);
            this.ButtonChangeBgColor.Name = "ButtonChangeBgColor";
            this.ButtonChangeBgColor.Size = new System.Drawing.Size(61, 23);
            this.ButtonChangeBgColor.TabIndex = 6;
            this.ButtonChangeBgColor.Text = "Change";
            this.ButtonChangeBgColor.Click += new System.EventHandler(this.ButtonChangeBgColor_Click);
            // 
            // PanelBgColor
            // 
            this.PanelBgColor.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.PanelBgColor.Location = new System.Drawing.Point(111, 9);
            this.PanelBgColor.Name = "PanelBgColor";
            this.PanelBgColor.Size = new System.Drawing.Size(112, 16);
            this.PanelBgColor.TabIndex = 5;
            // 
            // LabelBgColor
            // 
            this.LabelBgColor.Location = new System.Drawing.Point(7, 9);
            this.LabelBgColor.Name = "LabelBgColor";
            this.LabelBgColor.Size = new System.Drawing.Size(100, 16);
            this.LabelBgColor.TabIndex = 4;
            this.LabelBgColor.Text = "Background color";
            // 
            // Thumbnails
            // 
            this.Thumbnails.BackColor = System.Drawing.Color.Transparent;
            this.Thumbnails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Thumbnails.Controls.Add(this.label2);
            this.Thumbnails.Location = new System.Drawing.Point(4, 25);
            this.Thumbnails.Name = "Thumbnails";
            this.Thumbnails.Size = new System.Drawing.Size(408, 256);
            this.Thumbnails.TabIndex = 1;
            this.Thumbnails.Text = "Thumbnails";
            this.Thumbnails.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(160, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Comming soon.";
            // 
            // TabHTMLDef
            // 
            this.TabHTMLDef.BackColor = System.Drawing.Color.Transparent;
            this.TabHTMLDef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TabHTMLDef.Controls.Add(this.label3);
            this.TabHTMLDef.Location = new System.Drawing.Point(4, 25);
            this.TabHTMLDef.Name = "TabHTMLDef";
            this.TabHTMLDef.Size = new System.Drawing.Size(408, 256);
            this.TabHTMLDef.TabIndex = 3;
            this.TabHTMLDef.Text = "HTML Album Defaults";
            this.TabHTMLDef.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(161, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Comming soon.";
            // 
            // labelItem1
            // 
            this.labelItem1.Text = "Label";
            // 
            // containerBar5
            // 
            this.containerBar5.AddRemoveButtonsVisible = false;
            this.containerBar5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.containerBar5.Closable = false;
            this.containerBar5.Controls.Add(this.containerBarClientPanel6);
            this.containerBar5.Dock = System.Windows.Forms.DockStyle.None;
            this.containerBar5.DrawActionsButton = false;
            this.containerBar5.Guid = new System.Guid("b5313e9f-320d-41df-950d-9edaf105cd49");
            this.containerBar5.Location = new System.Drawing.Point(3, 95);
            this.containerBar5.MaximumDepth = 50;
            this.containerBar5.MinimumDepth = 5;
            this.containerBar5.Movable = false;
            this.containerBar5.Name = "containerBar5";
            this.containerBar5.Resizable = false;
            this.containerBar5.Size = new System.Drawing.Size(400, 153);
            this.containerBar5.TabIndex = 9;
            this.containerBar5.Text = "Startup folder";
            // 
            // containerBarClientPanel6
            // 
            this.containerBarClientPanel6.Controls.Add(this.RadioCustom);
            this.containerBarClientPanel6.Controls.Add(this.RadioRemember);
            this.containerBarClientPanel6.Controls.Add(this.RadioUseDefaultHome);
            this.containerBarClientPanel6.Controls.Add(this.ButtonBrowseHomeFolder);
            this.containerBarClientPanel6.Controls.Add(this.TextBoxHomeFolder);
            this.containerBarClientPanel6.Location = new System.Drawing.Point(3, 28);
            this.containerBarClientPanel6.Name = "containerBarClientPanel6";
            this.containerBarClientPanel6.Size = new System.Drawing.Size(394, 122);
            this.containerBarClientPanel6.TabIndex = 0;
            // 
            // TextBoxHomeFolder
            // 
            this.TextBoxHomeFolder.BackColor = System.Drawing.SystemColors.HighlightText;
            this.TextBoxHomeFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextBoxHomeFolder.Location = new System.Drawing.Point(32, 84);
            this.TextBoxHomeFolder.Name = "TextBoxHomeFolder";
            this.TextBoxHomeFolder.ReadOnly = true;
            this.TextBoxHomeFolder.Size = new System.Drawing.Size(280, 20);
            this.TextBoxHomeFolder.TabIndex = 8;
            this.TextBoxHomeFolder.Text = "";
            // 
            // ButtonBrowseHomeFolder
            // 
            this.ButtonBrowseHomeFolder.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ButtonBrowseHomeFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonBrowseHomeFolder.Location = new System.Drawing.Point(320, 82);
            this.ButtonBrowseHomeFolder.Name = "ButtonBrowseHomeFolder";
            this.ButtonBrowseHomeFolder.Size = new System.Drawing.Size(61, 23);
            this.ButtonBrowseHomeFolder.TabIndex = 9;
            this.ButtonBrowseHomeFolder.Text = "Browse";
            this.ButtonBrowseHomeFolder.Click += new System.EventHandler(this.ButtonBrowseHomeFolder_Click);
            // 
            // RadioUseDefaultHome
            // 
            this.RadioUseDefaultHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RadioUseDefaultHome.Location = new System.Drawing.Point(7, 10);
            this.RadioUseDefaultHome.Name = "RadioUseDefaultHome";
            this.RadioUseDefaultHome.Size = new System.Drawing.Size(153, 16);
            this.RadioUseDefaultHome.TabIndex = 10;
            this.RadioUseDefaultHome.Text = "Use default (My Desktop)";
            this.RadioUseDefaultHome.CheckedChanged += new System.EventHandler(this.RadioUseDefaultHome_CheckedChanged);
            // 
            // RadioRemember
            // 
            this.RadioRemember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RadioRemember.Location = new System.Drawing.Point(7, 34);
            this.RadioRemember.Name = "RadioRemember";
            this.RadioRemember.Size = new System.Drawing.Size(153, 16);
            this.RadioRemember.TabIndex = 11;
            this.RadioRemember.Text = "Remember last folder";
            this.RadioRemember.CheckedChanged += new System.EventHandler(this.RadioRemember_CheckedChanged);
            // 
            // RadioCustom
            // 
            this.RadioCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RadioCustom.Location = new System.Drawing.Point(7, 58);
            this.RadioCustom.Name = "RadioCustom";
            this.RadioCustom.Size = new System.Drawing.Size(153, 16);
            this.RadioCustom.TabIndex = 12;
            this.RadioCustom.Text = "User the following folder:";
            this.RadioCustom.CheckedChanged += new System.EventHandler(this.RadioCustom_CheckedChanged);
            // 
            // Pref
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 375);
            this.Controls.Add(this.PreferencesGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pref";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.Pref_Load);
            this.PreferencesGroup.ResumeLayout(false);
            this.containerBarClientPanel1.ResumeLayout(false);
            this.PrefTabs.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.containerBar4.ResumeLayout(false);
            this.containerBarClientPanel5.ResumeLayout(false);
            this.TabFullScreenOpt.ResumeLayout(false);
            this.containerBar3.ResumeLayout(false);
            this.containerBarClientPanel4.ResumeLayout(false);
            this.containerBar2.ResumeLayout(false);
            this.containerBarClientPanel3.ResumeLayout(false);
            this.containerBar1.ResumeLayout(false);
            this.containerBarClientPanel2.ResumeLayout(false);
            this.Thumbnails.ResumeLayout(false);
            this.TabHTMLDef.ResumeLayout(false);
            this.containerBar5.ResumeLayout(false);
            this.containerBarClientPanel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void Pref_Load(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Closes without calling ApplyChanges, so edits not yet applied are dropped.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void ButtonChangeBgColor_Click(object sender, System.EventArgs e) {
            // The picker always opens preset to black, not to the colour now shown in the panel.
            ColorDialog.Color = System.Drawing.Color.Black;
            if (ColorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                PanelBgColor.BackColor = ColorDialog.Color;
                Apply.Enabled = true;
            }
        }

        private void Apply_Click(object sender, System.EventArgs e) {
            ApplyChanges();
        }

        private void FSDefBackColor_Click(object sender, System.EventArgs e) {
            // "Default" means black; it is stored in the same HTML form that ApplyChanges writes.
            PanelBgColor.BackColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            Apply.Enabled = true;
        }

        private void OK_Click(object sender, System.EventArgs e) {
            ApplyChanges();
            Close();
        }

        /// <summary>
        /// Writes every setting on each call, whether or not it changed, then copies two of them to
        /// the owner's menu items.
        /// </summary>
        private void ApplyChanges() {
            // The panel colour is the only store of the choice; ToHtml here and FromHtml in the
            // constructor move it to and from the registry string.
            SDK.SetRegistryString("FS_BgColor", System.Drawing.ColorTranslator.ToHtml(PanelBgColor.BackColor));

            string SlideShowEnabled = CheckBoxSlideShow.Checked == false ? "0" : "1";
            SDK.SetRegistryString("FS_SlideShowEnabled", SlideShowEnabled);
            // Converts the chosen seconds back to milliseconds, for example item 5 is saved as
            // "5000", which is the inverse of the constructor's divide-by-1000 step.
            int CurrentSlideShowInterval = int.Parse(SlideShowInterval.SelectedItem.ToString()) * 1000;
            SDK.SetRegistryString("FS_SlideShowInterval", CurrentSlideShowInterval.ToString());
            string FSShowStatusBar = ShowStatusBar.Checked == false ? "0" : "1";
            SDK.SetRegistryString("FS_ShowStatusBar", FSShowStatusBar);

            //save splash screen settings
            string ShowSplashScreen = CheckBoxShowSplash.Checked == false ? "0" : "1";
            SDK.SetRegistryString("SS_ShowSplashScreen", ShowSplashScreen);
            int CurrentSplashInterval = int.Parse(SplashScreenLength.SelectedItem.ToString()) * 1000;
            SDK.SetRegistryString("SS_SplashInterval", CurrentSplashInterval.ToString());


            //save home folder settings
            if (RadioUseDefaultHome.Checked)
                SDK.SetRegistryString("GEN_HomeFolderMode", "1");

            // The three radios share one panel, so at most one is checked; if none is checked, the
            // previous mode value is left as it was.
            if (RadioRemember.Checked)
                SDK.SetRegistryString("GEN_HomeFolderMode", "2");

            if (RadioCustom.Checked)
                SDK.SetRegistryString("GEN_HomeFolderMode", "3");

            // The path is saved in every mode, so a custom folder is kept even while another mode
            // is active.
            SDK.SetRegistryString("GEN_HomeFolderPath", TextBoxHomeFolder.Text);

            // Keeps the main form's menu checks in line with the saved full screen options.
            ParentForm.MenuItemSlideShow.Checked = CheckBoxSlideShow.Checked;
            ParentForm.MenuItemShowStatusBarInFullScreen.Checked = ShowStatusBar.Checked;

            // Marks the dialog as having no unsaved changes.
            Apply.Enabled = false;
        }

        private void ButtonGeneral_Activate(object sender, System.EventArgs e) {
            ChangeTab(0);
        }

        private void ButtonFullScreen_Activate(object sender, System.EventArgs e) {
            ChangeTab(1);
        }

        private void ButtonThumbnails_Activate(object sender, System.EventArgs e) {
            ChangeTab(2);
        }

        private void ButtonHTML_Activate(object sender, System.EventArgs e) {
            ChangeTab(3);
        }

        /// <summary>
        /// Unchecks the old button before checking the new one; if tabTurn equals CurTab, the same
        /// button ends up checked.
        /// </summary>
        private void ChangeTab(int tabTurn) {
            /*Uncheck Current tab button, change current tab, check that button*/
            TD.SandBar.ButtonItem Button = (TD.SandBar.ButtonItem)ButtonsArr[CurTab];
            Button.Checked = false;

            Button = (TD.SandBar.ButtonItem)ButtonsArr[tabTurn];
            Button.Checked = true;

            // The page headers sit above the visible area (PrefTabs is placed at y -24), so this
            // index is the only way the shown page changes.
            PrefTabs.SelectedIndex = tabTurn;
            CurTab = tabTurn;
        }

        /// <summary>
        /// The interval is only editable while the slide show is enabled, which matches the state
        /// set at load time.
        /// </summary>
        private void CheckBoxSlideShow_CheckedChanged(object sender, System.EventArgs e) {
            SlideShowInterval.Enabled = CheckBoxSlideShow.Checked;
            Apply.Enabled = true;
        }

        private void SlideShowInterval_SelectedItemChanged(object sender, System.EventArgs e) {
            Apply.Enabled = true;
        }

        private void ShowStatusBar_CheckedChanged(object sender, System.EventArgs e) {
            Apply.Enabled = true;
        }

        private void CheckBoxShowSplash_CheckedChanged(object sender, System.EventArgs e) {
            SplashScreenLength.Enabled = CheckBoxShowSplash.Checked;
            Apply.Enabled = true;
        }

        private void SplashScreenLength_SelectedItemChanged(object sender, System.EventArgs e) {
            Apply.Enabled = true;
        }

        private void ButtonBrowseHomeFolder_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.FolderBrowserDialog FBD = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog result is not checked; an empty SelectedPath is the only thing treated as
            // "no choice".
            FBD.ShowDialog();
            if (FBD.SelectedPath != "") {
                TextBoxHomeFolder.Text = FBD.SelectedPath;
                Apply.Enabled = true;
            }
            // The browser is created per click, so it is disposed here once its path has been
            // read.
            FBD.Dispose();
        }

        private void RadioCustom_CheckedChanged(object sender, System.EventArgs e) {
            UpdateHomeFolderPath();
        }

        /// <summary>
        /// Shared by all three radio handlers; the folder box and Browse are active only in custom
        /// mode, and the box is greyed otherwise.
        /// </summary>
        private void UpdateHomeFolderPath() {
            TextBoxHomeFolder.Enabled = RadioCustom.Checked;
            ButtonBrowseHomeFolder.Enabled = RadioCustom.Checked;

            if (RadioCustom.Checked == false)
                TextBoxHomeFolder.BackColor = System.Drawing.SystemColors.InactiveBorder;
            else
                TextBoxHomeFolder.BackColor = System.Drawing.SystemColors.HighlightText;

            // Enables Apply on every radio change, including the change made while loading in the
            // constructor.
            Apply.Enabled = true;
        }

        /// <summary>
        /// A switch between radios raises CheckedChanged on both the old radio and the new one;
        /// both calls only refresh state, so running twice is harmless.
        /// </summary>
        private void RadioUseDefaultHome_CheckedChanged(object sender, System.EventArgs e) {
            UpdateHomeFolderPath();
        }

        private void RadioRemember_CheckedChanged(object sender, System.EventArgs e) {
            UpdateHomeFolderPath();
        }
    }
}
