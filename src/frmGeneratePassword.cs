/*
 * Dialog that builds a password of the chosen length, from 1 to 64, by mapping cryptographically
 * random bytes onto 62 letters and digits, and copies it to the clipboard on request.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace HomePage
{
	/// <summary>
	/// Makes a random password of letters and digits and copies it to the clipboard.
	/// </summary>
	public class frmGeneratePassword : System.Windows.Forms.Form
	{
		private const string strCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.NumericUpDown numLength;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnClose;

		public frmGeneratePassword()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblLength = new System.Windows.Forms.Label();
			this.numLength = new System.Windows.Forms.NumericUpDown();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLength
			// 
			this.lblLength.Location = new System.Drawing.Point(8, 12);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(48, 23);
			this.lblLength.Text = "Length:";
			// 
			// numLength
			// 
			this.numLength.Location = new System.Drawing.Point(56, 8);
			this.numLength.Maximum = new decimal(64);
			this.numLength.Minimum = new decimal(1);
			this.numLength.Name = "numLength";
			this.numLength.Size = new System.Drawing.Size(48, 20);
			this.numLength.TabIndex = 0;
			this.numLength.Value = new decimal(8);
			// 
			// btnGenerate
			// 
			this.btnGenerate.Location = new System.Drawing.Point(112, 7);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.TabIndex = 1;
			this.btnGenerate.Text = "&Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.txtPassword.Location = new System.Drawing.Point(8, 40);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.ReadOnly = true;
			this.txtPassword.Size = new System.Drawing.Size(264, 21);
			this.txtPassword.TabIndex = 2;
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(112, 72);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.TabIndex = 3;
			this.btnCopy.Text = "&Copy";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(197, 72);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			// 
			// frmGeneratePassword
			// 
			this.AcceptButton = this.btnGenerate;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(282, 106);
			this.Controls.Add(this.lblLength);
			this.Controls.Add(this.numLength);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGeneratePassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate New Password";
			((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			Globals.Instance.UpdateLastAction();
			byte[] bytRandom = new byte[(int) numLength.Value];
			RNGCryptoServiceProvider objRandom = new RNGCryptoServiceProvider();
			string strPassword = "";
			// Bytes at or above 248 (256 - 256 % 62) are thrown away so each character gets
			// exactly four byte values. Without this, byte 250 would give index 2 a fifth chance.
			int intLimit = 256 - (256 % strCharacters.Length);
			// Each pass refills the whole buffer until enough bytes have passed, and the length
			// check inside keeps the string from overshooting.
			while (strPassword.Length < bytRandom.Length)
			{
				objRandom.GetBytes(bytRandom);
				foreach (byte bytValue in bytRandom)
					if (bytValue < intLimit && strPassword.Length < bytRandom.Length)
						strPassword += strCharacters[bytValue % strCharacters.Length];
			}
			txtPassword.Text = strPassword;
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			Globals.Instance.UpdateLastAction();
			if (txtPassword.Text != "")
				Clipboard.SetDataObject(txtPassword.Text, false);
		}
	}
}
