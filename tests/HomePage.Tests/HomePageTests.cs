/*
 * Tests how the home page ends or redraws: idle logout closes it only when the option is on and
 * enough idle time has passed, Esc closes it, and F5 rebuilds the icons from the link list.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace HomePage.Tests
{
	public class HomePageTests
	{
		[Fact]
		public void IdleLogoutEndsTheProgramOnlyWhenTurnedOn()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				bool blnVisibleWhenOff = false, blnVisibleWhenOn = true;
				Ui.Start(delegate(frmHomePage frm)
				{
					// With logout off, 201 idle seconds must leave the page open.
					Ui.objGlobals.AutoLogoutYN = "N";
					Ui.objGlobals.LastActionTick = DateTime.Now.AddSeconds(-201).Ticks;
					for (int i = 0; i < 4; i++)
						Ui.Invoke(frm, "timerAutoLogout_Tick", null, EventArgs.Empty);
					blnVisibleWhenOff = frm.Visible;

					Ui.objGlobals.AutoLogoutYN = "Y";
					// With logout on, 199 idle seconds must still leave it open, and 201 then
					// closes it; the pair pins the cut-off between them.
					Ui.objGlobals.LastActionTick = DateTime.Now.AddSeconds(-199).Ticks;
					for (int i = 0; i < 4; i++)
						Ui.Invoke(frm, "timerAutoLogout_Tick", null, EventArgs.Empty);
					Assert.True(frm.Visible);

					Ui.objGlobals.LastActionTick = DateTime.Now.AddSeconds(-201).Ticks;
					for (int i = 0; i < 4; i++)
						Ui.Invoke(frm, "timerAutoLogout_Tick", null, EventArgs.Empty);
					blnVisibleWhenOn = frm.Visible && !frm.IsDisposed;
				});
				Assert.True(blnVisibleWhenOff);
				Assert.False(blnVisibleWhenOn);
			});
		}

		[Fact]
		public void EscEndsTheProgramAndF5RedrawsTheIcons()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				bool blnVisible = true;
				Ui.Start(delegate(frmHomePage frm)
				{
					// A link added straight to arrLinks is not shown until F5 rebuilds the list,
					// so seeing "Bank" proves the redraw.
					clsLink objLink = new clsLink();
					objLink.name = "Bank";
					Ui.objGlobals.arrLinks.Add(objLink);
					Ui.Invoke(frm, "frmHomePage_KeyDown", frm, new KeyEventArgs(Keys.F5));
					Assert.Contains("Bank", Ui.Icons(frm));

					Ui.Invoke(frm, "frmHomePage_KeyDown", frm, new KeyEventArgs(Keys.Escape));
					blnVisible = frm.Visible && !frm.IsDisposed;
				});
				Assert.False(blnVisible);
			});
		}
	}
}
