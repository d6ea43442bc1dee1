/*
 * Reports through reflection whether a type has an event with a given name, by default among
 * public and non-public instance events.
 */
using System;
using System.Reflection;

namespace Common.DelegateEventHelper
{
	/// <summary>
	/// Summary description for DelegateEventChecker.
	/// </summary>
	public sealed class DelegateEventChecker
	{
		private DelegateEventChecker()
		{
		}

		public static bool IsEventDeclared(Type t,string eventName)
		{
			BindingFlags bFlags = (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

			return IsEventDeclared(t,eventName,bFlags);
		}
		/// <param name="t">type of object</param>
		public static bool IsEventDeclared(Type t,string eventName, BindingFlags bFlags)
		{
			// Static events are not matched with the default flags; a null eventName makes
			// GetEvent throw.
			EventInfo eInfo	= t.GetEvent(eventName, bFlags);
			
			return eInfo == null ? false : true;
		}
	}
}
