/*
 * Tests the image library end to end: a picture added through Manage Icons appears in the picker,
 * chosen for a website through its Properties dialog, shows as that website's icon, and is then
 * deleted from both the list and the images folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HomePage.Tests
{
	public class ImageTests
	{
		[Fact]
		public void ImageAddedThroughManageImagesBecomesAWebsitesIconAndCanBeDeleted()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				// A solid red 32 by 32 bitmap, so the icon's centre pixel at (16, 16) is red only
				// if the website now uses this file.
				string strSource = Path.Combine(Path.GetTempPath(), "red.png");
				Bitmap bmp = new Bitmap(32, 32);
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(Color.Red);
				bmp.Save(strSource, ImageFormat.Png);

				Color iconColor = Color.Empty;
				bool blnListed = false, blnListedAfterDelete = true;
				Ui.Start(delegate(frmHomePage frm)
				{
					// Handlers are registered before each menu call, because the dialogs are modal
					// and the call returns only once they close.
					Ui.WhenShown("frmSelectImage", delegate(Form dlg)
					{
						Ui.Invoke(dlg, "AddImage", strSource);
						blnListed = Ui.Icons(dlg, "lvImages").Contains("red.png");
						dlg.Close();
					});
					Ui.Invoke(frm, "mnuManageIcons_Click", null, EventArgs.Empty);

					Ui.Select(frm, "eBay");
					// The nested handler lets the picker, opened from inside the Properties
					// dialog, be answered before that dialog's OK is clicked.
					Ui.WhenShown("frmSetupItem", delegate(Form dlg)
					{
						Ui.WhenShown("frmSelectImage", delegate(Form dlgImage)
						{
							Ui.Select(dlgImage, "red.png", "lvImages");
							Ui.Click(dlgImage, "btnOK");
						});
						Ui.Click(dlg, "btnSelectImage");
						Ui.Click(dlg, "btnOK");
					});
					Ui.Invoke(frm, "mnuContextWebPageEdit_Click", null, EventArgs.Empty);
					ListView lvLinks = (ListView) Ui.Get(frm, "lvLinks");
					foreach (ListViewItem item in lvLinks.Items)
						if (item.Text == "eBay")
							iconColor = ((Bitmap) lvLinks.LargeImageList.Images[item.ImageIndex]).GetPixel(16, 16);

					Ui.WhenShown("frmSelectImage", delegate(Form dlg)
					{
						Ui.Select(dlg, "red.png", "lvImages");
						Ui.Click(dlg, "btnDelete");
						blnListedAfterDelete = Ui.Icons(dlg, "lvImages").Contains("red.png");
						dlg.Close();
					});
					Ui.Invoke(frm, "mnuManageIcons_Click", null, EventArgs.Empty);
				});
				Assert.True(blnListed);
				// Adding the file is expected to leave its name in NewImageFileName.
				Assert.Equal("red.png", Ui.objGlobals.NewImageFileName);
				Assert.Equal(Color.Red.ToArgb(), iconColor.ToArgb());
				Assert.False(blnListedAfterDelete);
				Assert.False(File.Exists(Ui.objIO.ImageFilePath() + "red.png"));
			});
		}
	}
}
