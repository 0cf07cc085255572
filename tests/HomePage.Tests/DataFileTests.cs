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

				Assert.Equal(new string[] { "Add Website", "Dormelix", "eBay", "Email", "Weather" }, first);
				string strData = File.ReadAllText(Ui.objIO.DataFileName());
				Assert.DoesNotContain("eBay", strData);
				Assert.False(strData.TrimStart().StartsWith("<"));
				Assert.True(File.Exists(Ui.objIO.ImageFilePath() + "ebay.gif"));

				string strKeys = Keys();
				List<string> second = null;
				Ui.Start(delegate(frmHomePage frm) { second = Ui.Icons(frm); });
				Assert.Equal(first, second);
				Assert.Equal(strKeys, Keys());
			});
		}

		private static string Keys()
		{
			string strKeys = "";
			foreach (clsLink objLink in Ui.objGlobals.arrLinks)
				strKeys += objLink.key + objLink.name + objLink.url + objLink.loginid + objLink.password + objLink.notes + objLink.imagefilename + ";";
			return strKeys;
		}
	}
}
