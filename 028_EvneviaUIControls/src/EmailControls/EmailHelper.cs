using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Evnevia.UI.Controls.EmailControls
{
	/// <summary>
	/// Reads and writes the e-mail address book file and checks address formats.
	/// </summary>
	public class EmailHelper
	{
		private static Regex regexEmail = new Regex(@"^[\w!#$%&'*+/=?^`{|}~-]+(\.[\w!#$%&'*+/=?^`{|}~-]+)*@[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?(\.[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?)+$");

		public EmailHelper()
		{
		}

		/// <summary>
		/// Loads the address book from the file. A missing or empty file name gives an empty list;
		/// with bCreate a missing file is first written as an empty list.
		/// </summary>
		public EmailList GetEmailList(string strFile, bool bCreate)
		{
			if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strFile))
				return new EmailList();
			if (!File.Exists(strFile))
			{
				EmailList list = new EmailList();
				if (bCreate)
					SetEmailList(strFile, list);
				return list;
			}

			XmlSerializer s = new XmlSerializer(typeof(EmailList));
			using (FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read))
				return (EmailList)s.Deserialize(fs);
		}

		/// <summary>
		/// Writes the address book to the file in UTF-8, replacing what was there.
		/// </summary>
		public void SetEmailList(string strFile, EmailList emailList)
		{
			XmlSerializer s = new XmlSerializer(typeof(EmailList));
			using (StreamWriter w = new StreamWriter(strFile, false, Encoding.UTF8))
				s.Serialize(w, emailList);
		}

		/// <summary>
		/// True when every address of a ";"-separated list is of the form name@domain.tld; an
		/// empty string is false.
		/// </summary>
		public static bool CheckEmailFormat(string strEmail)
		{
			if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strEmail))
				return false;
			foreach (string strAddress in strEmail.Split(';'))
			{
				if (!regexEmail.IsMatch(strAddress.Trim()))
					return false;
			}
			return true;
		}
	}
}
