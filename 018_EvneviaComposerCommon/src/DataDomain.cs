/*
 * Immutable value holding a data-domain type with its major and minor version strings, which
 * ToString joins into one label.
 */
namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for DataDomain.
	/// </summary>
	public class DataDomain
	{
		public static string WDD = "wdd";
		public static string UDD = "udd" ;

		string m_type =string.Empty ;
		string m_major_version= string.Empty ;
		string m_minor_version = string.Empty ;

		public DataDomain(string type , string major_version , string minor_version )
		{
			m_type = type ;
			m_major_version = major_version;
			m_minor_version = minor_version ;
		}
		public string DomainType { get { return m_type;}}
		public string MajorVersion { get {return m_major_version ; } }
		public string MinorVersion { get { return m_minor_version; } }

		/// <summary>
		/// Puts type and major version side by side, then a dash and the minor version: type wdd,
		/// major 1 and minor 2 give wdd1-2.
		/// </summary>
		public override string ToString ( )
		{
			return string.Format ( "{0}{1}-{2}", m_type,
				                    m_major_version, m_minor_version ) ;
		}
	}
}
