/*
 * Main window of a website-link manager. It shows each link in the shared Globals list as a large
 * icon after a fixed "Add Website" entry, and sends menu, key, tray and double-click actions to
 * add, edit, delete or open a link. Add, edit and delete all go through the modal frmSetupItem
 * dialog, and the list view is rebuilt afterwards only when Globals.RedrawListView has been set.
 * Opening a link passes its URL to Globals.OpenUrl and may first show the shared floating login
 * window with that link's details. Window size, window state and first-run status are kept in a
 * per-user registry key, and a one-second timer exits the program after a period with no recorded
 * user action.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace HomePage
{
	/// <summary>
	/// Holds no link data of its own: every operation reads or replaces objGlobals.arrLinks. Each
	/// handler calls objGlobals.UpdateLastAction, so the auto-logout timer measures idle time from
	/// the latest user action.
	/// </summary>
	public class frmHomePage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns the notify icon, image lists and timers created with it; Dispose
		/// releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Globals objGlobals;
		private MenuItem menuItem3;
		/// <summary>
		/// Set in the constructor when the registry has no FirstTimeYN value; timerTips_Tick reads
		/// it to decide whether to show the welcome prompt.
		/// </summary>
		private bool blnFirstTimeMessage = false;
		/// <summary>
		/// Supplies the folder paths used for link images and export files.
		/// </summary>
		private IO objIO;
		private MenuItem menuItem5;
		private MenuItem mnuOrderLicense;
		private MenuItem mnuAbout;
		private MenuItem mnuLogout;
		private NotifyIcon icoNotify;
		private ContextMenu mnuContext;
		private System.Windows.Forms.MainMenu mnuMain;

		private System.Windows.Forms.ListView lvLinks;
		private System.Windows.Forms.MenuItem mnuOptions;
		/// <summary>
		/// Enabled at design time with a one-second interval, so idle checking runs from the moment
		/// the form is created.
		/// </summary>
		private System.Windows.Forms.Timer timerAutoLogout;
		/// <summary>
		/// Stays true until frmHomePage_Load has restored the saved size, so SizeChanged events
		/// raised during construction and loading do not overwrite the stored dimensions.
		/// </summary>
		private bool blnLoadingForm = true;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.Panel pnlViewIcons;
		private System.Windows.Forms.MenuItem mnuTrayShowWindow;
		private System.Windows.Forms.MenuItem mnuTrayOrderLicense;
		private System.Windows.Forms.MenuItem mnuTrayAbout;
		/// <summary>
		/// Rebuilt along with the list view. Index 0 is the add icon, and each later image belongs
		/// to the link item added at the same moment, so image indexes follow insertion order.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageListAddIcon;
		private System.Windows.Forms.MenuItem mnuAddWebPage;
		private System.Windows.Forms.MenuItem mnuEditWebPage;
		private System.Windows.Forms.MenuItem mnuDeleteWebPage;
		private System.Windows.Forms.MenuItem mnuChangePassword;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuPrintReport;
		private System.Windows.Forms.MenuItem mnuExportToText;
		private System.Windows.Forms.MenuItem mnuExportToHTML;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ContextMenu mnuWebPageContext;
		private System.Windows.Forms.MenuItem mnuContextWebPageEdit;
		private System.Windows.Forms.MenuItem mnuContextWebPageDelete;
		private System.Windows.Forms.MenuItem mnuContextWebPageOpen;
		private System.Windows.Forms.ImageList imageListGenericIcon;
		/// <summary>
		/// Scratch list that holds one freshly loaded bitmap at a time before it is copied into
		/// imageList1.
		/// </summary>
		private System.Windows.Forms.ImageList imageListTemp;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuManageIcons;
		private System.Windows.Forms.MenuItem mnuContextWebPageNew;
		private System.Windows.Forms.MenuItem mnuContextSep2;
		private System.Windows.Forms.MenuItem mnuHelp;
		/// <summary>
		/// Starts disabled; frmHomePage_Load enables it for a single tick.
		/// </summary>
		private System.Windows.Forms.Timer timerTips;
		private System.Windows.Forms.MenuItem mnuGenerateNewPassword;
		private System.Windows.Forms.MenuItem menuItem6;

		public frmHomePage()
		{
			// Options are read before InitializeComponent, so Globals already holds the
			// auto-logout, display and license settings by the time any handler runs.
			objGlobals = Globals.Instance;
			string autoLogoutYN;
			string showLoginAndPasswordYN;
			string licenseNumber;
			string firstTimeYN;

			// INITIAL READ OF OPTIONS
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
			// CreateSubKey opens the per-user key and creates it on first run. Missing values fall
			// back to the defaults given here, so auto-logout and credential display start
			// enabled.
			autoLogoutYN = (string) regkey.GetValue("AutoLogoutYN", "Y");
			licenseNumber = (string) regkey.GetValue("LicenseNumber", "");
			showLoginAndPasswordYN = (string) regkey.GetValue("ShowLoginAndPasswordYN", "Y");
			firstTimeYN = (string) regkey.GetValue("FirstTimeYN", "");
			// IF THIS IS THE FIRST TIME THIS PROGRAM HAS BEEN RUN
			if (firstTimeYN == "")
				blnFirstTimeMessage = true;
			regkey.Close();

			objGlobals.AutoLogoutYN = autoLogoutYN;
			objGlobals.ShowLoginAndPasswordYN = showLoginAndPasswordYN;
			// The license check trims the stored number and compares both sides in lower case, so
			// " ab12 " matches "AB12". Any other value, including the empty default, leaves the
			// program unlicensed.
			if (licenseNumber.Trim().ToLower() == objGlobals.LicenseNumber().ToLower())
				objGlobals.Licensed = true;
			else
				objGlobals.Licensed = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			objIO = new IO();
			lvLinks.Dock = DockStyle.Fill;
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHomePage));
			this.icoNotify = new System.Windows.Forms.NotifyIcon(this.components);
			this.mnuContext = new System.Windows.Forms.ContextMenu();
			this.mnuTrayShowWindow = new System.Windows.Forms.MenuItem();
			this.mnuTrayOrderLicense = new System.Windows.Forms.MenuItem();
			this.mnuTrayAbout = new System.Windows.Forms.MenuItem();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuAddWebPage = new System.Windows.Forms.MenuItem();
			this.mnuEditWebPage = new System.Windows.Forms.MenuItem();
			this.mnuDeleteWebPage = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.mnuChangePassword = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuLogout = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuPrintReport = new System.Windows.Forms.MenuItem();
			this.mnuManageIcons = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuGenerateNewPassword = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuExportToText = new System.Windows.Forms.MenuItem();
			this.mnuExportToHTML = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuOptions = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuOrderLicense = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.lvLinks = new System.Windows.Forms.ListView();
			this.mnuWebPageContext = new System.Windows.Forms.ContextMenu();
			this.mnuContextWebPageNew = new System.Windows.Forms.MenuItem();
			this.mnuContextWebPageOpen = new System.Windows.Forms.MenuItem();
			this.mnuContextWebPageDelete = new System.Windows.Forms.MenuItem();
			this.mnuContextSep2 = new System.Windows.Forms.MenuItem();
			this.mnuContextWebPageEdit = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timerAutoLogout = new System.Windows.Forms.Timer(this.components);
			this.pnlViewIcons = new System.Windows.Forms.Panel();
			this.imageListAddIcon = new System.Windows.Forms.ImageList(this.components);
			this.imageListGenericIcon = new System.Windows.Forms.ImageList(this.components);
			this.imageListTemp = new System.Windows.Forms.ImageList(this.components);
			this.timerTips = new System.Windows.Forms.Timer(this.components);
			this.pnlViewIcons.SuspendLayout();
			this.SuspendLayout();
			// 
			// icoNotify
			// 
			this.icoNotify.ContextMenu = this.mnuContext;
			this.icoNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("icoNotify.Icon")));
			this.icoNotify.Text = "Open Sesame";
			this.icoNotify.Visible = true;
			this.icoNotify.MouseDown += new System.Windows.Forms.MouseEventHandler(this.icoNotify_MouseDown);
			this.icoNotify.DoubleClick += new System.EventHandler(this.icoNotify_DoubleClick);
			// 
			// mnuContext
			// 
			this.mnuContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuTrayShowWindow,
																																							 this.mnuTrayOrderLicense,
																																							 this.mnuTrayAbout});
			this.mnuContext.Popup += new System.EventHandler(this.mnuContext_Popup);
			// 
			// mnuTrayShowWindow
			// 
			this.mnuTrayShowWindow.Index = 0;
			this.mnuTrayShowWindow.Text = "&Show Website Manager";
			this.mnuTrayShowWindow.Click += new System.EventHandler(this.mnuTrayShowWindow_Click);
			// 
			// mnuTrayOrderLicense
			// 
			this.mnuTrayOrderLicense.Index = 1;
			this.mnuTrayOrderLicense.Text = "&Order License";
			this.mnuTrayOrderLicense.Click += new System.EventHandler(this.mnuTrayOrderLicense_Click);
			// 
			// mnuTrayAbout
			// 
			this.mnuTrayAbout.Index = 2;
			this.mnuTrayAbout.Text = "&About";
			this.mnuTrayAbout.Click += new System.EventHandler(this.mnuTrayAbout_Click);
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																						 this.menuItem3,
																																						 this.mnuTools,
																																						 this.menuItem5});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuAddWebPage,
																																							 this.mnuEditWebPage,
																																							 this.mnuDeleteWebPage,
																																							 this.menuItem23,
																																							 this.mnuChangePassword,
																																							 this.menuItem7,
																																							 this.mnuLogout});
			this.menuItem3.Text = "&File";
			// 
			// mnuAddWebPage
			// 
			this.mnuAddWebPage.Index = 0;
			this.mnuAddWebPage.Text = "&Add Website...";
			this.mnuAddWebPage.Click += new System.EventHandler(this.mnuAddWebPage_Click);
			// 
			// mnuEditWebPage
			// 
			this.mnuEditWebPage.Index = 1;
			this.mnuEditWebPage.Text = "&Edit Website...";
			this.mnuEditWebPage.Visible = false;
			this.mnuEditWebPage.Click += new System.EventHandler(this.mnuEditWebPage_Click);
			// 
			// mnuDeleteWebPage
			// 
			this.mnuDeleteWebPage.Index = 2;
			this.mnuDeleteWebPage.Text = "&Delete Website...";
			this.mnuDeleteWebPage.Visible = false;
			this.mnuDeleteWebPage.Click += new System.EventHandler(this.mnuDeleteWebPage_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 3;
			this.menuItem23.Text = "-";
			// 
			// mnuChangePassword
			// 
			this.mnuChangePassword.Index = 4;
			this.mnuChangePassword.Text = "&Change  Password...";
			this.mnuChangePassword.Click += new System.EventHandler(this.mnuChangePassword_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "-";
			// 
			// mnuLogout
			// 
			this.mnuLogout.Index = 6;
			this.mnuLogout.Text = "E&xit";
			this.mnuLogout.Click += new System.EventHandler(this.mnuLogout_Click);
			// 
			// mnuTools
			// 
			this.mnuTools.Index = 1;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							this.mnuPrintReport,
																																							this.mnuManageIcons,
																																							this.menuItem6,
																																							this.mnuGenerateNewPassword,
																																							this.menuItem2,
																																							this.mnuExportToText,
																																							this.mnuExportToHTML,
																																							this.menuItem1,
																																							this.mnuOptions});
			this.mnuTools.Text = "&Tools";
			// 
			// mnuPrintReport
			// 
			this.mnuPrintReport.Index = 0;
			this.mnuPrintReport.Text = "&Print Report...";
			this.mnuPrintReport.Visible = false;
			// 
			// mnuManageIcons
			// 
			this.mnuManageIcons.Index = 1;
			this.mnuManageIcons.Text = "Manage &Images...";
			this.mnuManageIcons.Click += new System.EventHandler(this.mnuManageIcons_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// mnuGenerateNewPassword
			// 
			this.mnuGenerateNewPassword.Index = 3;
			this.mnuGenerateNewPassword.Text = "&Generate New Password...";
			this.mnuGenerateNewPassword.Click += new System.EventHandler(this.mnuGenerateNewPassword_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// mnuExportToText
			// 
			this.mnuExportToText.Index = 5;
			this.mnuExportToText.Text = "Export to &Text...";
			this.mnuExportToText.Click += new System.EventHandler(this.mnuExportToText_Click);
			// 
			// mnuExportToHTML
			// 
			this.mnuExportToHTML.Index = 6;
			this.mnuExportToHTML.Text = "Export to &HTML...";
			this.mnuExportToHTML.Click += new System.EventHandler(this.mnuExportToHTML_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 7;
			this.menuItem1.Text = "-";
			// 
			// mnuOptions
			// 
			this.mnuOptions.Index = 8;
			this.mnuOptions.Text = "&Options...";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuHelp,
																																							 this.mnuOrderLicense,
																																							 this.mnuAbout});
			this.menuItem5.Text = "&Help";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 0;
			this.mnuHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelp.Text = "&Help...";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuOrderLicense
			// 
			this.mnuOrderLicense.Index = 1;
			this.mnuOrderLicense.Text = "&Order License...";
			this.mnuOrderLicense.Click += new System.EventHandler(this.mnuOrderLicense_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 2;
			this.mnuAbout.Text = "&About...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// lvLinks
			// 
			this.lvLinks.ContextMenu = this.mnuWebPageContext;
			this.lvLinks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvLinks.LargeImageList = this.imageList1;
			this.lvLinks.Location = new System.Drawing.Point(6, 6);
			this.lvLinks.Name = "lvLinks";
			this.lvLinks.Size = new System.Drawing.Size(624, 394);
			this.lvLinks.TabIndex = 4;
			this.lvLinks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvLinks_KeyDown);
			this.lvLinks.DoubleClick += new System.EventHandler(this.lvLinks_DoubleClick);
			// 
			// mnuWebPageContext
			// 
			this.mnuWebPageContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																											 this.mnuContextWebPageNew,
																																											 this.mnuContextWebPageOpen,
																																											 this.mnuContextWebPageDelete,
																																											 this.mnuContextSep2,
																																											 this.mnuContextWebPageEdit});
			this.mnuWebPageContext.Popup += new System.EventHandler(this.mnuWebPageContext_Popup);
			// 
			// mnuContextWebPageNew
			// 
			this.mnuContextWebPageNew.Index = 0;
			this.mnuContextWebPageNew.Text = "&New";
			this.mnuContextWebPageNew.Click += new System.EventHandler(this.mnuContextWebPageNew_Click);
			// 
			// mnuContextWebPageOpen
			// 
			this.mnuContextWebPageOpen.Index = 1;
			this.mnuContextWebPageOpen.Text = "&Open";
			this.mnuContextWebPageOpen.Click += new System.EventHandler(this.mnuContextWebPageOpen_Click);
			// 
			// mnuContextWebPageDelete
			// 
			this.mnuContextWebPageDelete.Index = 2;
			this.mnuContextWebPageDelete.Text = "&Delete";
			this.mnuContextWebPageDelete.Click += new System.EventHandler(this.mnuContextWebPageDelete_Click);
			// 
			// mnuContextSep2
			// 
			this.mnuContextSep2.Index = 3;
			this.mnuContextSep2.Text = "-";
			// 
			// mnuContextWebPageEdit
			// 
			this.mnuContextWebPageEdit.Index = 4;
			this.mnuContextWebPageEdit.Text = "&Properties";
			this.mnuContextWebPageEdit.Click += new System.EventHandler(this.mnuContextWebPageEdit_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timerAutoLogout
			// 
			this.timerAutoLogout.Enabled = true;
			this.timerAutoLogout.Interval = 1000;
			this.timerAutoLogout.Tick += new System.EventHandler(this.timerAutoLogout_Tick);
			// 
			// pnlViewIcons
			// 
			this.pnlViewIcons.Controls.Add(this.lvLinks);
			this.pnlViewIcons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlViewIcons.DockPadding.All = 6;
			this.pnlViewIcons.Location = new System.Drawing.Point(0, 0);
			this.pnlViewIcons.Name = "pnlViewIcons";
			this.pnlViewIcons.Size = new System.Drawing.Size(636, 406);
			this.pnlViewIcons.TabIndex = 35;
			// 
			// imageListAddIcon
			// 
			this.imageListAddIcon.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListAddIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAddIcon.ImageStream")));
			this.imageListAddIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListGenericIcon
			// 
			this.imageListGenericIcon.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListGenericIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGenericIcon.ImageStream")));
			this.imageListGenericIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListTemp
			// 
			this.imageListTemp.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListTemp.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timerTips
			// 
			this.timerTips.Interval = 1000;
			this.timerTips.Tick += new System.EventHandler(this.timerTips_Tick);
			// 
			// frmHomePage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(636, 406);
			this.Controls.Add(this.pnlViewIcons);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mnuMain;
			this.MinimumSize = new System.Drawing.Size(300, 250);
			this.Name = "frmHomePage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open Sesame";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmHomePage_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHomePage_Closing);
			this.SizeChanged += new System.EventHandler(this.frmHomePage_SizeChanged);
			this.Load += new System.EventHandler(this.frmHomePage_Load);
			this.pnlViewIcons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Hides both order-license entries when licensed, builds the icon list and arms the
		/// one-shot tips timer. It then restores the saved window geometry.
		/// </summary>
		private void frmHomePage_Load(object sender, System.EventArgs e)
		{
			if (objGlobals.Licensed == true)
			{
				this.mnuOrderLicense.Visible = false;
				this.mnuTrayOrderLicense.Visible = false;
			}
			PopulateListView();
			timerTips.Enabled = true;

			// READ THE LAST SAVED DIMENSIONS OF THE MAIN WINDOW TO MIMIC THEM
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
			// "-1" is the default and means the value was never saved; otherwise the stored string
			// is parsed as a pixel count.
			string strHeight = (string) regkey.GetValue("MainHeight", "-1");
			if (strHeight != "-1")
				this.Height = Convert.ToInt32(strHeight);
			string strWidth = (string) regkey.GetValue("MainWidth", "-1");
			if (strWidth != "-1")
				this.Width = Convert.ToInt32(strWidth);
			// Centers the window on the primary screen's working area. For example, a
			// 1080-pixel-high working area and a 406-pixel-high window give Top = 540 - 203 = 337.
			this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - Height / 2;
			this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - Width / 2;

			// READ THE LAST SAVED WINDOW STATE OF THE MAIN WINDOW TO MIMIC THIS
			string strWindowState = (string) regkey.GetValue("MainWindowState", "-1");
			if (strWindowState != "-1")
			{
				// The Closing handler stores the state as its enum name. A saved Minimized state
				// reopens as Normal, so the window never starts minimized.
				if (strWindowState == "Normal")
					this.WindowState = FormWindowState.Normal;
				if (strWindowState == "Minimized")
					this.WindowState = FormWindowState.Normal;
				if (strWindowState == "Maximized")
					this.WindowState = FormWindowState.Maximized;
			}

			regkey.Close();

			// ALLOW WINDOW DIMENSIONS TO STICK 
			blnLoadingForm = false;
		}

		/// <summary>
		/// Exits the whole application; the Exit menu, the Escape key and the idle timer all end
		/// here.
		/// </summary>
		private void LogoutNow()
		{
			Application.Exit();
		}
		private void mnuLogout_Click(object sender, System.EventArgs e)
		{
			LogoutNow();
		}

		/// <summary>
		/// Because KeyPreview is set, this runs before the focused control's own KeyDown, so Escape
		/// and F5 work wherever focus is.
		/// </summary>
		private void frmHomePage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			objGlobals.UpdateLastAction();
			if (e.KeyCode == Keys.Escape)
				LogoutNow();
			if (e.KeyCode == Keys.F5)
			{
				// Rebuilds the icons from the current arrLinks.
				PopulateListView();
			}
		}

		private void mnuOptions_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmOptions frmOptions = new frmOptions();
			frmOptions.ShowDialog();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmAbout frmAbout = new frmAbout();
			frmAbout.ShowDialog();
		}

		private void timerAutoLogout_Tick(object sender, System.EventArgs e)
		{
			// 2,000,000,000 ticks of 100 nanoseconds is 200 seconds. Once that much time has
			// passed since LastActionTick, each one-second tick advances ActionTickStage. When the
			// stage passes 3 it wraps to 1, and the program exits if AutoLogoutYN is "Y".
			if (System.DateTime.Now.Ticks - objGlobals.LastActionTick > 2000000000)
			{
				objGlobals.ActionTickStage++;
				if (objGlobals.ActionTickStage > 3)
				{
					objGlobals.ActionTickStage = 1;
					if (objGlobals.AutoLogoutYN == "Y")
						LogoutNow();
				}
			}
		}

		/// <summary>
		/// Removes the tray icon and saves the window state. Height and width are written only in
		/// Normal state, so a maximized size never replaces the restore size.
		/// </summary>
		private void frmHomePage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.icoNotify.Dispose();

			// SAVE ANY PREFERENCES
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
			// SetValue stores the enum as its name, such as "Maximized", which is the string
			// frmHomePage_Load compares against.
			regkey.SetValue("MainWindowState", this.WindowState);
			if (this.WindowState == FormWindowState.Normal)
			{
				regkey.SetValue("MainHeight", this.Height.ToString());
				regkey.SetValue("MainWidth", this.Width.ToString());
			}
			regkey.Close();
		}

		private void mnuTrayAbout_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmAbout frmAbout = new frmAbout();
			frmAbout.ShowDialog();
		}

		private void mnuChangePassword_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmChangePassword frmChangePassword = new frmChangePassword();
			frmChangePassword.ShowDialog();
		}

		private void mnuAddWebPage_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			AddWebPage();
		}

		private void mnuEditWebPage_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			EditWebPage();
		}

		private void mnuDeleteWebPage_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			DeleteWebPage();
		}

		/// <summary>
		/// Resets the view to its single fixed entry: the add icon at image index 0 and an item
		/// tagged "{ADDWEBPAGE}". GetSelectedLink, OpenWebPage and the context menu treat that tag
		/// as the add command rather than a link.
		/// </summary>
		private void ClearListView()
		{
			// CLEAR OUT THE LIST VIEW OBJECT
			this.lvLinks.BeginUpdate();
			this.lvLinks.Clear();
			this.imageList1.Images.Clear();
			this.imageList1.Images.Add(imageListAddIcon.Images[2]);
			ListViewItem item = new ListViewItem();
			item.Text = "Add Website";
			item.ImageIndex = 0;
			item.Tag = "{ADDWEBPAGE}";
			this.lvLinks.Items.Add(item);
			this.lvLinks.EndUpdate();
		}

		/// <summary>
		/// Opens the selected link, or runs AddWebPage when the single selected item is the add
		/// entry.
		/// </summary>
		private void OpenWebPage()
		{
			objGlobals.UpdateLastAction();
			// IF INVOKING DOUBLE-CLICK ON LISTITEM, PULL FROM LISTITEM.TAG
			if (lvLinks.SelectedItems.Count == 1 && (string) lvLinks.SelectedItems[0].Tag == "{ADDWEBPAGE}")
			{
				AddWebPage();
			}
			else
			{
				clsLink objLink = GetSelectedLink();
				// Returns silently when nothing is selected or when the selected tag matches no
				// link.
				if (objLink == null)
					return;
				if (objLink.url.Trim().Length == 0)
					MessageBox.Show("No URL is specified to open.  Right-click website and select Properties.", "Missing URL");
				else
				// OPEN LINK IN BROWSER
				{
					try
					{
						// IF THE USER HAS THE OPTION TO SEE THE LOGIN AND PASSWORD SELECTED
						// AND IF THE LINK HAS EITHER A LOGIN OR PASSWORD FOR THIS SITE, SHOW IT
						if (objGlobals.ShowLoginAndPasswordYN == "Y")
							if (objLink.password != "" || objLink.loginid != "" || objLink.accountno != "")
							{
								// The floating window is filled only when the option is "Y" and at
								// least one of password, login or account number is non-empty;
								// notes and name go along for display.
								objGlobals.objFrmFloatingLoginPassword.LoginID = objLink.loginid;
								objGlobals.objFrmFloatingLoginPassword.Password = objLink.password;
								objGlobals.objFrmFloatingLoginPassword.AccountNo = objLink.accountno;
								objGlobals.objFrmFloatingLoginPassword.Notes = objLink.notes;
								objGlobals.objFrmFloatingLoginPassword.LinkName = objLink.name;
								// A window still showing an earlier website takes the new values only when shown anew.
								objGlobals.objFrmFloatingLoginPassword.Hide();
								objGlobals.objFrmFloatingLoginPassword.Show();
							}
						objGlobals.OpenUrl(objLink.url);
					}
					catch (Exception)
					{
						// Any exception from the floating window or from OpenUrl lands here. The
						// floating window is then hidden, so it is not left open beside a link
						// that failed to open.
						MessageBox.Show("Unable to open link \"" + objLink.name + "\".", "Message");
						objGlobals.objFrmFloatingLoginPassword.Hide();
					}
				}
				objGlobals.UpdateLastAction();
			}
		}
		private void lvLinks_DoubleClick(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			OpenWebPage();
		}

		/// <summary>
		/// Enter opens the selected link, Ctrl+Enter edits it, Insert adds and Delete deletes.
		/// Modifiers must be exactly Control, so Ctrl+Shift+Enter opens the link instead of editing
		/// it.
		/// </summary>
		private void lvLinks_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			objGlobals.UpdateLastAction();
			if (e.KeyCode == Keys.Enter)
			{
				if(e.Modifiers == Keys.Control)
					EditWebPage();
				else
					OpenWebPage();
			}
			else if (e.KeyCode == Keys.Insert)
				AddWebPage();
			else if (e.KeyCode == Keys.Delete)
				DeleteWebPage();
		}

		private void mnuOrderLicense_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmOrderLicense frmOrderLicense = new frmOrderLicense();
			frmOrderLicense.ShowDialog();
		}

		private void mnuTrayOrderLicense_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			frmOrderLicense frmOrderLicense = new frmOrderLicense();
			frmOrderLicense.ShowDialog();
		}

		private void mnuTrayShowWindow_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			ShowProgram();
		}
		/// <summary>
		/// Clears the view, then calls CreateIcon once per link in arrLinks order. Finally it
		/// clears RedrawListView, so a true value seen after a later dialog means that dialog asked
		/// for a rebuild.
		/// </summary>
		private void PopulateListView()
		{
			ClearListView();

			// POPULATE LISTVIEW WITH NEW DATASET
			foreach (clsLink objLink in objGlobals.arrLinks)
				CreateIcon(objLink);
			
			// SET CONDITION THAT THE LISTVIEW DOESN'T NEED TO BE REDRAWN
			objGlobals.RedrawListView = false;
		}

		/// <summary>
		/// Its Tag holds the link's Guid as a string for GetSelectedLink to parse back. Exactly one
		/// image, custom or generic, is appended to imageList1 per call, which keeps ImageIndex =
		/// Count - 1 pointing at this link's image.
		/// </summary>
		private void CreateIcon(clsLink objLink)
		{
			ListViewItem item = new ListViewItem();
			item.Text = objLink.name;
			item.Tag = objLink.key.ToString();

			// FIRST TRY TO FIND A DEFAULT ASSOCIATED WITH THIS WEBSITE
			bool blnLoadedImage = false;
			if (objLink.imagefilename != "")
			{
				string strFilePath = objIO.ImageFilePath() + objLink.imagefilename;
				if (File.Exists(strFilePath))
				{
					imageListTemp.Images.Clear();
					try
					{
						// Reading the bytes into a MemoryStream keeps the image file from staying
						// open. The clone is added to the temporary list before the original
						// bitmap is disposed.
						Bitmap bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(strFilePath)));
						imageListTemp.Images.Add((Bitmap) (bmp.Clone()));
						bmp.Dispose();
						imageList1.Images.Add(imageListTemp.Images[0]);
						blnLoadedImage = true;
					}
					catch (Exception e)
					{
						// A file that exists but cannot be decoded shows the exception message and
						// then falls back to the generic icon.
						MessageBox.Show(e.Message);
						blnLoadedImage = false;
					}
				}
			}
			// IF THIS WEBSITE DOESN'T HAVE AN IMAGE, USE THE GENERIC ICON
			if (blnLoadedImage == false)
				imageList1.Images.Add(imageListGenericIcon.Images[0]);

			// SET THIS IMAGE TO BE THE ITEM'S IMAGE
			item.ImageIndex = imageList1.Images.Count-1;
			
			// SET UP THE TOOLTIP
			string strToolTip = "";
			if (objLink.loginid.Trim().Length > 0 && objLink.password.Trim().Length > 0)
				strToolTip = objLink.loginid + ", " + objLink.password;
			else if (objLink.loginid.Trim().Length > 0)
				strToolTip = objLink.loginid;
			else if (objLink.password.Trim().Length > 0)
				strToolTip = objLink.password;
			
			// WRITE THIS LISTVIEWITEM TO THE LISTVIEW
			lvLinks.Items.Add(item);
		}

		/// <summary>
		/// Takes the first selected item, parses its tag as a Guid and scans arrLinks for a
		/// matching key. Returns null when the list or selection is empty, when the add entry is
		/// selected, or when no link has that key.
		/// </summary>
		private clsLink GetSelectedLink()
		{
			// READ SELECTED LISTVIEW ITEM
			if(lvLinks.Items.Count > 0 && lvLinks.SelectedItems.Count > 0)
			{
				// RETRIEVE KEY STORED IN LISTVIEW ITEM TAG
				string strTag = (string) lvLinks.SelectedItems[0].Tag;
				if (strTag != "{ADDWEBPAGE}")
				{
					// SEARCH ARRLINKS GLOBAL FOR THIS ITEM
					Guid recordGuid = new Guid(strTag);
					foreach (clsLink objLink in objGlobals.arrLinks)
						if (objLink.key.Equals(recordGuid))
							return objLink;
				}
			}
			return null;
		}

		private void mnuContextWebPageEdit_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			EditWebPage();
		}

		private void mnuContextWebPageDelete_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			DeleteWebPage();
		}

		private void mnuContextWebPageOpen_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			OpenWebPage();
		}

		private void icoNotify_DoubleClick(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			ShowProgram();
		}
		/// <summary>
		/// Restores a minimized window to Normal before activating it; a maximized or normal window
		/// keeps its state.
		/// </summary>
		private void ShowProgram()
		{
			objGlobals.UpdateLastAction();
			BringToFront();
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			Activate();
		}

		/// <summary>
		/// The unlicensed limit is checked against the item count, which includes the add entry, so
		/// 11 items means 10 links. At that count the user is offered the order form instead of the
		/// add dialog.
		/// </summary>
		private void AddWebPage()
		{
			// DISPLAY MESSAGE BOX IF UNLICENSED VERSION HAS REACHED ITS LIMIT
			if(objGlobals.Licensed == false && lvLinks.Items.Count == 11)
			{
				DialogResult dr = MessageBox.Show("You can only add 10 links in the unlicensed version.\nView the order license screen?", "Need License To Add More", MessageBoxButtons.YesNo);
				if (dr == DialogResult.Yes)
				{
					frmOrderLicense frmOrderLicense = new frmOrderLicense();
					frmOrderLicense.ShowDialog();
				}
			}
			else
			{
				objGlobals.UpdateLastAction();
				// CREATE NEW EMPTY LINK
				clsLink objLink = new clsLink();

				// DISPLAY ITEM SCREEN TO ADD ITEM BASED ON OUR NEW LINK
				frmSetupItem frmSetupItem = new frmSetupItem();
				// The new empty link goes to frmSetupItem in "add" mode. The result shows up here
				// only through RedrawListView and LastKeyAdded.
				frmSetupItem.mode = "add";
				frmSetupItem.objLink = objLink;
				frmSetupItem.ShowDialog();

				// REDRAW THE LIST VIEW IF INSTRUCTED BY THE OTHER SCREEN
				if (objGlobals.RedrawListView == true)
				{
					PopulateListView();
					lvLinks.SelectedItems.Clear();
					foreach (ListViewItem item in lvLinks.Items)
					{
						// After the rebuild, the new link is found by comparing each tag with
						// LastKeyAdded, so the freshly added icon ends up selected.
						if ((string)item.Tag == objGlobals.LastKeyAdded.ToString())
						{
							item.Selected = true;
							break;
						}
					}
				}
				objGlobals.UpdateLastAction();
			}
		}

		private void EditWebPage()
		{
			objGlobals.UpdateLastAction();
			// IDENTIFY THE ITEM THE USER WANTS TO EDIT
			clsLink objLink = GetSelectedLink();
			// The position is captured before the dialog because PopulateListView replaces every
			// item; the same index is selected again after a rebuild.
			int intSelectedItem = -1;
			if (lvLinks.SelectedItems.Count > 0)
				intSelectedItem = lvLinks.SelectedItems[0].Index;
			if (objLink != null)
			{
				// DISPLAY ITEM SCREEN TO EDIT ITEM BASED ON CLSLINK OBJECT
				frmSetupItem frmSetupItem = new frmSetupItem();
				frmSetupItem.mode = "edit";
				frmSetupItem.objLink = objLink;
				frmSetupItem.ShowDialog();

				// REDRAW THE LIST VIEW IF INSTRUCTED BY THE OTHER SCREEN
				if (objGlobals.RedrawListView == true)
				{
					PopulateListView();
					lvLinks.Items[intSelectedItem].Selected = true;
				}
			}
			objGlobals.UpdateLastAction();
		}

		private void DeleteWebPage()
		{
			objGlobals.UpdateLastAction();
			// IDENTIFY THE ITEM THE USER WANTS TO DELETE
			clsLink objLink = GetSelectedLink();
			// Captures the selected position before the dialog for the same reason as in
			// EditWebPage.
			int intSelectedItem = -1;
			if (lvLinks.SelectedItems.Count > 0)
				intSelectedItem = lvLinks.SelectedItems[0].Index;
			if (objLink != null)
			{
				// DISPLAY ITEM SCREEN TO DELETE ITEM BASED ON CLSLINK OBJECT
				frmSetupItem frmSetupItem = new frmSetupItem();
				frmSetupItem.mode = "delete";
				frmSetupItem.objLink = objLink;
				frmSetupItem.ShowDialog();

				// REDRAW THE LIST VIEW IF INSTRUCTED BY THE OTHER SCREEN
				if (objGlobals.RedrawListView == true)
				{
					PopulateListView();
					if (lvLinks.SelectedItems.Count == 0)
					{
						// Reuses the old position, clamped to the last item. Deleting index 4 of 5
						// items leaves 4 items; since 4 + 1 > 4, index 3 is selected.
						if (intSelectedItem +1 > lvLinks.Items.Count)
							intSelectedItem = lvLinks.Items.Count -1 ;
						lvLinks.Items[intSelectedItem].Selected = true;
					}
				}
			}
			objGlobals.UpdateLastAction();
		}

		/// <summary>
		/// Writes every link to Website.txt in the data folder as comma-separated lines under a
		/// header row of seven column names, then opens the file in Notepad.
		/// </summary>
		private void mnuExportToText_Click(object sender, System.EventArgs e)
		{
			// Export all Links as a table to a text file
			if (MessageBox.Show("Click OK to create Website.txt", "Text File", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				try
				{
					string strFilename = objIO.DataFilePath() + "Website.txt";
					StreamWriter sw = new StreamWriter(strFilename);

					string strQuote = "\"";
					string strOutputLine = "";
					// OUTPUT COLUMN TITLES
					strOutputLine = strQuote + "Name" + strQuote + ",";
					strOutputLine += strQuote + "URL" + strQuote + ",";
					strOutputLine += strQuote + "LoginID" + strQuote + ",";
					strOutputLine += strQuote + "Password" + strQuote + ",";
					strOutputLine += strQuote + "Image" + strQuote + ",";
					strOutputLine += strQuote + "AccountNo" + strQuote + ",";
					strOutputLine += strQuote + "Notes" + strQuote + "";
					sw.WriteLine(strOutputLine);

					// OUTPUT EACH LINK
					foreach (clsLink objLink in objGlobals.arrLinks)
					{
						// Every field is wrapped in quotes and embedded quotes are doubled, so a
						// name of Say "hi" is written as "Say ""hi""".
						strOutputLine = strQuote + objLink.name.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.url.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.loginid.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.password.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.imagefilename.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.accountno.Replace(strQuote, strQuote + strQuote) + strQuote + ",";
						strOutputLine += strQuote + objLink.notes.Replace(strQuote, strQuote + strQuote) + strQuote + "";
						sw.WriteLine(strOutputLine);
					}
					sw.Close();
					
					// OPEN GENERATED TEXT FILE
					try
					{
						// A launch failure is reported here, separately from a write failure,
						// which the outer catch handles.
						Process proc = new Process();
						proc.StartInfo.FileName = "notepad";
						proc.StartInfo.Arguments = "\"" + strFilename + "\"";
						proc.Start();
					}
					catch (Exception)
					{
						MessageBox.Show("Unable to open Website.txt", "Error");
					}
				}
				catch (Exception)
				{
					MessageBox.Show("An error occurred while creating the text file.", "Error");
				}
			}
		}

		/// <summary>
		/// Writes Website.htm with one anchor per link and the URL HTML-encoded into href. Each
		/// anchor shows an image when the link names one, otherwise the link name.
		/// </summary>
		private void mnuExportToHTML_Click(object sender, System.EventArgs e)
		{
			// Export all Links to an HTML file
			if (MessageBox.Show("Click OK to create Website.htm", "HTML File", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				try
				{
					string strFilename = objIO.DataFilePath() + "Website.htm";
					StreamWriter sw = new StreamWriter(strFilename);
					sw.WriteLine("<HTML>");
					sw.WriteLine("<HEAD></HEAD>");
					sw.WriteLine("<BODY>");

					// OUTPUT EACH LINK
					string strLine;
					foreach (clsLink objLink in objGlobals.arrLinks)
					{
						strLine = "<A href=\"" + System.Net.WebUtility.HtmlEncode(objLink.url) + "\">";
						if (objLink.imagefilename.Trim().Length > 0)
						{
							// The image path is relative to the current directory. When that file
							// is missing, default.gif from the same folder is referenced instead.
							if (File.Exists("images\\" + objLink.imagefilename) == true)
								strLine += "<IMG src=\"images\\" + objLink.imagefilename + "\" border=0 alt=\"" + objLink.loginid + ", " + objLink.password + "\"/>";
							else
								strLine += "<IMG src=\"images\\default.gif\" border=0 alt=\"" + objLink.loginid + ", " + objLink.password + "\"/>";
						}
						else
							strLine += objLink.name;
						strLine += "</A>";
						sw.WriteLine(strLine);
					}
					sw.WriteLine("</BODY>");
					sw.WriteLine("</HTML>");
					sw.Close();
					
					// OPEN GENERATED HTML FILE
					try
					{
						Process proc = new Process();
						// Starting the .htm file by name opens it with the program associated with
						// that file type.
						proc.StartInfo.FileName = strFilename;
						proc.Start();
					}
					catch (Exception)
					{
						MessageBox.Show("Unable to show Website.htm", "Error");
					}
				}
				catch (Exception)
				{
					MessageBox.Show("An error occurred while creating the text file.", "Error");
				}
			}
		}

		/// <summary>
		/// Once loading has finished, this saves height and width after each resize, but only while
		/// the window is in Normal state.
		/// </summary>
		private void frmHomePage_SizeChanged(object sender, System.EventArgs e)
		{
			// SAVE ANY PREFERENCES
			if (blnLoadingForm == false)
			{
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
				if (this.WindowState == FormWindowState.Normal)
				{
					regkey.SetValue("MainHeight", this.Height.ToString());
					regkey.SetValue("MainWidth", this.Width.ToString());
				}
				regkey.Close();
			}
		}

		private void mnuContext_Popup(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// When the add entry is selected, Open, Properties, Delete and the separator are hidden
		/// and only New remains; for a link, all five entries show.
		/// </summary>
		private void mnuWebPageContext_Popup(object sender, System.EventArgs e)
		{
			if(lvLinks.Items.Count > 0 && lvLinks.SelectedItems.Count > 0)
			{
				// RETRIEVE KEY STORED IN LISTVIEW ITEM TAG
				string strTag = (string) lvLinks.SelectedItems[0].Tag;
				bool blnIsWebPageItem = (strTag != "{ADDWEBPAGE}");
				mnuContextWebPageOpen.Visible = blnIsWebPageItem;
				mnuContextWebPageEdit.Visible = blnIsWebPageItem;
				mnuContextWebPageDelete.Visible = blnIsWebPageItem;
				mnuContextSep2.Visible = blnIsWebPageItem;
				mnuContextWebPageNew.Visible = true;
			}
		}

		private void mnuManageIcons_Click(object sender, System.EventArgs e)
		{
			frmSelectImage objSelectImage = new frmSelectImage();
			objSelectImage.mode = "manage";
			objSelectImage.ShowDialog();
		}

		private void mnuContextWebPageNew_Click(object sender, System.EventArgs e)
		{
			AddWebPage();
		}

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			frmHelp objHelp = new frmHelp();
			objHelp.ShowDialog();
		}

		/// <summary>
		/// Disables itself first, so the modal welcome prompt runs once instead of being re-entered
		/// by later ticks.
		/// </summary>
		private void timerTips_Tick(object sender, System.EventArgs e)
		{
			timerTips.Enabled = false;
			// SHOW GUIDED TOUR IF FIRST TIME USER RUNS PROGRAM
			if (blnFirstTimeMessage == true)
			{
				DialogResult dr = MessageBox.Show("Welcome to Open Sesame!  Would you like\nto view the help pages before you start?", "Welcome", MessageBoxButtons.YesNo);
				if (dr == DialogResult.Yes)
				{
					frmHelp frmHelp = new frmHelp();
					frmHelp.ShowDialog();
				}

				// WRITE TO REGISTRY SO WE KNOW NOT TO DO THIS NEXT TIME
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
				// Once FirstTimeYN holds any non-empty value, the constructor no longer treats a
				// run as the first one.
				regkey.SetValue("FirstTimeYN", "N");
				regkey.Close();
			}
		}

		private void mnuGenerateNewPassword_Click(object sender, System.EventArgs e)
		{
			frmGeneratePassword objFrmGeneratePassword = new frmGeneratePassword();
			objFrmGeneratePassword.ShowDialog();
		}

		private void icoNotify_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}
}
