/*
 * Maps the program's files to paths beside the running assembly and moves data between them and
 * Globals. ReadDataFile decrypts SecureData.dat, or falls back to built-in sample XML, hands the
 * text to Globals.LoadXmlData and writes the file back when sample data was used. WriteDataFile
 * encrypts Globals.objXML with the same Globals.EncryptionPassword value. InitCopyImages copies
 * the default images into the images folder once, marked by a flag file.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace HomePage
{
	public class IO
	{
		private Globals objGlobals = Globals.Instance;
		private EncryptDecrypt objEncrypt;

		public IO()
		{
            objEncrypt = new EncryptDecrypt();
		}

		/// <summary>
		/// Runs only while images\imagescopied.txt is absent; any failure, such as a missing
		/// default folder or a target that already exists (File.Copy does not overwrite), is
		/// swallowed before the flag file is made, so the next start tries again.
		/// </summary>
		public void InitCopyImages()
		{
			try
			{
				if (!File.Exists(this.ImageFilePath() + "imagescopied.txt"))
				{
					string[] files = Directory.GetFiles(this.DefaultImageFilePath());
					foreach (string name in files)
					{
						switch (this.FileName(name))
						{
							case ".":
							case "..":
							   continue;
						}
						File.Copy(name, this.ImageFilePath() + this.FileName(name));
					}
					File.Create(this.ImageFilePath() + "imagescopied.txt").Close();
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Directory of the executing assembly with a trailing backslash; the other path methods
		/// build on it.
		/// </summary>
		public string DataFilePath()
		{
			string strReturn = System.Reflection.Assembly.GetExecutingAssembly().Location;
			strReturn = System.IO.Path.GetDirectoryName(strReturn) + "\\";


			return strReturn;
		}

		public string ImageFilePath()
		{
			string strReturn = DataFilePath();
			strReturn = strReturn + @"images\";

			return strReturn;
		}

		public string DefaultImageFilePath()
		{
			string strReturn = ImageFilePath();
			strReturn = strReturn + @"default\";

			return strReturn;
		}

		/// <summary>
		/// Returns the text after the last backslash, e.g. "c:\a\b.gif" gives "b.gif"; a path with
		/// no backslash gives "", not the input.
		/// </summary>
		public string FileName(string FullPath)
		{
			int pos = FullPath.LastIndexOf("\\");

			if (pos == -1)
			{
				return "";
			}
			else
			{
				pos++;
				return FullPath.Substring(pos);
			}
		}

		/// <summary>
		/// Returns the text after the last dot, e.g. "b.tar.gif" gives "gif"; no dot gives "", and
		/// a dot only in a folder name, as in "c:\x.y\file", gives "y\file".
		/// </summary>
		public string FileExtension(string FullPath)
		{
			int pos = FullPath.LastIndexOf(".");

			if (pos == -1)
			{
				return "";
			}
			else
			{
				pos++;
				return FullPath.Substring(pos);
			}
		}

		/// <summary>
		/// True when the folder exists or was created; false only after showing the error message.
		/// </summary>
		public bool VerifyImagePath()
		{
			string Path = ImageFilePath();
			if (Directory.Exists(Path))
			{
				return true;
			}
			else
			{
				try
				{
					Directory.CreateDirectory(Path);
				}
				catch(Exception)
				{
					MessageBox.Show("Unable to create path '" + Path + "'.");
					return false;
				}
			}

			return true;
		}

		public string DataFileName()
		{
			string strReturn;
			strReturn = DataFilePath() + @"SecureData.dat";
			return strReturn;

		}
		
		public void ReadDataFile()
		{
			string strData;
			bool SampleDataCreated = false;
			if (System.IO.File.Exists(DataFileName()))
			{
				System.IO.StreamReader objReader = new System.IO.StreamReader(DataFileName());
				strData = objReader.ReadToEnd();
				objReader.Close();
				strData = objEncrypt.DecryptString(strData,objGlobals.EncryptionPassword());
			}
			else
			{
				strData = SampleData();
				SampleDataCreated = true;
			}

			// An existing file whose decrypted text is empty is also replaced by sample data,
			// which is then saved.
			if (strData.Length == 0)
			{
				strData = SampleData();
				SampleDataCreated = true;
			}

			// Must run before WriteDataFile, since LoadXmlData sets the objXML that WriteDataFile
			// serialises.
			objGlobals.LoadXmlData(strData);

			if (SampleDataCreated)
				WriteDataFile();
		}

		/// <summary>
		/// Overwrites the whole file, as StreamWriter on a path does not append.
		/// </summary>
		public void WriteDataFile()
		{
			string strXMLData;
			strXMLData = objGlobals.objXML.OuterXml;
			strXMLData = objEncrypt.EncryptString(strXMLData,objGlobals.EncryptionPassword());
			
			StreamWriter srOut = new StreamWriter(DataFileName());
			srOut.Write(strXMLData);
			srOut.Close();
		}

		public void CreateDataFile()
		{
			System.IO.File.Create(DataFileName()).Close();
		}

		#region Setup Methods

		/// <summary>
		/// Each call makes new Guid keys; the empty password attribute means Login shows no login
		/// form for this data.
		/// </summary>
		public string SampleData()
		{
			string strReturn = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
			strReturn = strReturn + "<Security password=\"\">";
			strReturn = strReturn + "<Links>";
			strReturn = strReturn + "<Link key=\"" + System.Guid.NewGuid().ToString() + "\" name=\"Dormelix\" url=\"http://www.pelvetro.com\" loginid=\"\" password=\"\" accountno=\"\" notes=\"Dormelix Software website.\" imagefilename=\"dormelix.gif\" />";
			strReturn = strReturn + "<Link key=\"" + System.Guid.NewGuid().ToString() + "\" name=\"eBay\" url=\"http://www.ebay.com\" loginid=\"mylogin\" password=\"mypassword\" accountno=\"\" notes=\"My eBay account.\" imagefilename=\"ebay.gif\" />";
			strReturn = strReturn + "<Link key=\"" + System.Guid.NewGuid().ToString() + "\" name=\"Weather\" url=\"http://www.twc.com\" loginid=\"\" password=\"\" accountno=\"\" notes=\"The weather channel.\" imagefilename=\"weather.gif\" />";
			strReturn = strReturn + "<Link key=\"" + System.Guid.NewGuid().ToString() + "\" name=\"Email\" url=\"http://mail.yahoo.com\" loginid=\"mylogin\" password=\"mypassword\" accountno=\"\" notes=\"My internet email account.\" imagefilename=\"mail.gif\" />";
			strReturn = strReturn + "</Links>";
			strReturn = strReturn + "</Security>";
			return strReturn;
		}
		#endregion
	}
}
