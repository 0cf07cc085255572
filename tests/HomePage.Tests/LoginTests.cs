/*
 * Tests the startup password: setting one through Change Password makes the next start ask for it,
 * a wrong entry is refused and cleared, Cancel ends the program, a blank new password turns the
 * prompt off, and a mismatch or wrong current password changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace HomePage.Tests
{
	public class LoginTests
	{
		/// <summary>
		/// Starts the program, opens Change Password, types the three values and clicks OK; if a
		/// refusal keeps the dialog open, it is closed. Pass messages only when a message box is
		/// expected, so its text is collected.
		/// </summary>
		private static void ChangePassword(string strOld, string strNew, string strConfirm, List<string> messages)
		{
			Ui.Start(delegate(frmHomePage frm)
			{
				Ui.WhenShown("frmChangePassword", delegate(Form dlg)
				{
					if (messages != null)
						Ui.Answer(DialogResult.OK, messages);
					Ui.Type(dlg, "txtOldPassword", strOld);
					Ui.Type(dlg, "txtNewPassword", strNew);
					Ui.Type(dlg, "txtConfirmPassword", strConfirm);
					Ui.Click(dlg, "btnOK");
					if (dlg.Visible)
						dlg.Close();
				});
				Ui.Invoke(frm, "mnuChangePassword_Click", null, EventArgs.Empty);
			});
		}

		[Fact]
		public void PasswordSetThroughChangePasswordIsAskedForAtTheNextStart()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				// The current password is blank after Reset, so "" is the right old password here.
				ChangePassword("", "secret", "secret", null);

				List<string> messages = null;
				string strAfterWrongPassword = null;
				bool blnHomePageShown = false;
				// Must be registered before Start, since the login dialog appears before the home
				// page does.
				Ui.WhenShown("frmLogin", delegate(Form dlg)
				{
					messages = Ui.Answer(DialogResult.OK);
					Ui.Type(dlg, "txtPassword", "wrong");
					Ui.Click(dlg, "btnOK");
					strAfterWrongPassword = ((Control) Ui.Get(dlg, "txtPassword")).Text;
					Assert.True(dlg.Visible);
					Ui.Type(dlg, "txtPassword", "secret");
					Ui.Click(dlg, "btnOK");
				});
				Ui.Start(delegate(frmHomePage frm) { blnHomePageShown = true; });
				Assert.Equal(new string[] { "The password is incorrect." }, messages);
				Assert.Equal("", strAfterWrongPassword);
				Assert.True(blnHomePageShown);

				// A blank new password turns the login off again.
				Ui.WhenShown("frmLogin", delegate(Form dlg)
				{
					Ui.Type(dlg, "txtPassword", "secret");
					Ui.Click(dlg, "btnOK");
				});
				ChangePassword("secret", "", "", null);
				// Cleared so the next start goes through the login check again; reaching the home
				// page with no login handler then shows that no password was asked.
				Ui.objGlobals.LoginHandled = false;
				blnHomePageShown = false;
				Ui.Start(delegate(frmHomePage frm) { blnHomePageShown = true; });
				Assert.True(blnHomePageShown);
			});
		}

		[Fact]
		public void CancelAtTheLoginEndsTheProgram()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				ChangePassword("", "secret", "secret", null);
				bool blnHomePageShown = false;
				Ui.WhenShown("frmLogin", delegate(Form dlg) { Ui.Click(dlg, "btnCancel"); });
				Ui.WhenShown("frmHomePage", delegate(Form frm) { blnHomePageShown = true; frm.Close(); });
				new Login().LoginStart();
				Assert.False(blnHomePageShown);
			});
		}

		[Fact]
		public void ChangePasswordRefusesAWrongCurrentPasswordOrAMismatch()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> messages = new List<string>();
				// The first call has the right current password but a mismatch, the second a wrong
				// current password; the box texts arrive in that order and the password stays
				// blank.
				ChangePassword("", "one", "two", messages);
				ChangePassword("x", "one", "one", messages);
				Assert.Equal(new string[] { "The new password and its confirmation do not match.", "The current password is incorrect." }, messages);
				Assert.Equal("", Ui.objGlobals.MainPassword);
			});
		}
	}
}
