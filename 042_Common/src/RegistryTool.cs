using System;
using Microsoft.Win32;
using Common.StringHelper;
using Common.NumericHelper;
using Common.DateTimeHelper;

namespace Common
{
	namespace SystemHelper
	{
		/// <summary>
		/// provides some useful methods to manine registry
		/// </summary>
		[Serializable()]
		public class RegistryTool
		{
			/// <summary>
			/// constructor
			/// </summary>
			private RegistryTool()
			{
			}

			#region methods
			/// <summary>
			/// write registry
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="Value">value will be updated</param>
			/// <param name="intRtn">0---successfull,other---fail</param>
			public static void WriteRegistry(RegistryKey ParentKey, string SubKey, string ValueName, object Value, ref int intRtn)
			{
				try
				{
					// intRtn is 0 when both names are empty even though nothing is written; only
					// an exception sets -1.
					intRtn = 0;
					if(!CheckNullEmptyString.IsNullEmptyString(SubKey) && !CheckNullEmptyString.IsNullEmptyString(ValueName))
					{
						// Opens the key for writing and creates it if it is missing. The opened
						// key is not closed here.
						RegistryKey rkSubKey = ParentKey.OpenSubKey(SubKey,true);
						if (rkSubKey == null)
							rkSubKey = ParentKey.CreateSubKey(SubKey);
						rkSubKey.SetValue(ValueName, Value);
					}
				}
				catch
				{
					intRtn =-1;
				}
			}


			/// <summary>
			/// read registry
			/// </summary>
			/// <param name="key">specifies the parent key</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="Value">value will be updated</param>
			public static void ReadRegistry(RegistryKey ParentKey, string SubKey, string ValueName, ref object Value, ref int intRtn)
			{
				try
				{
					intRtn = 0;
					if(!CheckNullEmptyString.IsNullEmptyString(SubKey) && !CheckNullEmptyString.IsNullEmptyString(ValueName))
					{
						// A read opens the key read-only, so keys the caller may only read
						// can still be read.
						RegistryKey accessKey = ParentKey.OpenSubKey(SubKey,false);
						if (accessKey==null)
							throw new NullReferenceException("The registry key doesn't exist");
						Value = accessKey.GetValue(ValueName);
					}
					else
						Value = null;
				}
				catch
				{
					intRtn = -1;
				}
			}
			

			/// <summary>
			/// read string value from certain registry key
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="ValueName">value will be updated</param>
			/// <returns>a string</returns>
			public static string ReadRegistryStringValue(RegistryKey ParentKey, string SubKey, string ValueName)
			{
				string strReturn = string.Empty;

				int intRtn = 0;
				object objVlaue = null;
				try
				{
					ReadRegistry(ParentKey,SubKey,ValueName,ref objVlaue,ref intRtn);
					if(intRtn<0)
						strReturn = string.Empty;
					else if(objVlaue == null)
						strReturn = string.Empty;
					else
						strReturn = objVlaue.ToString();
				}
				catch(Exception)
				{
					strReturn = string.Empty;
				}
				return strReturn;
			}


			/// <summary>
			/// read int value from certain registry key
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="ValueName">value will be updated</param>
			/// <returns>integer</returns>
			public static int ReadRegistryIntegerValue(RegistryKey ParentKey, string SubKey, string ValueName)
			{
				int intReturn = 0;

				int intRtn = 0;
				object objVlaue = null;
				try
				{
					ReadRegistry(ParentKey,SubKey,ValueName,ref objVlaue,ref intRtn);
					if(intRtn<0)
						intReturn = 0;
					else if(objVlaue == null)
						intReturn = 0;
					else if(CheckNumeric.IsNumeric(objVlaue))
						intReturn = Convert.ToInt32(objVlaue);
					else
						intReturn = 0;
				}
				catch(Exception)
				{
					intReturn = 0;
				}
				return intReturn;
			}


			/// <summary>
			/// read long value from certain registry key
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="ValueName">value will be updated</param>
			/// <returns>long</returns>
			public static long ReadRegistryLongValue(RegistryKey ParentKey, string SubKey, string ValueName)
			{
				long intReturn = 0;

				int intRtn = 0;
				object objVlaue = null;
				try
				{
					ReadRegistry(ParentKey,SubKey,ValueName,ref objVlaue,ref intRtn);
					if(intRtn<0)
						intReturn = 0;
					else if(objVlaue == null)
						intReturn = 0;
					else if(CheckNumeric.IsNumeric(objVlaue))
						intReturn = Convert.ToInt64(objVlaue);
					else
						intReturn = 0;
				}
				catch(Exception)
				{
					intReturn = 0;
				}
				return intReturn;
			}


			/// <summary>
			/// read double from certain registry key
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="ValueName">value will be updated</param>
			/// <returns>double</returns>
			public static double ReadRegistryDoubleValue(RegistryKey ParentKey, string SubKey, string ValueName)
			{
				double intReturn = 0;

				int intRtn = 0;
				object objVlaue = null;
				try
				{
					ReadRegistry(ParentKey,SubKey,ValueName,ref objVlaue,ref intRtn);
					if(intRtn<0)
						intReturn = 0;
					else if(objVlaue == null)
						intReturn = 0;
					else if(CheckNumeric.IsNumeric(objVlaue))
						intReturn = Convert.ToDouble(objVlaue);
					else
						intReturn = 0;
				}
				catch(Exception)
				{
					intReturn = 0;
				}
				return intReturn;
			}


			/// <summary>
			/// read datetime value from certain registry key
			/// </summary>
			/// <param name="ParentKey">parent node</param>
			/// <param name="SubKey">subtree</param>
			/// <param name="ValueName">value will be updated</param>
			/// <returns>DateTime</returns>
			public static DateTime ReadRegistryDateTimeValue(RegistryKey ParentKey, string SubKey, string ValueName)
			{
				DateTime dtReturn = DateTime.MinValue;

				int intRtn = 0;
				object objVlaue = null;
				try
				{
					ReadRegistry(ParentKey,SubKey,ValueName,ref objVlaue,ref intRtn);
					if(intRtn<0)
						dtReturn = DateTime.MinValue;
					else if(objVlaue == null)
						dtReturn = DateTime.MinValue;
					else if(CheckDateTime.IsDate(objVlaue))
						dtReturn = Convert.ToDateTime(objVlaue);
					else
						dtReturn = DateTime.MinValue;
				}
				catch(Exception)
				{
					dtReturn = DateTime.MinValue;
				}
				return dtReturn;
			}


			/// <summary>
			/// check whether a dll object is exist or not
			/// </summary>
			/// <param name="dllObject">registered class name of the dll object</param>
			/// <returns>true or false</returns>
			public static bool IsDllObjectExist(string dllObject)
			{
				try
				{
					bool blnReturn = false;
					RegistryKey keyClass = null;
					if (!CheckNullEmptyString.IsNullEmptyString(dllObject))
					{
						keyClass = Registry.ClassesRoot.OpenSubKey(dllObject);
						if (keyClass != null )
						{
							// A class counts as registered only when its ClassesRoot key has a
							// CLSID subkey.
							RegistryKey key = keyClass.OpenSubKey("CLSID");
							if(key != null )
							{
								blnReturn = true;
							}
						}
					}
					return blnReturn;
				}
				catch(Exception)
				{
					return false;
				}
			}
			#endregion //methods
		}
	}
}
