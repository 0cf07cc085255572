/*
 * Tests the data file: the first start writes the default websites in a form that is not plain
 * XML, and the next start reads back the same records. A data file that cannot be read is reported
 * and left untouched.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Xunit;

namespace HomePage.Tests
{
	public class DataFileTests
	{
		[Fact]
		public void FirstStartWritesAnEncryptedFileThatTheNextStartReadsBack()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				List<string> first = null;
				Ui.Start(delegate(frmHomePage frm) { first = Ui.Icons(frm); });

				// The expected list is the default websites, headed by the add item.
				Assert.Equal(new string[] { "Add Website", "Dormelix", "eBay", "Email", "Weather" }, first);
				string strData = File.ReadAllText(Ui.objIO.DataFileName());
				Assert.DoesNotContain("eBay", strData);
				// A website name absent from the text and no leading "<" together show the file is
				// not written as plain markup.
				Assert.False(strData.TrimStart().StartsWith("<"));
				Assert.True(File.Exists(Ui.objIO.ImageFilePath() + "ebay.gif"));

				// Snapshot of every record's fields, taken between the two starts, so a read-back
				// that lost or changed a field would fail.
				string strKeys = Keys();
				List<string> second = null;
				Ui.Start(delegate(frmHomePage frm) { second = Ui.Icons(frm); });
				Assert.Equal(first, second);
				Assert.Equal(strKeys, Keys());
			});
		}

		[Fact]
		public void ACorruptDataFileIsReportedAndKept()
		{
			Ui.Run(delegate
			{
				Ui.Reset();
				// Garbage contents must produce exactly one error box, no home page, and the same
				// bytes left on disk.
				File.WriteAllText(Ui.objIO.DataFileName(), "not a data file");
				bool blnHomePageShown = false;
				List<string> messages = Ui.Answer(System.Windows.Forms.DialogResult.OK);
				Ui.WhenShown("frmHomePage", delegate(System.Windows.Forms.Form frm) { blnHomePageShown = true; frm.Close(); });
				new Login().LoginStart();
				Assert.Single(messages);
				Assert.StartsWith("Error during Login Initialization: ", messages[0]);
				Assert.False(blnHomePageShown);
				Assert.Equal("not a data file", File.ReadAllText(Ui.objIO.DataFileName()));
			});
		}

		/// <summary>
		/// Joins each link's key, name, URL, login, password, notes and image name, with ";" after
		/// each link; the account number is not part of it.
		/// </summary>
		private static string Keys()
		{
			string strKeys = "";
			foreach (clsLink objLink in Ui.objGlobals.arrLinks)
				strKeys += objLink.key + objLink.name + objLink.url + objLink.loginid + objLink.password + objLink.notes + objLink.imagefilename + ";";
			return strKeys;
		}
	}
}
