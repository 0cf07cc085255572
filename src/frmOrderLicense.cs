/*
 * Dialog that accepts a licence number. Register compares the trimmed entry, ignoring case, with
 * Globals.LicenseNumber(). On a match it stores the entry in the per-user registry key, sets
 * Globals.Licensed and closes; otherwise it shows an error and stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HomePage
{
	/// <summary>
	/// Tells what the unlicensed version allows and registers a licence number.
	/// </summary>
	public class frmOrderLicense : System.Windows.Forms.Form
	{
		private Globals objGlobals = Globals.Instance;
		private System.Windows.Forms.Label lblOrder;
		private System.Windows.Forms.Label lblLicenseNumber;
		private System.Windows.Forms.TextBox txtLicenseNumber;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnClose;

		public frmOrderLicense()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblOrder = new System.Windows.Forms.Label();
			this.lblLicenseNumber = new System.Windows.Forms.Label();
			this.txtLicenseNumber = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOrder
			// 
			this.lblOrder.Location = new System.Drawing.Point(8, 8);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(320, 48);
			this.lblOrder.Text = "The unlicensed version keeps up to 10 websites. Order a license to keep as many as you like, then enter its number below.";
			// 
			// lblLicenseNumber
			// 
			this.lblLicenseNumber.Location = new System.Drawing.Point(8, 68);
			this.lblLicenseNumber.Name = "lblLicenseNumber";
			this.lblLicenseNumber.Size = new System.Drawing.Size(96, 23);
			this.lblLicenseNumber.Text = "License Number:";
			// 
			// txtLicenseNumber
			// 
			this.txtLicenseNumber.Location = new System.Drawing.Point(104, 64);
			this.txtLicenseNumber.Name = "txtLicenseNumber";
			this.txtLicenseNumber.Size = new System.Drawing.Size(224, 20);
			this.txtLicenseNumber.TabIndex = 0;
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(168, 96);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.TabIndex = 1;
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(253, 96);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// frmOrderLicense
			// 
			this.AcceptButton = this.btnRegister;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(338, 130);
			this.Controls.Add(this.lblOrder);
			this.Controls.Add(this.lblLicenseNumber);
			this.Controls.Add(this.txtLicenseNumber);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOrderLicense";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Order License";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			string licenseNumber = txtLicenseNumber.Text;
			if (licenseNumber.Trim().ToLower() == objGlobals.LicenseNumber().ToLower())
			{
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( @"Software\Dormelix\OpenSesame");
				// The trimmed text is stored as the user typed it, keeping its case, rather than
				// as the expected value.
				regkey.SetValue("LicenseNumber", licenseNumber.Trim());
				regkey.Close();
				objGlobals.Licensed = true;
				MessageBox.Show("Thank you for registering.", "Order License");
				this.Close();
			}
			else
				MessageBox.Show("The license number is not valid.", "Order License");
		}
	}
}
