using System;
using System.Runtime.InteropServices;

namespace Common.ObjectHelper
{
	/// <summary>
	/// Helper class to release COM Object
	/// </summary>
	public class ComObjectHelper
	{
		/// <summary>
		/// Prevent this class's instantiate
		/// </summary>
		private  ComObjectHelper()
		{
		}
		/// <summary>
		/// This method is used to release the COM Object
		/// </summary>
		/// <param name="o">Object that want to release</param>
		public static void ReleaseComObject(object o) 
		{ 
			try 
			{ 
				// Failures, for example passing an object that is not a COM object, are swallowed.
				// Only the local parameter is cleared; the caller's reference is unchanged.
				if(o != null)
					Marshal.ReleaseComObject(o); 
			} 
			catch 
			{ 
			} 
			finally 
			{ 
				o=null; 
			} 
		} 
	}
}
