/*
 * Defines the three states of a Windows service, each tagged with a DescriptionAttribute, along
 * with converters between states, raw values and description text. WindowsServiceStateEnumHelper
 * forwards to a private EnumCache, which reads the attributes by reflection and keeps them in a
 * static Hashtable keyed by state. GetDescription fills that cache one value at a time,
 * GetAllDescriptions loads every value first and returns a copy, and FromDescription scans the
 * attributes without using the cache.
 */
using System;
using System.ComponentModel;
using Common.StringHelper;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.ValueObjectEnums
{
	/// <summary>
	/// Summary description for Enums.
	/// </summary>
	public class WindowsServiceStateEnum
	{
		#region constructor
		/// <summary>
		/// The private constructor leaves the class as a holder for the nested enum and its static
		/// converter.
		/// </summary>
		private WindowsServiceStateEnum(){}
		#endregion

		#region public 
		public enum WindowsServiceState
		{
			/// <summary>
			/// These texts are what GetDescription returns and what FromDescription must match
			/// exactly.
			/// </summary>
			[Description("Service is not found in the machine")] NOT_INSTALL = 0,
			[Description("Service is started")] RUNNING = 1,
			[Description("Service is stopped")]  STOPPED = 2
		}
		#endregion 

		#region public method 
		/// <summary>
		/// Any failure returns NOT_INSTALL. Names are matched ignoring case. Numeric strings and integers
		/// are cast without a range check, so 7 becomes an undefined WindowsServiceState.
		/// </summary>
		public static WindowsServiceState CovertToWindowsServiceState( Object arg )
		{
			try
			{
				if (arg is string)
				{
					if(!Common.NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) )
						return (WindowsServiceState) Enum.Parse( typeof(WindowsServiceState), arg.ToString(), true);
					else				
						return (WindowsServiceState) Convert.ToInt32(arg);
				}
				else if (arg is int || arg is long || arg is short)
					return (WindowsServiceState) Convert.ToInt32(arg);
				else
					return WindowsServiceState.NOT_INSTALL;
			}
			catch {return WindowsServiceState.NOT_INSTALL;}
		}
		#endregion 
	}

	#region WindowsServiceStateEnumHelper
	/// <summary>
	/// Provides helper methods for working with WindowsServiceState
	/// </summary>
	public class WindowsServiceStateEnumHelper
	{
		/// <summary>
		/// When a state has no description, the null description and defaultValue are passed to
		/// Common.DetermineValueHelper.NullVal.IfNullStringVal, which picks the result.
		/// </summary>
		public static string GetDescription(WindowsServiceStateEnum.WindowsServiceState value, string defaultValue)
		{
			return EnumCache.GetDescription(value,defaultValue);
		}

		public static string GetDescription(WindowsServiceStateEnum.WindowsServiceState value)
		{
			return EnumCache.GetDescription(value,string.Empty);
		}

		/// <summary>
		/// LoadDescriptions runs first so that every defined state is present. The returned
		/// Hashtable is a copy, so changes to it do not reach the cache.
		/// </summary>
		public static System.Collections.IDictionary GetAllDescriptions()
		{
			EnumCache.LoadDescriptions();
			return EnumCache.CachedDescriptions;
		}

		public static WindowsServiceStateEnum.WindowsServiceState FromDescription( string description )
		{
			return EnumCache.FromDescription(description);
		}

		/// <summary>
		/// Returns the text of the first DescriptionAttribute. It returns null when the member is
		/// null, has no such attribute, or has empty text, so an empty description counts as none.
		/// </summary>
		private static string GetMemberDescription(System.Reflection.MemberInfo member, bool inherited)
		{
			string description = null;

			if (member != null)
			{
				object[] descriptions = member.GetCustomAttributes(typeof(DescriptionAttribute), inherited);
				if ((descriptions != null) && (descriptions.Length != 0))
				{
					// only take the first
					description = ((DescriptionAttribute)descriptions[0]).Description;
					if ((description != null) && description.Length == 0)
						description = null;
				}
			}

			return description;
		}

		/// <summary>   
		/// uses reflection and some statics to cache the type
		/// </summary>
		private class EnumCache
		{
			public static System.Collections.IDictionary CachedDescriptions
			{
				get { return new System.Collections.Hashtable(FieldDescriptions); }
			}
		
			/// <summary>
			/// The search compares the exact, case-sensitive description text and scans by
			/// reflection on every call without using the cache. Unknown text returns NOT_INSTALL.
			/// </summary>
			public static WindowsServiceStateEnum.WindowsServiceState FromDescription(string description)
			{
				foreach (System.Reflection.FieldInfo fi in EnumType.GetFields())
				{
					object[] atts = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
					if (atts != null && atts.Length > 0)
					{
						foreach (DescriptionAttribute att in atts)
						{
							if (att.Description.Equals(description))
								return (WindowsServiceStateEnum.WindowsServiceState) fi.GetValue(null);
						}
					}
				}
				return WindowsServiceStateEnum.WindowsServiceState.NOT_INSTALL;
			}

			public static string GetDescription(WindowsServiceStateEnum.WindowsServiceState value, string defaultValue)
			{
				string description = string.Empty;

				// The first lookup is unlocked. On a miss, the key is checked again under the lock
				// so that two threads do not both reflect over the same value.
				if (FieldDescriptions.ContainsKey(value))
					description = (string)FieldDescriptions[value];
				else
				{
					lock (FieldDescriptions)
					{
						if (FieldDescriptions.ContainsKey(value))
							description = (string)FieldDescriptions[value];
						else
						{
							// An undefined value such as 7 has the ToString "7", GetField returns
							// null for it, and a null description is cached.
							System.Reflection.FieldInfo fi = EnumType.GetField(value.ToString());
							description = GetMemberDescription(fi, false);

							// Null descriptions are stored too, so a later ContainsKey hit skips
							// reflection even for a value that has no description.
							FieldDescriptions[value] = description;
						}
					}
				}
				return Common.DetermineValueHelper.NullVal.IfNullStringVal(description,defaultValue);
			}

			public static void LoadDescriptions()
			{
				lock (FieldDescriptions)
				{
					System.Reflection.FieldInfo[] fields = EnumType.GetFields();
					if (fields != null)
					{
						for (int i = 0; i < fields.Length; i++)
						{
							System.Reflection.FieldInfo fi = fields[i];

							// An enum type also exposes the instance field value__, which holds
							// the underlying value. Only the static fields are named states, so
							// this flag test skips value__.
							if ((System.Reflection.FieldAttributes.Static & fi.Attributes) != 0)
							{
								WindowsServiceStateEnum.WindowsServiceState value = (WindowsServiceStateEnum.WindowsServiceState) fi.GetValue(null);
								if (!FieldDescriptions.ContainsKey(value))
									FieldDescriptions[value] = GetMemberDescription(fi, false);
							}
						}
					}
				}
			}

			static readonly Type EnumType = typeof(WindowsServiceStateEnum.WindowsServiceState);

			static readonly System.Collections.Hashtable FieldDescriptions =
				new System.Collections.Hashtable();		
		}
	}
	#endregion
}
