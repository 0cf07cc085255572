/*
 * Fixed-size dialog that shows the usage text in a read-only scrolling box; Enter and Esc both
 * close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HomePage
{
	/// <summary>
	/// Tells how to use the program.
	/// </summary>
	public class frmHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtHelp;
		private System.Windows.Forms.Button btnClose;

		public frmHelp()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtHelp
			// 
			this.txtHelp.Location = new System.Drawing.Point(8, 8);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHelp.Size = new System.Drawing.Size(464, 320);
			this.txtHelp.TabIndex = 1;
			this.txtHelp.Text = "This program keeps your websites, with their login IDs, passwords, account numbers and notes, in an encrypted file, and shows each website as an icon.\r\n\r\n" +
				"OPENING A WEBSITE\r\nDouble-click its icon, or select it and press Enter. The website opens in your browser, and a small window in the corner of the screen shows its login ID, password and account number. Its buttons copy each one to the clipboard; move the mouse over the password to see it. The window hides itself after 60 seconds: click Pause to keep it, or Show Notes to read the website's notes.\r\n\r\n" +
				"FILE MENU\r\nAdd Website adds a website (or double-click the Add Website icon). Change Password sets the master password asked for at each start; leave it blank to start without one. Exit ends the program.\r\n\r\n" +
				"RIGHT-CLICK A WEBSITE\r\nNew adds a website, Open opens it, Delete removes it and Properties edits its name, URL, login ID, password, account number, image and notes.\r\n\r\n" +
				"TOOLS MENU\r\nManage Images adds and deletes the pictures that websites can use as icons. Generate New Password makes a random password and copies it to the clipboard. Export to Text and Export to HTML write all your websites to Website.txt or Website.htm beside the program. Options turns the automatic logout and the login window on or off.\r\n\r\n" +
				"KEYS\r\nEnter: open the selected website\r\nCtrl+Enter: edit the selected website\r\nInsert: add a website\r\nDelete: delete the selected website\r\nEsc: exit\r\nF5: redraw the icons\r\nF1: this help\r\n\r\n" +
				"AUTOMATIC LOGOUT\r\nWhen it is turned on in Options, the program ends by itself after about 200 seconds without any action, so that nobody else can read your passwords.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(397, 336);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			// 
			// frmHelp
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 370);
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHelp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Help";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
