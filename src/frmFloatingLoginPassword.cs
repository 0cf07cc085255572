/*
 * Shows a site's login ID, password and account number in read-only boxes, each with a button that
 * copies its value to the clipboard, plus optional notes, in a topmost window that has no taskbar
 * entry. Callers set the public string fields and then show the form. Load, and each change to
 * visible, hides any row whose field is empty, sizes the window to fit the rows left, and places
 * it at the bottom-right of the primary screen's working area. A one-second timer counts
 * SecondsLeft down from 60 and hides the form at zero. The Pause link stops and restarts that
 * countdown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Resources;

namespace HomePage
{
	/// <summary>
	/// Summary description for frmFloatingLoginPassword.
	/// </summary>
	public class frmFloatingLoginPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtLoginID;
		private System.Windows.Forms.Button btnCopyLoginID;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnCopyPassword;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblLoginID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblSelfDestruct;
		private System.Windows.Forms.Label lblAccountNo;
		private System.Windows.Forms.TextBox txtAccountNo;
		private System.Windows.Forms.Button btnCopyAccountNo;
		private System.Windows.Forms.Panel pnlLoginID;
		private System.Windows.Forms.Panel pnlPassword;
		private System.Windows.Forms.Panel pnlAccountNo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlNotes;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.LinkLabel lnkPause;
		private System.Windows.Forms.LinkLabel lnkShowNotes;
	
		public String LoginID = "";
		public String LinkName = "";
		public String Password = "";
		public String AccountNo = "";
		/// <summary>
		/// Seconds until the form hides itself. The timer takes one off per tick, and
		/// VisibleChanged sets it back to 60.
		/// </summary>
		private int	SecondsLeft = 60;
		public String Notes = "";
	
		/// <summary>
		/// The PasswordChar the password box had before Load masked it. The designer sets none, so
		/// this holds the default, and hovering restores it to show the password unmasked.
		/// </summary>
		private char SavePasswordChar;

		public frmFloatingLoginPassword()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFloatingLoginPassword));
            this.lblLoginID = new System.Windows.Forms.Label();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.btnCopyLoginID = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblSelfDestruct = new System.Windows.Forms.Label();
            this.btnCopyPassword = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lnkPause = new System.Windows.Forms.LinkLabel();
            this.lnkShowNotes = new System.Windows.Forms.LinkLabel();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.btnCopyAccountNo = new System.Windows.Forms.Button();
            this.pnlLoginID = new System.Windows.Forms.Panel();
            this.pnlPassword = new System.Windows.Forms.Panel();
            this.pnlAccountNo = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.pnlLoginID.SuspendLayout();
            this.pnlPassword.SuspendLayout();
            this.pnlAccountNo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoginID
            // 
            this.lblLoginID.Location = new System.Drawing.Point(8, 9);
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.Size = new System.Drawing.Size(56, 23);
            this.lblLoginID.TabIndex = 0;
            this.lblLoginID.Text = "Login ID:";
            // 
            // txtLoginID
            // 
            this.txtLoginID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginID.Location = new System.Drawing.Point(72, 6);
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.ReadOnly = true;
            this.txtLoginID.Size = new System.Drawing.Size(120, 21);
            this.txtLoginID.TabIndex = 1;
            this.txtLoginID.Text = "txtLoginID";
            // 
            // btnCopyLoginID
            // 
            this.btnCopyLoginID.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyLoginID.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyLoginID.Image")));
            this.btnCopyLoginID.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopyLoginID.Location = new System.Drawing.Point(192, 6);
            this.btnCopyLoginID.Name = "btnCopyLoginID";
            this.btnCopyLoginID.Size = new System.Drawing.Size(24, 21);
            this.btnCopyLoginID.TabIndex = 2;
            this.btnCopyLoginID.Click += new System.EventHandler(this.btnCopyLoginID_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(8, 7);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(64, 23);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(72, 5);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ReadOnly = true;
            this.txtPassword.Size = new System.Drawing.Size(120, 21);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.Text = "Password";
            this.txtPassword.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtPassword_MouseMove);
            this.txtPassword.MouseLeave += new System.EventHandler(this.txtPassword_MouseLeave);
            // 
            // lblSelfDestruct
            // 
            this.lblSelfDestruct.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelfDestruct.Location = new System.Drawing.Point(8, 8);
            this.lblSelfDestruct.Name = "lblSelfDestruct";
            this.lblSelfDestruct.Size = new System.Drawing.Size(104, 16);
            this.lblSelfDestruct.TabIndex = 7;
            this.lblSelfDestruct.Text = "Hide in 28 seconds";
            this.lblSelfDestruct.Click += new System.EventHandler(this.lblSelfDestruct_Click);
            // 
            // btnCopyPassword
            // 
            this.btnCopyPassword.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyPassword.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyPassword.Image")));
            this.btnCopyPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopyPassword.Location = new System.Drawing.Point(192, 5);
            this.btnCopyPassword.Name = "btnCopyPassword";
            this.btnCopyPassword.Size = new System.Drawing.Size(24, 21);
            this.btnCopyPassword.TabIndex = 4;
            this.btnCopyPassword.Click += new System.EventHandler(this.btnCopyPassword_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lnkPause
            // 
            this.lnkPause.Location = new System.Drawing.Point(168, 8);
            this.lnkPause.Name = "lnkPause";
            this.lnkPause.Size = new System.Drawing.Size(48, 23);
            this.lnkPause.TabIndex = 7;
            this.lnkPause.TabStop = true;
            this.lnkPause.Text = "Pause";
            this.lnkPause.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkPause.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkPause.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPause_LinkClicked);
            // 
            // lnkShowNotes
            // 
            this.lnkShowNotes.Location = new System.Drawing.Point(96, 8);
            this.lnkShowNotes.Name = "lnkShowNotes";
            this.lnkShowNotes.Size = new System.Drawing.Size(72, 23);
            this.lnkShowNotes.TabIndex = 8;
            this.lnkShowNotes.TabStop = true;
            this.lnkShowNotes.Text = "Show Notes";
            this.lnkShowNotes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkShowNotes.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkShowNotes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowNotes_LinkClicked);
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.Location = new System.Drawing.Point(8, 9);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(64, 23);
            this.lblAccountNo.TabIndex = 11;
            this.lblAccountNo.Text = "Account #:";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountNo.Location = new System.Drawing.Point(72, 5);
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.ReadOnly = true;
            this.txtAccountNo.Size = new System.Drawing.Size(120, 21);
            this.txtAccountNo.TabIndex = 5;
            this.txtAccountNo.Text = "AccountNo";
            // 
            // btnCopyAccountNo
            // 
            this.btnCopyAccountNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyAccountNo.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyAccountNo.Image")));
            this.btnCopyAccountNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopyAccountNo.Location = new System.Drawing.Point(192, 5);
            this.btnCopyAccountNo.Name = "btnCopyAccountNo";
            this.btnCopyAccountNo.Size = new System.Drawing.Size(24, 21);
            this.btnCopyAccountNo.TabIndex = 6;
            this.btnCopyAccountNo.Click += new System.EventHandler(this.btnCopyAccountNo_Click);
            // 
            // pnlLoginID
            // 
            this.pnlLoginID.Controls.Add(this.lblLoginID);
            this.pnlLoginID.Controls.Add(this.txtLoginID);
            this.pnlLoginID.Controls.Add(this.btnCopyLoginID);
            this.pnlLoginID.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLoginID.Location = new System.Drawing.Point(0, 0);
            this.pnlLoginID.Name = "pnlLoginID";
            this.pnlLoginID.Size = new System.Drawing.Size(226, 32);
            this.pnlLoginID.TabIndex = 14;
            // 
            // pnlPassword
            // 
            this.pnlPassword.Controls.Add(this.lblPassword);
            this.pnlPassword.Controls.Add(this.txtPassword);
            this.pnlPassword.Controls.Add(this.btnCopyPassword);
            this.pnlPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPassword.Location = new System.Drawing.Point(0, 32);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(226, 32);
            this.pnlPassword.TabIndex = 15;
            // 
            // pnlAccountNo
            // 
            this.pnlAccountNo.Controls.Add(this.lblAccountNo);
            this.pnlAccountNo.Controls.Add(this.txtAccountNo);
            this.pnlAccountNo.Controls.Add(this.btnCopyAccountNo);
            this.pnlAccountNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAccountNo.Location = new System.Drawing.Point(0, 64);
            this.pnlAccountNo.Name = "pnlAccountNo";
            this.pnlAccountNo.Size = new System.Drawing.Size(226, 32);
            this.pnlAccountNo.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnkShowNotes);
            this.panel1.Controls.Add(this.lblSelfDestruct);
            this.panel1.Controls.Add(this.lnkPause);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 32);
            this.panel1.TabIndex = 17;
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.txtNotes);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.DockPadding.All = 8;
            this.pnlNotes.Location = new System.Drawing.Point(0, 96);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(226, 39);
            this.pnlNotes.TabIndex = 18;
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(8, 8);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(210, 23);
            this.txtNotes.TabIndex = 0;
            this.txtNotes.Text = "Notes";
            // 
            // frmFloatingLoginPassword
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(226, 167);
            this.Controls.Add(this.pnlNotes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlAccountNo);
            this.Controls.Add(this.pnlPassword);
            this.Controls.Add(this.pnlLoginID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFloatingLoginPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Website Name";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFloatingLoginPassword_Closing);
            this.Load += new System.EventHandler(this.frmFloatingLoginPassword_Load);
            this.VisibleChanged += new System.EventHandler(this.frmFloatingLoginPassword_VisibleChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmFloatingLoginPassword_MouseMove);
            this.pnlLoginID.ResumeLayout(false);
            this.pnlPassword.ResumeLayout(false);
            this.pnlAccountNo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlNotes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void frmFloatingLoginPassword_Load(object sender, System.EventArgs e)
		{
			SavePasswordChar = txtPassword.PasswordChar;
			txtPassword.PasswordChar = '*';

			// Worked example: with a login ID and password but no account number, the height is 22
			// + 32 + 32 + 32 (panel1) = 118. Each row panel is 32 high in the designer.
			int height = 22;

			if (LoginID == "")
				pnlLoginID.Visible = false;
			else
			{
				pnlLoginID.Visible = true;
				height = height + pnlLoginID.Height;
			}

			if (Password == "")
				pnlPassword.Visible = false;
			else
			{
				pnlPassword.Visible = true;
				height = height + pnlPassword.Height;
			}

			if (AccountNo == "")
				pnlAccountNo.Visible = false;
			else
			{
				pnlAccountNo.Visible = true;
				height = height + pnlAccountNo.Height;
			}

			height = height + panel1.Height;

			// The notes panel always starts hidden. The Show Notes link appears only when Notes is
			// non-empty.
			pnlNotes.Visible = false;

			if (Notes == "")
				lnkShowNotes.Visible = false;
			else
				lnkShowNotes.Visible = true;

			Text = LinkName;
			txtLoginID.Text = LoginID;
			txtPassword.Text = Password;
			txtAccountNo.Text = AccountNo;
			txtNotes.Text = Notes;

			// Height is set before Top so that Top uses the new height. Because StartPosition is
			// Manual, these coordinates are not overridden, and the bottom edge sits on the bottom
			// of the working area.
			Height = height;
			Top = Screen.PrimaryScreen.WorkingArea.Height - Height;
			Left = Screen.PrimaryScreen.WorkingArea.Width - Width;
			lblSelfDestruct.Text = "Hide in 60 seconds";

			// The tooltips are added to components, so Dispose releases them with the form.
			ToolTip toolTip1 = new ToolTip(this.components);
			toolTip1.SetToolTip(this.btnCopyLoginID, "Copy Login ID to clipboard");
			ToolTip toolTip2 = new ToolTip(this.components);
			toolTip2.SetToolTip(this.btnCopyPassword, "Copy Password to clipboard");
			ToolTip toolTip3 = new ToolTip(this.components);
			toolTip3.SetToolTip(this.btnCopyAccountNo, "Copy Account # to clipboard");

		}

		private void txtPassword_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// While the mouse moves over the box the password shows unmasked. MouseLeave masks it
			// again.
			txtPassword.PasswordChar = SavePasswordChar;
		}

		private void txtPassword_MouseLeave(object sender, System.EventArgs e)
		{
			txtPassword.PasswordChar = '*';
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// After the first tick SecondsLeft is 59 and the label reads "Hide in 59 seconds". At
			// 1 it uses the singular, and at 0 the form hides. Any value outside 0..60 also hides
			// it.
			SecondsLeft--;

			if (SecondsLeft == 1)
				lblSelfDestruct.Text = "Hide in 1 second";
			else
				lblSelfDestruct.Text = "Hide in " + SecondsLeft + " seconds";

			if (SecondsLeft <= 60 && SecondsLeft >= 0)
			{
				if (SecondsLeft == 0)
					this.Hide();
			}
			else
				this.Hide();
		}

		private void btnCopyLoginID_Click(object sender, System.EventArgs e)
		{
			// Passing false means the copied text is not kept on the clipboard after the
			// application exits.
			Clipboard.SetDataObject(txtLoginID.Text, false);
		}

		private void btnCopyPassword_Click(object sender, System.EventArgs e)
		{
			// This copies the real password text, whether or not the box is currently masked.
			Clipboard.SetDataObject(txtPassword.Text, false);
		}
	
		/// <summary>
		/// The form hides rather than closes, so the same instance can be shown again with new
		/// field values.
		/// </summary>
		public void CloseWindow()
		{
			this.Hide();
		}

		private void lblSelfDestruct_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void progressBar1_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// A close by the user is cancelled and the form only hides, so one instance is reused.
		/// VisibleChanged then resets it on the next Show. An application exit or a session end
		/// closes it.
		/// </summary>
		private void frmFloatingLoginPassword_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Each time the form becomes visible, this repeats the Load layout, restarts the countdown
		/// at 60 and resets the link texts and the password mask. Callers can set the public fields
		/// before calling Show again.
		/// </summary>
		private void frmFloatingLoginPassword_VisibleChanged(object sender, System.EventArgs e)
		{
			// Hiding the form changes nothing here. The timer is restarted because Pause may have
			// left it stopped. The link texts are reset so they match the reset state.
			if (this.Visible == true)
			{
				lnkPause.Text = "Pause";
				lnkShowNotes.Text = "Show Notes";

				SecondsLeft = 60;
				timer1.Start();
				txtPassword.PasswordChar = '*';

				int height = 22;

				if (LoginID == "")
					pnlLoginID.Visible = false;
				else
				{
					pnlLoginID.Visible = true;
					height = height + pnlLoginID.Height;
				}

				if (Password == "")
					pnlPassword.Visible = false;
				else
				{
					pnlPassword.Visible = true;
					height = height + pnlPassword.Height;
				}

				if (AccountNo == "")
					pnlAccountNo.Visible = false;
				else
				{
					pnlAccountNo.Visible = true;
					height = height + pnlAccountNo.Height;
				}

				height = height + panel1.Height;

				// The notes panel is hidden again, which keeps the "Show Notes" text set above
				// accurate.
				pnlNotes.Visible = false;

				if (Notes == "")
					lnkShowNotes.Visible = false;
				else
					lnkShowNotes.Visible = true;

				Text = LinkName;
				txtLoginID.Text = LoginID;
				txtPassword.Text = Password;
				txtAccountNo.Text = AccountNo;
				txtNotes.Text = Notes;

				Height = height;
				Top = Screen.PrimaryScreen.WorkingArea.Height - Height;
				Left = Screen.PrimaryScreen.WorkingArea.Width - Width;
				lblSelfDestruct.Text = "Hide in 60 seconds";
			}
		}

		private void frmFloatingLoginPassword_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moving the mouse over the form activates it, so it takes focus without a click.
			this.Activate();
		}

		private void btnCopyAccountNo_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(txtAccountNo.Text, false);
		}

		private void lnkPause_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The link's own text holds the pause state. "Pause" means the countdown is running.
			if (lnkPause.Text == "Pause")
			{
				lnkPause.Text = "Resume";
				timer1.Stop();
			}
			else
			{
				lnkPause.Text = "Pause";
				timer1.Start();
			}
		}

		private void lnkShowNotes_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The notes view hides all three field panels. pnlNotes is Fill-docked, so it takes
			// the space they free. The window height stays the same.
			if (this.lnkShowNotes.Text == "Show Notes")
			{
				lnkShowNotes.Text = "Hide Notes";
				this.pnlLoginID.Visible = false;
				pnlPassword.Visible = false;
				pnlAccountNo.Visible = false;
				pnlNotes.Visible = true;
			}
			else
			{
				lnkShowNotes.Text = "Show Notes";
				
				// Leaving the notes view applies the same empty-field rules as Load, but the
				// window height is not recalculated.
				if (LoginID == "")
					pnlLoginID.Visible = false;
				else
					pnlLoginID.Visible = true;

				if (Password == "")
					pnlPassword.Visible = false;
				else
					pnlPassword.Visible = true;

				if (AccountNo == "")
					pnlAccountNo.Visible = false;
				else
					pnlAccountNo.Visible = true;
			}
		}
	}
}
