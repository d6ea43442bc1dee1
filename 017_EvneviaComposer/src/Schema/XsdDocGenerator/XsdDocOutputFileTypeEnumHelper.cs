/*
 * Links XsdOutputFileType values to the text of their Description attributes, in both directions.
 * Value-to-text lookups are cached in one static Hashtable. GetDescription fills it one value at a
 * time; LoadDescriptions fills it for every member under a lock. FromDescription scans the enum's
 * fields by reflection on each call and uses no cache. An empty description is stored as null, and
 * the caller's default is passed along with it.
 */
namespace Evnevia.Composer.Schema.XsdDocGenerator 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Reflection;

	public class XsdDocOutputFileTypeEnumHelper
	{
		/// <summary>
		/// Only the first DescriptionAttribute is used. An empty text becomes null, so it is
		/// treated like a missing attribute.
		/// </summary>
		static string GetMemberDescription(System.Reflection.MemberInfo member, bool inherited )
		{
			string str = null;
			if (member != null )
			{
				object[] attributes = member.GetCustomAttributes(typeof(DescriptionAttribute), inherited);
				if (attributes != null && attributes.Length > 0)
				{
					str = ((DescriptionAttribute)attributes[0]).Description;
					if (str != null && str.Length == 0)
						str = null;
				}
			}
			return str;
		}


		public static string GetDescription(XsdOutputTypeEnum.XsdOutputFileType value, string defaultValue)
		{
			return EnumCache.GetDescription(value, defaultValue);
		}

		public static string GetDescription(XsdOutputTypeEnum.XsdOutputFileType value)
		{
			return EnumCache.GetDescription(value, string.Empty);
		}

		public static System.Collections.IDictionary GetAllDescriptions()
		{
			EnumCache.LoadDescriptions();
			return EnumCache.CachedDescriptions;
		}

		public static XsdOutputTypeEnum.XsdOutputFileType FromDescription(string description)
		{
			return EnumCache.FromDescription(description);
		}
		private class EnumCache
		{
			readonly static Type EnumType = typeof(XsdOutputTypeEnum.XsdOutputFileType);
			readonly static Hashtable FieldDescriptions = new Hashtable();
			public static System.Collections.IDictionary CachedDescriptions
			{
				// This returns a copy, so callers cannot change the shared cache.
				get { return new Hashtable(FieldDescriptions); }
			}
			public static XsdOutputTypeEnum.XsdOutputFileType FromDescription(string description) 
			{
				// The match is ordinal and case-sensitive. For example, "Html file" gives Html,
				// while "html file" or an unknown text gives NIL.
				XsdOutputTypeEnum.XsdOutputFileType retVal = XsdOutputTypeEnum.XsdOutputFileType.NIL;
				FieldInfo[] fis = EnumType.GetFields();
				object[] attributes ;

				foreach (FieldInfo fi in fis) 
				{
					attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
					if (attributes != null && attributes.Length > 0) 
					{
						foreach (DescriptionAttribute attr in attributes) 
						{
							if (attr.Description.Equals(description))
								return (XsdOutputTypeEnum.XsdOutputFileType) fi.GetValue(null);
						}
					}
				}
				return retVal;
			}
			public static string GetDescription(XsdOutputTypeEnum.XsdOutputFileType value, string defaultValue)
			{
				string str = string.Empty;

				// The first check runs without a lock and the second runs under it. Hashtable
				// allows many readers alongside one writer, and the recheck stops two threads from
				// both doing the reflection.
				if (FieldDescriptions.ContainsKey(value))
					str = FieldDescriptions[value] as string;
				else 
				{
					lock (FieldDescriptions) 
					{
						if (FieldDescriptions.ContainsKey(value))
							str = FieldDescriptions[value] as string;
						else 
						{
							// For a defined value, ToString gives the member name, e.g. "Pdf". For
							// an undefined value such as 7, it gives "7", GetField returns null,
							// and null is cached for that value.
							FieldInfo fi = EnumType.GetField(value.ToString());
							str = XsdDocOutputFileTypeEnumHelper.GetMemberDescription(fi , false);
							FieldDescriptions[value] = str;
						}
					}
				}
			
				
				return Common.DetermineValueHelper.NullVal.IfNullStringVal(str,defaultValue);

			}

			public static void LoadDescriptions()
			{
				lock (FieldDescriptions) 
				{
					FieldInfo[] fields = EnumType.GetFields();
					if (fields != null) 
					{
						for (int i = 0;i < fields.Length;i++) 
						{
							FieldInfo field = fields[i];
							// The static test skips the instance field that holds an enum's
							// underlying value, leaving only the named members.
							if ((field.Attributes & FieldAttributes.Static) != 0) 
							{
								XsdOutputTypeEnum.XsdOutputFileType val = (XsdOutputTypeEnum.XsdOutputFileType) field.GetValue(null);
								// Existing entries, including ones cached by GetDescription, are
								// kept as they are.
								if (!FieldDescriptions.ContainsKey(val))
									FieldDescriptions[val] = XsdDocOutputFileTypeEnumHelper.GetMemberDescription(field , false);
							}
						}
					}
				}
			}
		}
	}
}
