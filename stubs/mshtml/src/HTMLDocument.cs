// Stand-in for the Windows HTML document library mshtml (its interop assembly Microsoft.mshtml):
// a document that keeps the HTML of its body as given, and saves it through the framework's
// save dialog.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace mshtml
{
	/// <summary>
	/// An element of the document; its HTML is kept as it is set.
	/// </summary>
	public interface IHTMLElement
	{
		string innerHTML { get; set; }
	}

	internal class HTMLBodyElement : IHTMLElement
	{
		private string strInnerHTML = string.Empty;

		public string innerHTML
		{
			get { return strInnerHTML; }
			set { strInnerHTML = value == null ? string.Empty : value; }
		}
	}

	/// <summary>
	/// The document shown by the browser stand-in.
	/// </summary>
	public class HTMLDocument
	{
		private HTMLBodyElement bodyElement = new HTMLBodyElement();

		public IHTMLElement body
		{
			get { return bodyElement; }
		}

		/// <summary>
		/// Runs a document command; "SaveAs" writes the HTML to a file, asking for its name when
		/// showUI is true (value then gives no name) or taking value as the file name.
		/// </summary>
		public bool execCommand(string cmdID, bool showUI, object value)
		{
			if (string.Compare(cmdID, "SaveAs", true) != 0)
				return false;

			string strFile = showUI ? null : value as string;
			if (showUI)
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = "HTML files (*.html)|*.html|All files (*.*)|*.*";
					if (dialog.ShowDialog() != DialogResult.OK)
						return false;
					strFile = dialog.FileName;
				}
			}
			if (string.IsNullOrEmpty(strFile))
				return false;
			File.WriteAllText(strFile, bodyElement.innerHTML, Encoding.UTF8);
			return true;
		}
	}
}
