using System.Data;
using DBHelper.DataSetHelper;
using LanguageCaptionHelper;
using Xunit;

namespace Evnevia.Tests.Captions
{
	public class LanguageCaptionToolTests
	{
		private static readonly string CaptionFile = TestFolder.Data("Captions", "captions.xml");

		[Fact]
		public void CaptionIsLookedUpByLanguageContainerAndName()
		{
			Assert.Equal("OK", LanguageCaptionTool.GetLangTextMSG(CaptionFile, "en-us", "frmMain", "btnOK"));
			Assert.Equal("確定", LanguageCaptionTool.GetLangTextMSG(CaptionFile, "zh-tw", "frmMain", "btnOK"));
			// A container with no row for the name gives an empty string, not null.
			Assert.Equal(string.Empty, LanguageCaptionTool.GetLangTextMSG(CaptionFile, "en-us", "frmOther", "btnOK"));
		}

		[Fact]
		public void TextAndToolTipComeBackThroughRefForANameWithAQuote()
		{
			DataTable dt = DataSetFromToXML.GetDataSetFromXML(CaptionFile).Tables["langcaption"];
			string text = "old", toolTip = "old";

			// The identity name holds an apostrophe. Both ref strings start as "old", so the
			// asserts prove both were overwritten.
			LanguageCaptionTool.GetLangTextAndToolTip(dt, "en-us", "frmMain", "it's", ref text, ref toolTip);

			Assert.Equal("Quoted", text);
			Assert.Equal("Name with a quote", toolTip);
		}
	}
}
