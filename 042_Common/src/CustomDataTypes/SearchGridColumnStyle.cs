#region Name Spaces
using System;
using System.Windows.Forms;
#endregion

namespace Common.CustomDataTypes
{
	/// <summary>
	/// Describes how one column of the search result grid is captioned, sized, aligned and
	/// formatted.
	/// </summary>
	[Serializable]
	public class SearchGridColumnStyle : MarshalByRefObject, IDisposable
	{
		#region private varibles
		private string m_strFieldName;
		private string m_strHeaderName;
		private int  m_intColWidth;
		private string m_strColFormat;
		private HorizontalAlignment m_ColAlignment;
		private CustomEnums.SearchGridColumnAdjustment m_ColAdjustment;
		private bool m_IsShownInDesc;
		private bool m_IsSearchOutputColumn;

		//New Change
		private bool m_blnLoadCapFromResourceXML = false;
		private string 
			m_strLangCapContainer = string.Empty, 
			m_strLangCapIdentity = string.Empty;
		#endregion

		#region Properties
		/// <summary>
		/// Indicates captions will load from the resource XML
		/// </summary>
		public bool IsLoadCaptionFromResourceXML
		{
			get{return m_blnLoadCapFromResourceXML;}
			set{m_blnLoadCapFromResourceXML = value;}
		}

		/// <summary>
		/// Caption Indenty to load from the resource XML
		/// </summary>
		public string LanguageCaptionIdentity
		{
			get {return m_strLangCapIdentity;}
			set {m_strLangCapIdentity = value;}
		}

		/// <summary>
		/// Load Multiple Language Caption From Resource XML on the basis of Container name
		/// </summary>
		public string LanguageCaptionContainerName
		{
			get {return m_strLangCapContainer;}
			set {m_strLangCapContainer = value;}
		}

		/// <summary>
		/// Indicates whether the column will be shown as output from the Search
		/// </summary>
		public bool IsSearchOutputColumn
		{
			// False by default, so a column takes no part in search output unless set.
			get{return m_IsSearchOutputColumn;}
			set{m_IsSearchOutputColumn = value;}
		}

		/// <summary>
		/// Indicates, whether to display in Discription lable or not
		/// </summary>
		public bool IsShowInDescriptionLabel
		{
			get{return m_IsShownInDesc;}
			set{m_IsShownInDesc = value;}
		}

		/// <summary>
		/// Set and Get Table Field Name
		/// </summary>
		public string TableFieldName
		{
			get{return m_strFieldName;}
			set{m_strFieldName = value;}
		}

		/// <summary>
		/// Set and Get Header Name
		/// </summary>
		public string HeaderName
		{
			get{return m_strHeaderName;}
			set{m_strHeaderName = value;}
		}

		public HorizontalAlignment ColumnAlignment
		{
			get{return m_ColAlignment;}
			set{m_ColAlignment = value;}
		}

		public CustomEnums.SearchGridColumnAdjustment ColumnAdjustment
		{
			get{return m_ColAdjustment;}
			set{m_ColAdjustment = value;}
		}

		/// <summary>
		/// Not validated, and 0 by default. ColumnAdjustment starts as AutoColumnAdjustment.
		/// </summary>
		public int ColumnWidth
		{
			get{return m_intColWidth;}
			set{m_intColWidth = value;}
		}

		public string ColumnFormat
		{
			get{return m_strColFormat;}
			set{m_strColFormat = value;}
		}
		#endregion

		#region "Dispose"

		/// <summary>
		/// <para> 
		/// Dispose (release resources acquired) for current object/By Microsoft C#.NET
		/// </para>
		/// <para lang="en-US"> 
		/// Dispose (release resources acquired) for current object/By Microsoft C#.NET
		/// </para> 
		/// </summary>
		public void Dispose()
		{
			try
			{
				Dispose(true);
			}
			catch{} 
		}

		#endregion
		#region Construcors
		public SearchGridColumnStyle()
		{
			InitialVar();
		}

		public SearchGridColumnStyle(
			string strFieldName, 
			string strHeaderName, 
			HorizontalAlignment ColAlignment, 
			CustomEnums.SearchGridColumnAdjustment ColAdjustment, 
			int intColWidth, 
			string strColFormat, 
			bool blnIsSearchOutputColumn, 
			bool blnIsShownInDesc, 
			string strQueryValue,
			//New Change
			bool blnLoadCapFromResourceXML,
			string strLangCapContainer,
			string strLangCapIdentity
			) : this()
		{
			// Every field is taken as given, with no checks on width, names or format.
			m_strFieldName = strFieldName;
			m_strHeaderName = strHeaderName;
			m_ColAlignment = ColAlignment;
			m_ColAdjustment = ColAdjustment;
			m_intColWidth = intColWidth;
			m_strColFormat = strColFormat;
			m_IsShownInDesc = blnIsShownInDesc;
			m_IsSearchOutputColumn = blnIsSearchOutputColumn;
			m_blnLoadCapFromResourceXML = blnLoadCapFromResourceXML;
			m_strLangCapContainer = strLangCapContainer;
			m_strLangCapIdentity = strLangCapIdentity;
		}
		#endregion

		#region "Destructors"

		/// <summary>
		/// Passes false, so the finalizer never calls the GC methods.
		/// </summary>
		~SearchGridColumnStyle()
		{
			this.Dispose(false);
		}

		#endregion

		#region "Initialize Variables"
		/// <summary>
		/// Defaults are left alignment, automatic adjustment, width 0, empty names and format, and
		/// no resource captions.
		/// </summary>
		private void InitialVar()
		{
			m_strFieldName = string.Empty;
			m_strHeaderName = string.Empty;
			m_intColWidth = 0;
			m_strColFormat = string.Empty;
			m_ColAlignment = HorizontalAlignment.Left;
			m_ColAdjustment = CustomEnums.SearchGridColumnAdjustment.AutoColumnAdjustment;
			m_IsShownInDesc = false;
			m_IsSearchOutputColumn = false;
			m_blnLoadCapFromResourceXML = false;
			m_strLangCapContainer = string.Empty;
			m_strLangCapIdentity = string.Empty;
		}
		#endregion

		#region "Dispose Method"
		/// <summary>
		/// Holds no resources of its own. An explicit call only suppresses finalization and forces
		/// a collection.
		/// </summary>
		private void Dispose(bool blnDisposing) 
		{
			try
			{
			}
			catch{}
			finally
			{
				try
				{
					if(blnDisposing) 
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch{}
			} 
		}
		#endregion
	}
}
