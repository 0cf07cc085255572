/*
 * Holds the program's one shared state: the in-memory list of link records, the XML document they
 * are saved from and loaded into, the main password and UI flags. Add, Update and Delete edit the
 * list by Guid key, re-sort it where they change it, and set RedrawListView so the list view knows
 * to refresh. LoadXmlData rebuilds the list from XML text, while Save rebuilds objXML from the
 * list and then calls IO.WriteDataFile, which encrypts objXML's text. It also opens URLs in the
 * program registered for HTTP.
 */
using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Xml;
using System.Collections;
using System.Diagnostics;

namespace HomePage
{
	public sealed class Globals
	{
		/// <summary>
		/// Built once when the class is first used; with the private constructor, Instance is the
		/// only way in, so every class reading Globals.Instance shares these same fields.
		/// </summary>
		private static readonly Globals instance = new Globals();
		public XmlDocument objXML;

		/// <summary>
		/// Holds clsLink objects and stays null until LoadXmlData runs, so Add, Update, Delete and
		/// Save all need a prior load; ArrayList.Sort orders them by clsLink's own comparison.
		/// </summary>
		public ArrayList arrLinks;
		public Guid LastKeyAdded;
		public string AutoLogoutYN = "Y";
		public string ShowLoginAndPasswordYN = "Y";
		public string SelectedImageFileName = "";
		public string NewImageFileName = "";
		public bool Licensed = false;
		public string MainPassword = "";
		public bool RedrawListView = false;
		/// <summary>
		/// Ticks of the last user action; UpdateLastAction resets it together with ActionTickStage.
		/// </summary>
		public long LastActionTick = DateTime.Now.Ticks;
		public int ActionTickStage = 1;
		public frmFloatingLoginPassword objFrmFloatingLoginPassword = new frmFloatingLoginPassword();
		public bool LoginHandled = false;

		private Globals()
		{

		}

		public static Globals Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Removes the first link whose key matches and returns at once, so the loop never
		/// continues over the changed list; with no match, both the list and the flag stay
		/// unchanged.
		/// </summary>
		public void Delete(Guid key)
		{
			foreach (clsLink objLink in arrLinks)
			{
				if (objLink.key.Equals(key))
				{
					arrLinks.Remove(objLink);
					RedrawListView = true;
					return;
				}
			}
		}

		/// <summary>
		/// Copies each field onto the stored link with the same key instead of replacing it, so
		/// other references to that object see the new values; the list is re-sorted since the name
		/// may have changed. No match does nothing.
		/// </summary>
		public void Update(clsLink objLink)
		{
			foreach (clsLink clsInList in arrLinks)
			{
				if (clsInList.key.Equals(objLink.key))
				{
					clsInList.key = objLink.key;
					clsInList.name = objLink.name;
					clsInList.url = objLink.url;
					clsInList.loginid = objLink.loginid;
					clsInList.password = objLink.password;
					clsInList.imagefilename = objLink.imagefilename;
					clsInList.accountno = objLink.accountno;
					clsInList.notes = objLink.notes;
					
					arrLinks.Sort();
					RedrawListView = true;
					return;
				}
			}
		}

		/// <summary>
		/// A link whose key is already present is ignored without notice, and LastKeyAdded is then
		/// left unchanged.
		/// </summary>
		public void Add(clsLink objLink)
		{
			foreach (clsLink clsInList in arrLinks)
			{
				if (clsInList.key.Equals(objLink.key))
				{
					return;
				}
			}

			LastKeyAdded = objLink.key;
			arrLinks.Add(objLink);
			RedrawListView = true;
			arrLinks.Sort();
		}

		/// <summary>
		/// Rebuilds objXML from scratch in the same shape that LoadXmlData reads and IO.SampleData
		/// produces; it must be complete before WriteDataFile, which serialises objXML.OuterXml.
		/// </summary>
		public void Save()
		{
			objXML = new XmlDocument();
			XmlNode objNode;

			// Root Node
			XmlNode objElementRoot = objXML.CreateElement("Security");
			objNode = objXML.CreateAttribute("password");
			objNode.Value = MainPassword;
			objElementRoot.Attributes.SetNamedItem(objNode);

			// Links Node
			XmlNode objElementLinks = objXML.CreateElement("Links");
			foreach (clsLink objLink in this.arrLinks)
			{
				XmlNode objElementLink = objXML.CreateElement("Link");
				objNode = objXML.CreateAttribute("key");
				objNode.Value = objLink.key.ToString();
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("name");
				objNode.Value = objLink.name;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("url");
				objNode.Value = objLink.url;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("loginid");
				objNode.Value = objLink.loginid;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("password");
				objNode.Value = objLink.password;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("accountno");
				objNode.Value = objLink.accountno;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("notes");
				objNode.Value = objLink.notes;
				objElementLink.Attributes.SetNamedItem(objNode);

				objNode = objXML.CreateAttribute("imagefilename");
				objNode.Value = objLink.imagefilename;
				objElementLink.Attributes.SetNamedItem(objNode);
				
				objElementLinks.AppendChild(objElementLink);
			}
			objElementRoot.AppendChild(objElementLinks);
			objXML.AppendChild(objElementRoot);

			IO io = new IO();
			io.WriteDataFile();
		}

		/// <summary>
		/// Replaces arrLinks entirely; each Link element needs all eight attributes, since a
		/// missing one makes GetNamedItem return null and .Value throw, and key must parse as a
		/// Guid.
		/// </summary>
		public void LoadXmlData(string strData)
		{
			objXML = new XmlDocument();
			objXML.LoadXml(strData);

			arrLinks = new ArrayList();
			foreach (XmlNode objNode in objXML.SelectNodes("//Link"))
			{
				clsLink objLink = new clsLink();
				objLink.key = new Guid(objNode.Attributes.GetNamedItem("key").Value);
				objLink.name = objNode.Attributes.GetNamedItem("name").Value;
				objLink.url = objNode.Attributes.GetNamedItem("url").Value;
				objLink.loginid = objNode.Attributes.GetNamedItem("loginid").Value;
				objLink.password = objNode.Attributes.GetNamedItem("password").Value;
				objLink.accountno = objNode.Attributes.GetNamedItem("accountno").Value;
				objLink.notes = objNode.Attributes.GetNamedItem("notes").Value;
				objLink.imagefilename = objNode.Attributes.GetNamedItem("imagefilename").Value;
				arrLinks.Add(objLink);
			}
			arrLinks.Sort();
		}

		public void UpdateLastAction()
		{
			LastActionTick = DateTime.Now.Ticks;
			ActionTickStage = 1;
		}

		/// <summary>
		/// Returns the 8 characters that start at index 115 of the embedded string.
		/// </summary>
		public string LicenseNumber()
		{
			string licencee = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXLICENSE1XXXXXX";
			string licenceekey = licencee.Substring(115,8);
			return licenceekey;
		}

		/// <summary>
		/// Returns the 48 characters that start at index 57 of the embedded string; IO passes this
		/// value both when encrypting and when decrypting the data file, so both sides always get
		/// the same key.
		/// </summary>
		public string EncryptionPassword()
		{					
			string strDefaultKey = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXENCRYPTION_KEY_PLACEHOLDERXXXXXXXXXXXXXXXXXXXXXX";
			string defaultkey = strDefaultKey.Substring(57,48);
			return defaultkey;
		}

		/// <summary>
		/// Returns the path of the default Internet browser
		/// </summary>
		/// <returns>The path of the default browser</returns>
		public string GetDefaultBrowser() 
		{  
			string sDefaultBrowserPath = string.Empty; 
			Microsoft.Win32.RegistryKey regKey = null;  
			try 
			{   
				regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);   
				// Reads the default value of HKCR\HTTP\shell\open\command, lower-cases it and
				// strips quotes; for example "c:\app\browser.exe" -url "%1" becomes
				// c:\app\browser.exe -url %1, which is then cut just after the last ".exe" to
				// c:\app\browser.exe.
				sDefaultBrowserPath = regKey.GetValue(null).ToString().ToLower().Replace("\"", "");   
				if (!sDefaultBrowserPath.EndsWith("exe"))    
					sDefaultBrowserPath = sDefaultBrowserPath.Substring(0, sDefaultBrowserPath.LastIndexOf(".exe") + 4);  
			}  
			finally 
			{   
				// Closes the key even when reading the value throws; the exception still reaches
				// the caller.
				if (regKey != null)    
					regKey.Close(); 
			}  
			return sDefaultBrowserPath; 
		} 
		
		/// <summary>
		/// The URL is passed as the whole argument string, unquoted, to the path found by
		/// GetDefaultBrowser.
		/// </summary>
		public void OpenUrl(string Url)
		{

			Process p = new Process();
			p.StartInfo.FileName = GetDefaultBrowser();
			p.StartInfo.Arguments = Url;
			p.Start();

		} 	

	}


}
