/*
 * Loads the data file, reads the main password from the Security element and shows frmLogin only
 * when that password is not blank. The home page opens only if there is no password or frmLogin
 * set Globals.LoginHandled.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Xml;

namespace HomePage
{
	public class Login
	{
		private Globals objGlobals = Globals.Instance;
		private IO objIO = new IO();
		private XmlNode objNode;

		public Login()
		{
		}

		public void LoginStart()
		{
			objGlobals.objXML = new XmlDocument();
			// Any read, decrypt or parse failure shows its message and returns without opening any
			// form.
			try
			{
				objIO.ReadDataFile();
			}
			catch (Exception err)
			{
				MessageBox.Show("Error during Login Initialization: " + err.Message);
				return;
			}
			objGlobals.MainPassword = "";
			objNode = objGlobals.objXML.SelectSingleNode("//Security");
			objGlobals.MainPassword = objNode.Attributes.GetNamedItem("password").Value;
						
			bool showform = true;

			if (objGlobals.MainPassword.Trim() != "")
			{
				frmLogin formlogin = new frmLogin();
				formlogin.ShowDialog();
				if (!objGlobals.LoginHandled)
				{
					Application.Exit();
					showform = false;
				}
			}
			if (showform)
			{
				
				frmHomePage frm = new frmHomePage();
				frm.ShowDialog();
			}

		}
	}
}
