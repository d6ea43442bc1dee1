#region Name Spaces
using System;
using Common.StringHelper;
#endregion

namespace Common.CustomDataTypes
{
	/// <summary>
	/// <para>Encapsulation of columns for SQL query</para>
	/// <para lang="en-US">Encapsulation of columns for SQL query</para>
	/// </summary>
	[Serializable]
	public class SearchColumnQuery : MarshalByRefObject , IDisposable
	{
		#region Constant
		/// <summary>
		/// An operator is accepted when it appears anywhere in this list, ignoring case. That lets
		/// multiword ones such as NOT LIKE and NOT IN pass.
		/// </summary>
		private const string m_cstrQueryOperator= "= < <= > >= <> LIKE NOT LIKE IN NOT IN ANY SOME ALL EXISTS";
		#endregion

		#region Declaration
		/// <summary>
		/// These start null, but every constructor chains to this(), so InitialVar sets them to
		/// empty strings first.
		/// </summary>
		private string 
			m_strFieldName       = null,
			m_strDisplayName     = null,
			m_strDefaultValue    = null,
			m_strQueryOperator   = null,
			m_strQueryValue      = null;

		//......................................
		private CustomEnums.SearchColumnDataType
			m_typQueryColumn     = CustomEnums.SearchColumnDataType.StringType;

		//New Change
		private bool m_blnLoadCapFromResourceXML       = false;
		private string 
			m_strLangCapContainer = string.Empty, 
			m_strLangCapIdentity  = string.Empty;
		#endregion

		#region Property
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
		/// Get or Set Query Column Data Type
		/// </summary>
		public CustomEnums.SearchColumnDataType QueryColumnDataType
		{
			get {return m_typQueryColumn;}
			set {m_typQueryColumn = value;}
		}

		/// <summary>
		/// Get or Set Query Operator
		/// </summary>
		public string QueryOperator
		{
			get {return m_strQueryOperator;}
			set
			{
				// A null value is ignored and the previous operator kept. An accepted operator is
				// stored upper-cased, and an unlisted one throws ArgumentException.
				if(value != null)
					if(m_cstrQueryOperator.ToUpper().IndexOf(value.ToUpper()) >= 0)
						m_strQueryOperator = value.ToUpper();
					else throw new ArgumentException("Invalid Query Operator");
			}
		}

		/// <summary>
		/// Get or Set Table Field Name
		/// </summary>
		public string TableFieldName
		{
			get{return m_strFieldName;}
			set
			{
				// A null or empty name is ignored, so the previous field name is kept.
				if(!CheckNullEmptyString.IsNullEmptyString(value))
					m_strFieldName = value;
			}
		}

		/// <summary>
		/// Get or Set Field Display Name
		/// </summary>
		public string FieldDisplayName
		{
			get{return m_strDisplayName;}
			set{m_strDisplayName = value;}
		}

		/// <summary>
		/// Get or Set Default Field Value
		/// </summary>
		public string DefaultFieldValue
		{
			get{return m_strDefaultValue;}
			set{m_strDefaultValue = value;}
		}

		/// <summary>
		/// Get or Set Query Value
		/// </summary>
		public string QueryValue
		{
			get{return m_strQueryValue;}
			set{m_strQueryValue = value;}
		}

		//.........................................
		private bool m_AllowChange = true;
		/// <summary>
		/// Get or Set whether the value may be changed
		/// </summary>
		public bool AllowChange
		{
			get {return m_AllowChange;}
			set {m_AllowChange = value;}
		}

		//.........................................
		private int m_intDataTypeSize = 0;
		public int DataTypeSize
		{
			get {return m_intDataTypeSize;}
			set 
			{
				// Negative sizes are clamped to 0. For example, -5 stores 0.
				if (value < 0) value = 0;
				m_intDataTypeSize = value;
			}
		}
		#endregion

		#region "Public Contractors"
		public SearchColumnQuery(){InitialVar();}
		/// <summary>
		/// Column Query Constructor
		/// </summary>
		/// <param name="strFieldName">Query Table Field Name</param>
		/// <param name="strDisplayName">Query Field Display Name</param>
		/// <param name="strQueryOperator">Query Operator</param>
		/// <param name="strDefaultValue">Query Default Value</param>
		/// <param name="strQuery">Query</param>
		/// <param name="blnLoadCapFromResourceXML">Load Caption from resource XML</param>
		/// <param name="strLangCapContainer">Load Multiple Language Caption from Resource XML based on Container</param>
		/// <param name="strLangCapIdentity">Load Multiple Language Caption from Resource XML based on Indentity</param>
		public SearchColumnQuery(
			string strFieldName, 
			string strDisplayName, 
			string strQueryOperator, 
			string strDefaultValue, 
			string strQuery,
			//New Change
			bool blnLoadCapFromResourceXML,
			string strLangCapContainer,
			string strLangCapIdentity,
			//....................
			bool blnAllowChange,
			CustomEnums.SearchColumnDataType eColumnDataType,
			int intDataTypeSize) : this()
		{
			// Fields are assigned directly. The operator skips the setter's check and
			// upper-casing, and the size is not clamped.
			m_strFieldName = strFieldName;
			m_strDisplayName = strDisplayName;
			m_strDefaultValue = strDefaultValue;
			// A null or empty query value keeps the empty string set by InitialVar.
			if(!CheckNullEmptyString.IsNullEmptyString(strQuery)) m_strQueryValue = strQuery;
			m_blnLoadCapFromResourceXML = blnLoadCapFromResourceXML;
			m_strLangCapContainer = strLangCapContainer;
			m_strLangCapIdentity = strLangCapIdentity;
			//...........
			m_strQueryOperator = strQueryOperator;
			m_AllowChange = blnAllowChange;
			m_typQueryColumn = eColumnDataType;
			m_intDataTypeSize = intDataTypeSize;
		}

		/// <summary>
		/// Column Query Constructor
		/// </summary>
		/// <param name="strFieldName">Query Table Field Name</param>
		/// <param name="strQueryOperator">Query Operator</param>
		/// <param name="strQueryValue">Query Value</param>
		public SearchColumnQuery(
			string strFieldName, 
			string strQueryOperator, 
			string strQueryValue,
			CustomEnums.SearchColumnDataType eColumnDataType,
			int intDataTypeSize) : this()
		{
			m_strFieldName     = strFieldName;
			if(!CheckNullEmptyString.IsNullEmptyString(strQueryValue)) m_strQueryValue = strQueryValue;
			m_strQueryOperator = strQueryOperator;
			m_typQueryColumn = eColumnDataType;
			m_intDataTypeSize = intDataTypeSize;
		}

		/// <summary>
		/// Column Query Constructor
		/// </summary>
		/// <param name="strFieldName">Query Table Field Name</param>
		/// <param name="strQueryOperator">Query Operator</param>
		/// <param name="strQueryValue">Query Value</param>
		public SearchColumnQuery(
			string strFieldName, 
			string strQueryOperator, 
			string strQueryValue,
			CustomEnums.SearchColumnDataType eColumnDataType) : this()
		{
			m_strFieldName     = strFieldName;
			if(!CheckNullEmptyString.IsNullEmptyString(strQueryValue)) m_strQueryValue = strQueryValue;
			m_strQueryOperator = strQueryOperator;
			m_typQueryColumn = eColumnDataType;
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
				// The public Dispose clears the strings before suppressing finalization, so the
				// finalizer never clears them a second time.
				GC.SuppressFinalize(this); 
				GC.Collect(); 		
			}
			catch{} 
		}

		/// <summary>
		/// <para>
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <para lang="en-US">
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <param name="blnDisposing">Clear any object resources</param>
		/// </summary>
		private void Dispose(bool blnDisposing) 
		{
			// After this every string property reads null, not empty. The finalizer path does the
			// same.
			try
			{
				m_strFieldName       = null;
				m_strDisplayName     = null;
				m_strDefaultValue    = null;
				m_strQueryOperator   = null;
				m_strQueryValue      = null;

				//New Change
				m_strLangCapContainer = null;
				m_strLangCapIdentity = null;
				if(blnDisposing)
				{
				}
			}
			catch{} 
		}
		#endregion

		#region "Initialize Variable"
		/// <summary>
		/// <para>
		/// Initial object variables
		/// </para>
		/// <para lang="en-US">
		/// Initial object variables
		/// </para>
		/// </summary>
		private void InitialVar()
		{
			// Defaults are empty strings, operator "=", changes allowed, size 0 and StringType.
			m_strFieldName       = string.Empty;
			m_strDisplayName     = string.Empty;
			m_strDefaultValue    = string.Empty;
			m_strQueryValue      = string.Empty;

			//New Change
			m_blnLoadCapFromResourceXML = false;
			m_strLangCapContainer = string.Empty;
			m_strLangCapIdentity = string.Empty;

			//-----------------
			m_strQueryOperator   = "=";
			m_AllowChange        = true;
			m_intDataTypeSize    = 0;
			m_typQueryColumn     = CustomEnums.SearchColumnDataType.StringType;
		}
		#endregion
	
		#region "Destructors"

		/// <SUMMARY>
		/// <para> 
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <para lang="en-US"> 
		/// Dispose / release all locally acquired resources
		/// </para> 
		/// </SUMMARY>
		~SearchColumnQuery()
		{
			try
			{
				this.Dispose(false);	
			}
			catch{}
		}
		
		#endregion
	}
}
