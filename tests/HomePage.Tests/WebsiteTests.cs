/*
 * UI tests that drive the home page form through the Ui helpers. Each test resets state and starts
 * the form with a callback. Dialog handlers are registered before the key that opens the dialog is
 * pressed. Values captured inside the callbacks are asserted afterwards against icon captions,
 * recorded message box texts and stored settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HomePage.Tests
{
	public class WebsiteTests
	{
		/// <summary>
		/// Handles the next frmSetupItem dialog. A null name leaves the field as it is and just
		/// confirms with OK, so it must be called before the key that opens the dialog.
		/// </summary>
		private static void Setup(string strName)
		{
			Ui.WhenShown("frmSetupItem", delegate(Form dlg)
			{
				if (strName != null)
					Ui.Type(dlg, "txtName", strName);
				Ui.Click(dlg, "btnOK");
			});
		}

		[Fact]
		public void InsertAddsCtrlEnterEditsAndDeleteRemovesAWebsite()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> icons = null;
				Ui.Start(delegate(frmHomePage frm)
				{
					Setup("Bank");
					Ui.Key(frm, Keys.Insert);
					icons = Ui.Icons(frm);
				});
				Assert.Equal(new string[] { "Add Website", "Bank", "Dormelix", "eBay", "Email", "Weather" }, icons);

				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.Select(frm, "Bank");
					Setup("Savings");
					Ui.Key(frm, Keys.Control | Keys.Enter);
				});
				// Icons are read in a separate Start call, so the assertion checks what a newly
				// started form shows.
				Ui.Start(delegate(frmHomePage frm) { icons = Ui.Icons(frm); });
				Assert.Equal(new string[] { "Add Website", "Dormelix", "eBay", "Email", "Savings", "Weather" }, icons);

				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.Select(frm, "Savings");
					// Delete also goes through frmSetupItem here, and OK confirms it.
					Setup(null);
					Ui.Key(frm, Keys.Delete);
				});
				Ui.Start(delegate(frmHomePage frm) { icons = Ui.Icons(frm); });
				Assert.Equal(new string[] { "Add Website", "Dormelix", "eBay", "Email", "Weather" }, icons);
			});
		}

		[Fact]
		public void BlankNameIsRefusedAndCancelChangesNothing()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> messages = new List<string>();
				List<string> icons = null;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.Select(frm, "eBay");
					Ui.WhenShown("frmSetupItem", delegate(Form dlg)
					{
						Ui.Answer(DialogResult.OK, messages);
						Ui.Type(dlg, "txtName", " ");
						Ui.Click(dlg, "btnOK");
						// After the blank-name message, the dialog is still open, so Cancel can be
						// tested next.
						Assert.True(dlg.Visible);
						Ui.Click(dlg, "btnCancel");
					});
					Ui.Key(frm, Keys.Control | Keys.Enter);
					icons = Ui.Icons(frm);
				});
				Assert.Equal(new string[] { "Please enter a name for this website." }, messages);
				Assert.Contains("eBay", icons);
			});
		}

		[Fact]
		public void UnlicensedEleventhWebsiteIsRefusedAndAWrongLicenseNumberIsNotStored()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> messages = new List<string>();
				Ui.Start(delegate(frmHomePage frm)
				{
					// The four starting links plus six inserts make ten links, so the Insert below
					// is the eleventh.
					for (int i = 0; i < 6; i++)
					{
						Setup("Site " + i);
						Ui.Key(frm, Keys.Insert);
					}
					// Yes answers the limit message, which leads to frmOrderLicense.
					Ui.Answer(DialogResult.Yes, messages);
					Ui.WhenShown("frmOrderLicense", delegate(Form dlg)
					{
						Ui.Answer(DialogResult.OK, messages);
						Ui.Type(dlg, "txtLicenseNumber", "12345678");
						Ui.Click(dlg, "btnRegister");
						dlg.Close();
					});
					Ui.Key(frm, Keys.Insert);
				});
				Assert.Equal(11, Ui.objGlobals.arrLinks.Count + 1);
				Assert.Equal(2, messages.Count);
				Assert.StartsWith("You can only add 10 links", messages[0]);
				Assert.Equal("The license number is not valid.", messages[1]);
				Assert.False(Ui.objGlobals.Licensed);
				// Checks that the rejected license number was not written to the registry.
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Dormelix\OpenSesame");
				Assert.Null(regkey.GetValue("LicenseNumber"));
				regkey.Close();
			});
		}
	}
}
