/*
 * Tests the Tools and Help menus: a generated password has the asked length in letters and digits
 * and is copied to the clipboard, unticked options survive a restart in memory and in the
 * registry, and Help and About show their texts.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HomePage.Tests
{
	public class ToolsTests
	{
		[Fact]
		public void GeneratedPasswordHasTheLengthAskedForAndLandsOnTheClipboard()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				string strPassword = null, strClipboard = null;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.WhenShown("frmGeneratePassword", delegate(Form dlg)
					{
						((NumericUpDown) Ui.Get(dlg, "numLength")).Value = 20;
						Ui.Click(dlg, "btnGenerate");
						strPassword = ((Control) Ui.Get(dlg, "txtPassword")).Text;
						Ui.Click(dlg, "btnCopy");
						strClipboard = Clipboard.GetText();
						dlg.Close();
					});
					Ui.Invoke(frm, "mnuGenerateNewPassword_Click", null, EventArgs.Empty);
				});
				Assert.Matches("^[A-Za-z0-9]{20}$", strPassword);
				Assert.Equal(strPassword, strClipboard);
			});
		}

		[Fact]
		public void OptionsUntickedAndSavedStayUntickedAfterARestart()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				bool blnAutoLogoutChecked = true;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.WhenShown("frmOptions", delegate(Form dlg)
					{
						((CheckBox) Ui.Get(dlg, "chkAutoLogout")).Checked = false;
						((CheckBox) Ui.Get(dlg, "chkShowLoginAndPassword")).Checked = false;
						Ui.Click(dlg, "btnOK");
					});
					Ui.Invoke(frm, "mnuOptions_Click", null, EventArgs.Empty);
				});
				// Set back to "Y" between starts, so the "N" values asserted afterwards can only
				// come from the settings the second start reads.
				Ui.objGlobals.AutoLogoutYN = "Y";
				Ui.objGlobals.ShowLoginAndPasswordYN = "Y";
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.WhenShown("frmOptions", delegate(Form dlg)
					{
						blnAutoLogoutChecked = ((CheckBox) Ui.Get(dlg, "chkAutoLogout")).Checked;
						Ui.Click(dlg, "btnCancel");
					});
					Ui.Invoke(frm, "mnuOptions_Click", null, EventArgs.Empty);
				});
				Assert.False(blnAutoLogoutChecked);
				Assert.Equal("N", Ui.objGlobals.AutoLogoutYN);
				Assert.Equal("N", Ui.objGlobals.ShowLoginAndPasswordYN);
				// Read straight from the registry, so the saved value is checked apart from the
				// in-memory one.
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Dormelix\OpenSesame");
				Assert.Equal("N", regkey.GetValue("ShowLoginAndPasswordYN"));
				regkey.Close();
			});
		}

		[Fact]
		public void HelpAndAboutOpenFromTheirMenus()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				string strHelp = null, strLicensed = null, strVersion = null;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.WhenShown("frmHelp", delegate(Form dlg)
					{
						strHelp = ((Control) Ui.Get(dlg, "txtHelp")).Text;
						Ui.Click(dlg, "btnClose");
					});
					Ui.Invoke(frm, "mnuHelp_Click", null, EventArgs.Empty);
					Ui.WhenShown("frmAbout", delegate(Form dlg)
					{
						strLicensed = ((Control) Ui.Get(dlg, "lblLicensed")).Text;
						strVersion = ((Control) Ui.Get(dlg, "lblVersion")).Text;
						Ui.Click(dlg, "btnOK");
					});
					// About is reached through the tray menu's handler, not the main menu.
					Ui.Invoke(frm, "mnuTrayAbout_Click", null, EventArgs.Empty);
				});
				Assert.Contains("Ctrl+Enter", strHelp);
				Assert.Equal("Unlicensed", strLicensed);
				Assert.Equal("Version 1.0.0", strVersion);
			});
		}
	}
}
