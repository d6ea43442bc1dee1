/*
 * Reflection shortcuts for calling instance methods or reading properties by name, testing an
 * object against a base class or a named interface, creating instances through Activator, and
 * finding the folder of the running executable. Every member is static, and the constructor holds
 * no state.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace Evnevia.ComposerCommon.Assembly
{
	/// <summary>
	/// Summary description for AssemblyHelper.
	/// </summary>
	public class AssemblyHelper
	{
		#region public functions
		public AssemblyHelper()
		{
		}
		/// <summary>
		/// Looks up a non-public instance method by name and calls it with oArgs. A null instance
		/// returns without doing anything, but an unknown name leaves objMethod null and the Invoke
		/// line throws. RaisePublicMethod follows the same steps for public methods.
		/// </summary>
		public static void RaiseProtectedMethod ( object oInstance, string strMethod, object[] oArgs )
		{
			if ( oInstance == null ) return;
			MethodInfo objMethod = oInstance.GetType().GetMethod(
				strMethod,
				BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance );
			objMethod.Invoke( oInstance, oArgs);
		}

		public static void RaisePublicMethod ( 
			object oInstance, 
			string strMethod, 
			object[] oArgs )
		{
			if ( oInstance == null ) return;
			MethodInfo objMethod = oInstance.GetType().GetMethod(
				strMethod,
				BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public ) ;
			objMethod.Invoke( oInstance, oArgs);
		}
		/// <summary>
		/// Reads a public property by name with no index arguments. There is no null guard here, so
		/// a null instance or an unknown name throws.
		/// </summary>
		public static object GetProperty( object oInstance, string strProperty ) 
		{
			PropertyInfo pi = oInstance.GetType().GetProperty( strProperty );
			return pi.GetValue( oInstance, null );
		}
		
		/// <summary>
		/// True for the exact type or any derived class, and false for null. An interface passed as
		/// typeBaseClass never matches, because IsSubclassOf does not follow interfaces.
		/// </summary>
		public static bool CheckSameBaseClassType( object oInstance, Type typeBaseClass )
		{
			if ( oInstance == null ) return false ;
			if ( oInstance.GetType ( ) == typeBaseClass ) return true;
			else if ( oInstance.GetType().IsSubclassOf ( typeBaseClass ) ) return true ; 
			else return false ;
		}
		public static bool CheckFromInterface ( object oInstance, string strInterface )
		{
			if ( oInstance == null ) return false ;
			Type TypeinterFace = oInstance.GetType().GetInterface(strInterface);
			if ( TypeinterFace == null ) return false ;
			else return true;
		}
		#endregion

		/// <summary>
		/// Activator picks the constructor that matches the runtime types of oArgs and throws
		/// MissingMethodException when none does.
		/// </summary>
		public static object CreateObject(Type type, object[] oArgs)
        {
            return Activator.CreateInstance(type, oArgs);
        }

        /// <summary>
        /// Returns the directory of the executable with no trailing separator, so C:\App\run.exe
        /// gives C:\App.
        /// </summary>
        public static string GetAppicationPath()
        {
            FileInfo objFileInfo = new FileInfo(Application.ExecutablePath);
            return objFileInfo.DirectoryName;
        }
	}
}
