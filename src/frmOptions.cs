/*
 * Dialog for two Y/N options. The constructor copies them from Globals into the check boxes. OK
 * writes them back to Globals as "Y" or "N" and also stores both in a per-user registry key, while
 * Cancel changes neither.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HomePage
{
	/// <summary>
	/// The program's options, kept in Globals and in the registry.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		private Globals objGlobals = Globals.Instance;
		private System.Windows.Forms.CheckBox chkAutoLogout;
		private System.Windows.Forms.CheckBox chkShowLoginAndPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmOptions()
		{
			InitializeComponent();
			chkAutoLogout.Checked = (objGlobals.AutoLogoutYN == "Y");
			chkShowLoginAndPassword.Checked = (objGlobals.ShowLoginAndPasswordYN == "Y");
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.chkAutoLogout = new System.Windows.Forms.CheckBox();
			this.chkShowLoginAndPassword = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkAutoLogout
			// 
			this.chkAutoLogout.Location = new System.Drawing.Point(8, 8);
			this.chkAutoLogout.Name = "chkAutoLogout";
			this.chkAutoLogout.Size = new System.Drawing.Size(300, 24);
			this.chkAutoLogout.TabIndex = 0;
			this.chkAutoLogout.Text = "Log out automatically when idle";
			// 
			// chkShowLoginAndPassword
			// 
			this.chkShowLoginAndPassword.Location = new System.Drawing.Point(8, 36);
			this.chkShowLoginAndPassword.Name = "chkShowLoginAndPassword";
			this.chkShowLoginAndPassword.Size = new System.Drawing.Size(300, 24);
			this.chkShowLoginAndPassword.TabIndex = 1;
			this.chkShowLoginAndPassword.Text = "Show login and password when a website opens";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(148, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(233, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(316, 106);
			this.Controls.Add(this.chkAutoLogout);
			this.Controls.Add(this.chkShowLoginAndPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			objGlobals.AutoLogoutYN = chkAutoLogout.Checked ? "Y" : "N";
			objGlobals.ShowLoginAndPasswordYN = chkShowLoginAndPassword.Checked ? "Y" : "N";

			// CreateSubKey opens the key with write access, creating it if it is missing, so
			// SetValue also works on the first save.
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
			regkey.SetValue("AutoLogoutYN", objGlobals.AutoLogoutYN);
			regkey.SetValue("ShowLoginAndPasswordYN", objGlobals.ShowLoginAndPasswordYN);
			regkey.Close();
			this.Close();
		}
	}
}
