/*
 * Image picker and manager for the images folder that IO reports. The caller must set mode before
 * showing the dialog, because Load reads it once to set the caption and hide either Add/Delete or
 * OK. LoadImages rebuilds the list from disk after every change and selects a file by name. The
 * chosen name leaves through Globals.SelectedImageFileName, which also decides the first
 * selection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HomePage
{
	/// <summary>
	/// Lists the images in the images folder. mode "manage" adds and deletes them;
	/// mode "select" picks one into Globals.SelectedImageFileName.
	/// </summary>
	public class frmSelectImage : System.Windows.Forms.Form
	{
		private Globals objGlobals = Globals.Instance;
		private IO objIO = new IO();
		public string mode = "manage";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvImages;
		private System.Windows.Forms.ImageList imageListImages;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.OpenFileDialog dlgOpenImage;

		public frmSelectImage()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvImages = new System.Windows.Forms.ListView();
			this.imageListImages = new System.Windows.Forms.ImageList(this.components);
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgOpenImage = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// lvImages
			// 
			this.lvImages.HideSelection = false;
			this.lvImages.LargeImageList = this.imageListImages;
			this.lvImages.Location = new System.Drawing.Point(8, 8);
			this.lvImages.MultiSelect = false;
			this.lvImages.Name = "lvImages";
			this.lvImages.Size = new System.Drawing.Size(400, 240);
			this.lvImages.TabIndex = 0;
			this.lvImages.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// imageListImages
			// 
			this.imageListImages.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(8, 256);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(93, 256);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(248, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(333, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// dlgOpenImage
			// 
			this.dlgOpenImage.Filter = "Images (*.gif;*.jpg;*.bmp;*.png)|*.gif;*.jpg;*.bmp;*.png";
			this.dlgOpenImage.Title = "Add Image";
			// 
			// frmSelectImage
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(416, 290);
			this.Controls.Add(this.lvImages);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectImage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmSelectImage_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmSelectImage_Load(object sender, System.EventArgs e)
		{
			if (mode == "select")
			{
				this.Text = "Select Image";
				btnAdd.Visible = false;
				btnDelete.Visible = false;
			}
			else
			{
				this.Text = "Manage Images";
				btnOK.Visible = false;
				btnCancel.Text = "Close";
			}
			LoadImages(objGlobals.SelectedImageFileName);
		}

		/// <summary>
		/// Files with one of the four extensions are decoded into the image list, and files that
		/// fail to load are skipped. Each item's image index is the image count just after adding,
		/// which keeps the items and images in step.
		/// </summary>
		private void LoadImages(string strSelectFileName)
		{
			lvImages.BeginUpdate();
			lvImages.Items.Clear();
			imageListImages.Images.Clear();
			if (objIO.VerifyImagePath())
			{
				foreach (string strFile in Directory.GetFiles(objIO.ImageFilePath()))
				{
					switch (objIO.FileExtension(strFile).ToLower())
					{
						case "gif":
						case "jpg":
						case "bmp":
						case "png":
							try
							{
								// Loading from a copy of the bytes keeps the Bitmap from holding
								// the file open, so the file can later be deleted or overwritten.
								imageListImages.Images.Add(new Bitmap(new MemoryStream(File.ReadAllBytes(strFile))));
							}
							catch (Exception)
							{
								continue;
							}
							ListViewItem item = new ListViewItem(Path.GetFileName(strFile), imageListImages.Images.Count - 1);
							lvImages.Items.Add(item);
							item.Selected = (item.Text == strSelectFileName);
							break;
					}
				}
			}
			lvImages.EndUpdate();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			if (dlgOpenImage.ShowDialog() == DialogResult.OK)
				AddImage(dlgOpenImage.FileName);
		}

		private void AddImage(string strFileName)
		{
			if (!objIO.VerifyImagePath())
				return;
			objGlobals.NewImageFileName = Path.GetFileName(strFileName);
			// An existing image with the same name is overwritten, and the new file ends up
			// selected.
			File.Copy(strFileName, objIO.ImageFilePath() + objGlobals.NewImageFileName, true);
			LoadImages(objGlobals.NewImageFileName);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			if (lvImages.SelectedItems.Count == 0)
				return;
			File.Delete(objIO.ImageFilePath() + lvImages.SelectedItems[0].Text);
			LoadImages("");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			objGlobals.UpdateLastAction();
			// This is also reached by double-clicking the list, so in manage mode it does nothing.
			if (mode != "select" || lvImages.SelectedItems.Count == 0)
				return;
			objGlobals.SelectedImageFileName = lvImages.SelectedItems[0].Text;
			this.Close();
		}
	}
}
