/*
 * Entry point: seeds the images folder once, then hands control to Login.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace HomePage
{
	public class Init
	{
		public Init()
		{
		}

		[System.STAThread()]
		static void Main()
		{
			IO io = new IO();
			io.InitCopyImages();
			Login objLogin = new Login();
			objLogin.LoginStart();
		}

	}
}
