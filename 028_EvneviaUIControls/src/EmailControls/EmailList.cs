using System;
using System.Collections;
using System.Xml.Serialization;

namespace Evnevia.UI.Controls.EmailControls
{
	/// <summary>
	/// The e-mail address book: a list of groups, each holding accounts. It is stored as XML by
	/// EmailHelper.
	/// </summary>
	[XmlRoot("EmailList")]
	public class EmailList
	{
		private ArrayList groupList = new ArrayList();

		public EmailList()
		{
		}

		[XmlElement("EmailGroup", typeof(EmailGroup))]
		public ArrayList GroupList
		{
			get{return groupList;}
			set{groupList = value;}
		}

		public int AddItem(EmailGroup group)
		{
			return groupList.Add(group);
		}

		public void RemoveAt(int index)
		{
			groupList.RemoveAt(index);
		}
	}

	/// <summary>
	/// A named group of e-mail accounts.
	/// </summary>
	public class EmailGroup
	{
		private string strGroupName = string.Empty;
		private ArrayList accountList = new ArrayList();

		public EmailGroup()
		{
		}

		[XmlAttribute("Name")]
		public string GroupName
		{
			get{return strGroupName;}
			set{strGroupName = value;}
		}

		[XmlElement("EmailAccount", typeof(EmailAccount))]
		public ArrayList AccountList
		{
			get{return accountList;}
			set{accountList = value;}
		}

		public int AddItem(EmailAccount account)
		{
			return accountList.Add(account);
		}

		public void RemoveAt(int index)
		{
			accountList.RemoveAt(index);
		}
	}

	/// <summary>
	/// One person's name and e-mail address.
	/// </summary>
	public class EmailAccount
	{
		private string strName = string.Empty;
		private string strEmail = string.Empty;

		public EmailAccount()
		{
		}

		[XmlAttribute("Name")]
		public string Name
		{
			get{return strName;}
			set{strName = value;}
		}

		[XmlAttribute("Email")]
		public string Email
		{
			get{return strEmail;}
			set{strEmail = value;}
		}
	}
}
