/*
 * A dialog for one website record. On load it copies objLink's fields into its text boxes and
 * titles itself by mode. On OK it either deletes the record by key, or checks the name and writes
 * the boxes back into the same objLink before adding or updating it, then saves and closes.
 * objLink must be set before the form loads, since Load reads it unguarded. The image button
 * passes the current file name to the image picker through Globals.SelectedImageFileName and reads
 * it back once the picker closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HomePage
{
	/// <summary>
	/// Adds, edits or deletes one website, as mode ("add", "edit" or "delete") says.
	/// </summary>
	public class frmSetupItem : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared singleton that holds the link list and does the add, update, delete and save that
		/// this dialog asks for.
		/// </summary>
		private Globals objGlobals = Globals.Instance;
		/// <summary>
		/// Only "add" and "edit" are tested by name; any other value, not just "delete", gets the
		/// delete title, and OK then deletes.
		/// </summary>
		public string mode = "add";
		/// <summary>
		/// In add and edit modes OK writes the boxes into this same object, so the caller's
		/// instance changes before Add or Update runs.
		/// </summary>
		public clsLink objLink;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblURL;
		private System.Windows.Forms.TextBox txtURL;
		private System.Windows.Forms.Label lblLoginID;
		private System.Windows.Forms.TextBox txtLoginID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblAccountNo;
		private System.Windows.Forms.TextBox txtAccountNo;
		private System.Windows.Forms.Label lblImageFileName;
		private System.Windows.Forms.TextBox txtImageFileName;
		private System.Windows.Forms.Button btnSelectImage;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmSetupItem()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblURL = new System.Windows.Forms.Label();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.lblLoginID = new System.Windows.Forms.Label();
			this.txtLoginID = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblAccountNo = new System.Windows.Forms.Label();
			this.txtAccountNo = new System.Windows.Forms.TextBox();
			this.lblImageFileName = new System.Windows.Forms.Label();
			this.txtImageFileName = new System.Windows.Forms.TextBox();
			this.btnSelectImage = new System.Windows.Forms.Button();
			this.lblNotes = new System.Windows.Forms.Label();
			this.txtNotes = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 12);
			this.lblName.Size = new System.Drawing.Size(80, 23);
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(88, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(240, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblURL
			// 
			this.lblURL.Location = new System.Drawing.Point(8, 40);
			this.lblURL.Size = new System.Drawing.Size(80, 23);
			this.lblURL.Text = "URL:";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(88, 36);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(240, 20);
			this.txtURL.TabIndex = 1;
			// 
			// lblLoginID
			// 
			this.lblLoginID.Location = new System.Drawing.Point(8, 68);
			this.lblLoginID.Size = new System.Drawing.Size(80, 23);
			this.lblLoginID.Text = "Login ID:";
			// 
			// txtLoginID
			// 
			this.txtLoginID.Location = new System.Drawing.Point(88, 64);
			this.txtLoginID.Name = "txtLoginID";
			this.txtLoginID.Size = new System.Drawing.Size(240, 20);
			this.txtLoginID.TabIndex = 2;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 96);
			this.lblPassword.Size = new System.Drawing.Size(80, 23);
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(88, 92);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(240, 20);
			this.txtPassword.TabIndex = 3;
			// 
			// lblAccountNo
			// 
			this.lblAccountNo.Location = new System.Drawing.Point(8, 124);
			this.lblAccountNo.Size = new System.Drawing.Size(80, 23);
			this.lblAccountNo.Text = "Account #:";
			// 
			// txtAccountNo
			// 
			this.txtAccountNo.Location = new System.Drawing.Point(88, 120);
			this.txtAccountNo.Name = "txtAccountNo";
			this.txtAccountNo.Size = new System.Drawing.Size(240, 20);
			this.txtAccountNo.TabIndex = 4;
			// 
			// lblImageFileName
			// 
			this.lblImageFileName.Location = new System.Drawing.Point(8, 152);
			this.lblImageFileName.Size = new System.Drawing.Size(80, 23);
			this.lblImageFileName.Text = "Image:";
			// 
			// txtImageFileName
			// 
			this.txtImageFileName.Location = new System.Drawing.Point(88, 148);
			this.txtImageFileName.Name = "txtImageFileName";
			this.txtImageFileName.Size = new System.Drawing.Size(208, 20);
			this.txtImageFileName.TabIndex = 5;
			// 
			// btnSelectImage
			// 
			this.btnSelectImage.Location = new System.Drawing.Point(300, 147);
			this.btnSelectImage.Name = "btnSelectImage";
			this.btnSelectImage.Size = new System.Drawing.Size(28, 22);
			this.btnSelectImage.TabIndex = 6;
			this.btnSelectImage.Text = "...";
			this.btnSelectImage.Click += new System.EventHandler(this.btnSelectImage_Click);
			// 
			// lblNotes
			// 
			this.lblNotes.Location = new System.Drawing.Point(8, 180);
			this.lblNotes.Size = new System.Drawing.Size(80, 23);
			this.lblNotes.Text = "Notes:";
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point(88, 176);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(240, 64);
			this.txtNotes.TabIndex = 7;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(168, 252);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 252);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSetupItem
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(338, 286);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblURL);
			this.Controls.Add(this.txtURL);
			this.Controls.Add(this.lblLoginID);
			this.Controls.Add(this.txtLoginID);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblAccountNo);
			this.Controls.Add(this.txtAccountNo);
			this.Controls.Add(this.lblImageFileName);
			this.Controls.Add(this.txtImageFileName);
			this.Controls.Add(this.btnSelectImage);
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.txtNotes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupItem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmSetupItem_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Filling the boxes comes first for every mode, so even delete mode shows the record it
		/// will remove.
		/// </summary>
		private void frmSetupItem_Load(object sender, System.EventArgs e)
		{
			txtName.Text = objLink.name;
			txtURL.Text = objLink.url;
			txtLoginID.Text = objLink.loginid;
			txtPassword.Text = objLink.password;
			txtAccountNo.Text = objLink.accountno;
			txtImageFileName.Text = objLink.imagefilename;
			txtNotes.Text = objLink.notes;

			if (mode == "add")
				this.Text = "Add Website";
			else if (mode == "edit")
				this.Text = "Website Properties";
			else
			{
				this.Text = "Delete Website";
				btnOK.Text = "Delete";
				// Only TextBoxes placed directly on the form are made read-only, which covers all
				// seven here; the image button is disabled so the file name cannot change either.
				foreach (Control objControl in this.Controls)
					if (objControl is TextBox)
						((TextBox) objControl).ReadOnly = true;
				btnSelectImage.Enabled = false;
			}
		}

		private void btnSelectImage_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			// The picker gets the starting name through Globals; if it leaves the value as is, the
			// box keeps its old text.
			objGlobals.SelectedImageFileName = txtImageFileName.Text;
			frmSelectImage objSelectImage = new frmSelectImage();
			objSelectImage.mode = "select";
			objSelectImage.ShowDialog();
			txtImageFileName.Text = objGlobals.SelectedImageFileName;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Records user activity, which the idle logout measures from.
			objGlobals.UpdateLastAction();
			if (mode == "delete")
				objGlobals.Delete(objLink.key);
			else
			{
				// A name of only spaces counts as empty; the early return leaves the dialog open
				// with nothing saved. A name that passes is stored untrimmed.
				if (txtName.Text.Trim() == "")
				{
					MessageBox.Show("Please enter a name for this website.", "Missing Name");
					return;
				}
				objLink.name = txtName.Text;
				objLink.url = txtURL.Text;
				objLink.loginid = txtLoginID.Text;
				objLink.password = txtPassword.Text;
				objLink.accountno = txtAccountNo.Text;
				objLink.imagefilename = txtImageFileName.Text;
				objLink.notes = txtNotes.Text;
				if (mode == "add")
					objGlobals.Add(objLink);
				else
					objGlobals.Update(objLink);
			}
			// Save runs after delete, add and edit alike; Cancel never reaches it.
			objGlobals.Save();
			this.Close();
		}
	}
}
