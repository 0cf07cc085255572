/*
 * Tests opening a website with Enter: the browser is started, the floating window shows the login
 * and copies the password, its countdown pauses and restarts, it takes the next website, the
 * user's close only hides it and program exit disposes it, and it stays hidden when turned off.
 * Also tests that both exports list every website.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HomePage.Tests
{
	public class OpenWebsiteTests
	{
		[Fact]
		public void OpeningAWebsiteStartsTheBrowserAndShowsItsLoginAndPassword()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				frmFloatingLoginPassword objFloating = null;
				string strLoginID = null, strClipboard = null;
				bool blnVisible = false;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.Select(frm, "eBay");
					Ui.Key(frm, Keys.Enter);
					// The floating window is a single instance kept in Globals and reused for each
					// website.
					objFloating = Ui.objGlobals.objFrmFloatingLoginPassword;
					blnVisible = objFloating.Visible;
					strLoginID = ((Control) Ui.Get(objFloating, "txtLoginID")).Text;
					Ui.Click(objFloating, "btnCopyPassword");
					strClipboard = Clipboard.GetText();
				});
				Assert.True(blnVisible);
				Assert.Equal("mylogin", strLoginID);
				Assert.Equal("mypassword", strClipboard);
				// Logged polls the log file for up to five seconds, since the browser launch is
				// only seen there.
				Assert.True(Ui.Logged("browser: http://www.ebay.com"));
			});
		}

		[Fact]
		public void TheLoginWindowRestartsItsCountdownTakesTheNextWebsiteAndClosesAtExit()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				// Taken before Start because Reset has just made a fresh instance; held so it can
				// be checked after the home page has gone.
				frmFloatingLoginPassword objFloating = Ui.objGlobals.objFrmFloatingLoginPassword;
				bool blnTimerAfterPause = true, blnTimerShownAgain = false, blnOnlyHidden = false;
				string strTitle = null;
				Ui.Start(delegate(frmHomePage frm)
				{
					Ui.Select(frm, "eBay");
					Ui.Key(frm, Keys.Enter);
					// Pause must stop timer1, and opening a website again after the self-destruct
					// label is clicked must start it again.
					Ui.Invoke(objFloating, "lnkPause_LinkClicked", null, null);
					blnTimerAfterPause = ((Timer) Ui.Get(objFloating, "timer1")).Enabled;
					Ui.Invoke(objFloating, "lblSelfDestruct_Click", null, EventArgs.Empty);
					Ui.Key(frm, Keys.Enter);
					blnTimerShownAgain = ((Timer) Ui.Get(objFloating, "timer1")).Enabled;

					// A second website while the window still shows the first.
					Ui.Select(frm, "Email");
					Ui.Key(frm, Keys.Enter);
					// Opening a second website while the window is open retitles it to that
					// website's name.
					strTitle = objFloating.Text;
					// The user's own close only hides it.
					objFloating.Close();
					blnOnlyHidden = !objFloating.Visible && !objFloating.IsDisposed;
					// Exit, unlike the user's close, must dispose the window.
					Ui.Invoke(frm, "mnuExit_Click", null, EventArgs.Empty);
				});
				Assert.False(blnTimerAfterPause);
				Assert.True(blnTimerShownAgain);
				Assert.Equal("Email", strTitle);
				Assert.True(blnOnlyHidden);
				Assert.True(objFloating.IsDisposed);
			});
		}

		[Fact]
		public void WebsiteWithoutAUrlGivesMissingUrlAndTheLoginWindowStaysHiddenWhenTurnedOff()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> messages = new List<string>();
				bool blnVisible = true;
				Ui.Start(delegate(frmHomePage frm)
				{
					((clsLink) Ui.objGlobals.arrLinks[0]).url = "";
					Ui.Select(frm, "Dormelix");
					Ui.Answer(DialogResult.OK, messages);
					Ui.Key(frm, Keys.Enter);

					// With the option off, the browser still opens for the next website, but the
					// floating window must stay hidden.
					Ui.objGlobals.ShowLoginAndPasswordYN = "N";
					Ui.Select(frm, "Email");
					Ui.Key(frm, Keys.Enter);
					blnVisible = Ui.objGlobals.objFrmFloatingLoginPassword.Visible;
				});
				Assert.Equal(new string[] { "No URL is specified to open.  Right-click website and select Properties." }, messages);
				Assert.False(blnVisible);
				Assert.True(Ui.Logged("browser: http://mail.yahoo.com"));
			});
		}

		[Fact]
		public void ExportsWriteEveryWebsite()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> messages = new List<string>();
				Ui.Start(delegate(frmHomePage frm)
				{
					// Three boxes are expected: one confirmation per export, then the failure to
					// show the HTML file.
					Ui.Answer(DialogResult.OK, messages, 3);
					Ui.Invoke(frm, "mnuExportToText_Click", null, EventArgs.Empty);
					Ui.Invoke(frm, "mnuExportToHTML_Click", null, EventArgs.Empty);
				});
				string strText = File.ReadAllText(Ui.objIO.DataFilePath() + "Website.txt");
				string strHtml = File.ReadAllText(Ui.objIO.DataFilePath() + "Website.htm");
				foreach (clsLink objLink in Ui.objGlobals.arrLinks)
				{
					// Each link must appear in the text file as quoted name and URL separated by a
					// comma, and in the HTML file as an anchor to its URL.
					Assert.Contains("\"" + objLink.name + "\",\"" + objLink.url + "\"", strText);
					Assert.Contains("<A href=\"" + objLink.url + "\">", strHtml);
				}
				Assert.Equal(new string[] { "Click OK to create Website.txt", "Click OK to create Website.htm", "Unable to show Website.htm" }, messages);
				Assert.True(Ui.Logged("notepad: " + Ui.objIO.DataFilePath() + "Website.txt"));
			});
		}
	}
}
