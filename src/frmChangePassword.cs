/*
 * Dialog that replaces the master password held in Globals and saves it. The OK handler first
 * checks the current password against Globals.MainPassword, then checks that the new entry matches
 * its confirmation, and only then stores and saves it. Either failure shows a message and keeps
 * the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HomePage
{
	/// <summary>
	/// Changes the master password kept in the data file. A blank password turns the login off.
	/// </summary>
	public class frmChangePassword : System.Windows.Forms.Form
	{
		private Globals objGlobals = Globals.Instance;
		private System.Windows.Forms.Label lblOldPassword;
		private System.Windows.Forms.TextBox txtOldPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmChangePassword()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblOldPassword = new System.Windows.Forms.Label();
			this.txtOldPassword = new System.Windows.Forms.TextBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.txtNewPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOldPassword
			// 
			this.lblOldPassword.Location = new System.Drawing.Point(8, 12);
			this.lblOldPassword.Name = "lblOldPassword";
			this.lblOldPassword.Size = new System.Drawing.Size(112, 23);
			this.lblOldPassword.Text = "Current Password:";
			// 
			// txtOldPassword
			// 
			this.txtOldPassword.Location = new System.Drawing.Point(120, 8);
			this.txtOldPassword.Name = "txtOldPassword";
			this.txtOldPassword.PasswordChar = '*';
			this.txtOldPassword.Size = new System.Drawing.Size(160, 20);
			this.txtOldPassword.TabIndex = 0;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.Location = new System.Drawing.Point(8, 40);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(112, 23);
			this.lblNewPassword.Text = "New Password:";
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(120, 36);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(160, 20);
			this.txtNewPassword.TabIndex = 1;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(8, 68);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(112, 23);
			this.lblConfirmPassword.Text = "Confirm Password:";
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(120, 64);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(160, 20);
			this.txtConfirmPassword.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(120, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// frmChangePassword
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 130);
			this.Controls.Add(this.lblOldPassword);
			this.Controls.Add(this.txtOldPassword);
			this.Controls.Add(this.lblNewPassword);
			this.Controls.Add(this.txtNewPassword);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.txtConfirmPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangePassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Password";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			if (txtOldPassword.Text != objGlobals.MainPassword)
			{
				MessageBox.Show("The current password is incorrect.", "Change Password");
				return;
			}
			if (txtNewPassword.Text != txtConfirmPassword.Text)
			{
				MessageBox.Show("The new password and its confirmation do not match.", "Change Password");
				return;
			}
			// An empty new password is accepted here, as long as the confirmation is empty too.
			objGlobals.MainPassword = txtNewPassword.Text;
			objGlobals.Save();
			this.Close();
		}
	}
}
