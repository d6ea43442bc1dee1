/*
 * Turns a loosely typed value into DomainDataFileType or ValueObjectStatus; both methods follow
 * one rule and return Nil instead of throwing.
 */
namespace DisseminateValidationManager.ValueObjects
{
	using System;
	using Common.NumericHelper;

	/// <summary>
	/// Convert to enum/string/int/etc value
	/// </summary>
	public sealed class ConvertEnumHelper
	{
		#region ConvertEnumHelper
		/// <summary>
		/// Private constructor; only the static methods are used.
		/// </summary>
		private ConvertEnumHelper()
		{		
		}
		#endregion

		#region Helpful Methods
        
		/// <summary>
		/// convert to domain file type
		/// </summary>
		public static DomainDataFileType CovertToDomainDataFileType(object arg)
		{
			// A string is parsed as a member name ignoring case, or as a number when
			// CheckNumeric.IsNumeric accepts it; Int16, Int32 and Int64 values are cast. Null,
			// other types, unknown names and numbers beyond Int32 (Convert.ToInt32 throws
			// OverflowException) all give Nil. A number with no matching member is cast without a
			// check.
			try
			{
				if (arg is string)
				{
					string strFileType = arg.ToString();

					if (!CheckNumeric.IsNumeric(strFileType))
						return (DomainDataFileType)Enum.Parse(typeof(DomainDataFileType), arg.ToString(), true);
					else
						return (DomainDataFileType)Convert.ToInt32(strFileType);
				}
				else if (arg is System.Int32 || arg is System.Int64 || arg is System.Int16)
				{
					return (DomainDataFileType)Convert.ToInt32(arg);
				}
				else
					return DomainDataFileType.Nil;
			}
			catch
			{
				return DomainDataFileType.Nil;
			}
		}

		/// <summary>
		/// convert to value object status
		/// </summary>
		public static ValueObjectStatus CovertToValueObjectStatus(object arg)
		{
			// Follows the same rule as CovertToDomainDataFileType and returns
			// ValueObjectStatus.Nil on any failure.
			try
			{
				if (arg is string)
				{
					string strFileType = arg.ToString();

					if (!CheckNumeric.IsNumeric(strFileType))
						return (ValueObjectStatus)Enum.Parse(typeof(ValueObjectStatus), arg.ToString(), true);
					else
						return (ValueObjectStatus)Convert.ToInt32(strFileType);
				}
				else if (arg is System.Int32 || arg is System.Int64 || arg is System.Int16)
				{
					return (ValueObjectStatus)Convert.ToInt32(arg);
				}
				else
					return ValueObjectStatus.Nil;
			}
			catch
			{
				return ValueObjectStatus.Nil;
			}
		}

		#endregion
	}
}
