/*
 * Carries an assembly name and a namespace to import as two strings, both empty by default; the
 * two-argument constructor takes the assembly name first, then the namespace.
 */
namespace CodeDomUtility
{
	/// <summary>
	/// VO of import assembly description
	/// </summary>
	public class ImportAssemblyVO
	{
		private string importNS = string.Empty;
		private string importAssembly = string.Empty;

		public ImportAssemblyVO()
		{
		}

		public ImportAssemblyVO(string assemblyName, string importNS):this()
		{
			this.importNS = importNS;
			this.importAssembly = assemblyName;
		}

		public string ImportNamespace
		{
			get {return this.importNS;}
			set {this.importNS = value;}
		}

		public string ImportAssembly
		{
			get {return this.importAssembly;}
			set {this.importAssembly = value;}
		}
	}
}
