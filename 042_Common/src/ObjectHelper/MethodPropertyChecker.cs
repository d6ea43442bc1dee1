using System;
using System.Reflection;

namespace Common.ObjectHelper
{
	/// <summary>
	/// Summary description for MethodPropertyChecker.
	/// </summary>
	[Serializable]
	public sealed class MethodPropertyChecker
	{
        private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
		/// Prevent of class's instantiation
		/// </summary>
		private MethodPropertyChecker()
		{
		}
		/// <summary>
		/// This method return public element name by specific type
		/// </summary>
		/// <param name="atype">specific type for checking</param>
		/// <param name="mpName">name of method or property</param>
		public static string MethodPropertyExists(Type atype,string mpName)
		{
			MemberInfo[] tempMembers = null;
			string tempRes = string.Empty;
			try
			{
				// The match is case-insensitive. The member's actual casing is returned, and only
				// the first match is used.
				tempMembers=atype.GetMembers(BindingFlags.Public |BindingFlags.Instance|  
					BindingFlags.Static|BindingFlags.InvokeMethod|
					BindingFlags.GetField|BindingFlags.SetField|
					BindingFlags.GetProperty|BindingFlags.SetProperty);
				if(tempMembers.Length > 0)
				{
					for(int i=0;i<=tempMembers.Length-1;i++)
					{
						if(String.Compare(tempMembers[i].Name,mpName,true) == 0)
						{
							tempRes=tempMembers[i].Name;
							break;
						}
					}
				}
				// An empty string means no public member with that name exists.
				return tempRes;
			}
			catch(Exception ex)
			{
                // A null type ends up here. The exception is logged and rethrown.
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
                throw ex; 
			}
		}
		/// <summary>
		/// This method is used to check whether specific method or property is existed or not
		/// </summary>
		/// <param name="atype">type of instance with method or property</param>
		/// <param name="mpName">method or property name</param>
		/// <returns>boolean value to indicate whether has method or property or not</returns>
		public static bool CheckMethodPropertyExists(Type atype,string mpName)
		{
			try
			{
				// Any name resolved by MethodPropertyExists counts as existing. Errors propagate
				// to the caller.
				if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(MethodPropertyExists(atype,mpName)))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// This method is used to check whether specific type is existed or not
		/// </summary>
		/// <param name="typeName">type that wants to check</param>
		/// <returns>boolean value to indicate whether the specific type is existed or not</returns>
		public static bool IsTypeExisted(string typeName)
		{
			try
			{
				// Lookup ignores case and returns null instead of throwing when the type is not
				// found. A name without assembly qualification is searched only in the calling
				// assembly and mscorlib.
				Type tempType=Type.GetType(typeName,false,true);
				return tempType != null;
			}
			catch(TypeLoadException e)
			{
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, e.Message, MethodBase.GetCurrentMethod().Name);
                return false;
			}
			catch(Exception ex)
			{
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
                throw; 
			}
		}
		/// <summary>
		/// This method is used to generate type representation from specific type string
		/// </summary>
		/// <param name="typeName">name of type</param>
		/// <returns>specific class type</returns>
		public static Type GetTypeFromTypeName(string typeName)
		{
			try
			{
				// Case-sensitive lookup. Returns null, not an exception, when the type is not
				// found.
				return Type.GetType(typeName);
			}
			catch(Exception ex)
			{
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
                throw; 
			}
		}
		/// <summary>
		/// This method is used to generate type representation from specific type string
		/// </summary>
		/// <param name="typeName">fully qualified name of the type to load (including its namespace but not its assembly)</param>
		/// <param name="throwException">true to throw an exception if the type cannot be loaded; false to return null</param>
		/// <param name="ignoreCase">true to perform a case-insensitive search for typeName, false to perform a case-sensitive search for typeName</param>
		/// <returns>specific class type</returns>
		public static Type GetTypeFromTypeName(string typeName,bool throwException,bool ignoreCase)
		{
			try
			{
				return Type.GetType(typeName,throwException,ignoreCase);
			}
			catch(Exception ex)
			{
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
                throw; 
			}
		}
	}
}
