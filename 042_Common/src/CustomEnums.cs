/*
 * Collects the enums shared across the program in a serializable holder that cannot be
 * instantiated, plus one converter per enum that turns a loosely typed value into that enum. Every
 * converter takes the same path. A string that NumericHelper.CheckNumeric.IsNumeric judges
 * non-numeric is parsed by member name, ignoring case. A numeric string, int, long or short goes
 * through Convert.ToInt32 and is cast. Any other type, or any exception, yields that enum's
 * default member. The cast does not check range, so a number with no matching member comes back as
 * an unnamed value.
 */
namespace Common
{
	using System;


	// important for serializaion
	[Serializable]
	public class CustomEnums
	{
		/// <summary>
		/// Private, so the class serves only as a container for the nested enums and static
		/// converters.
		/// </summary>
		private CustomEnums()
		{
		}

		[Serializable]
		public enum RoundBehaviour
		{
			CommonRound = 0,
			FullDecimalRound,
		}

		[Serializable]
		public enum RoundingPolicy
		{
			NormalRounding = 0,
			RoundUp,
			RoundDown,
			RoundToNearestInteger
		}

		[Serializable]
		public enum EditModeEnum
		{
			NIL = 0,
			AddNew,
			AddNewFromCopy,
			Edit,
			Delete,
			View,
			Print,
			Save,
			Undo
		}

		[Serializable]
		public enum DataSourceType
		{
			/// <summary>
			/// With no explicit values, NotDefined is 0 and DataView is 3.
			/// </summary>
			NotDefined,
			DataTable,
			DataSet,
			DataView
		}

		[Serializable]
		public enum InstanceStatus
		{
			NIL = 0,
			IsAdded,
			IsEdited,
			IsMarkedToDelete,
			IsDeleted
		}

		[Serializable]
		public enum SearchGridColumnAdjustment
		{
			/// <summary>
			/// Numbering starts at 1, so 0, the default of a field of this type, has no name; the
			/// converter's fallback is AutoColumnAdjustment, not 0.
			/// </summary>
			AutoColumnAdjustment = 1,
			UserDefinedColumnAdjustment = 2,
		}

		[Serializable]
		public enum SearchColumnDataType
		{
			UnSpecifiedType,
			StringType,
			DateTimeType,
			IntgerType,
			NumericType,
			CharType,
			NCharType,
			NStringType,
			TimeStampType,
			MoneyType,
			DecimalType
		}

		[Serializable]
		public enum DBConnectEnum
		{
			/// <summary>
			/// Members after NIL are numbered by position, so integer input maps by order: 3 gives
			/// MS_SQL and 5 gives MS_ACCESS. Inserting or reordering members changes what stored
			/// numbers mean.
			/// </summary>
			NIL = 0,
			MS_SQL_OLE_ODBC,
			MS_SQL_OLEDB,
			MS_SQL,
			MS_SQL_CLIENT,
			MS_ACCESS,
			MS_ACCESS_OLEDB,
			VFP_DBC,
			VFP_DBF,
			VFP_OLEDB,
			MS_EXCEL,
			MS_EXCEL_OLEDB,
			MYSQL_OLEDB,
			MYSQL_ODBC,
			ORACLE_OLEDB,
			ORACLE_OLEDB_TRUSTED,
			ORACLE_ODBC,
			ORACLE_CLIENT,
			MS_ORACLE_CLIENT,
			MS_ORACLE_OLEDB,
			MS_ORACLE_OLEDB_TRUSTED,
			MS_ORACLE_ODBC,
			DSN,
			TEXT,
			ODBC, 
			OLEDB,
			FIREBIRD_CLIENT
		}


		public static CustomEnums.DBConnectEnum CovertToDBConnectEnum(object arg)
		{
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						// Enum.Parse with ignoreCase true, so "ms_access" gives MS_ACCESS; an
						// unknown name throws and is caught below, returning NIL.
						return (CustomEnums.DBConnectEnum)(Enum.Parse(typeof(CustomEnums.DBConnectEnum), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.DBConnectEnum)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					// A long outside the int range makes Convert.ToInt32 throw OverflowException,
					// which ends in NIL; an in-range value such as 99 is cast as is and returned
					// as an unnamed enum value.
					return (CustomEnums.DBConnectEnum)Convert.ToInt32(arg);
				}

				// Reached for null and for types not tested above, such as byte or decimal.
				return CustomEnums.DBConnectEnum.NIL;
			}
			catch
			{
				return CustomEnums.DBConnectEnum.NIL;
			}
		}
		/// <summary>
		/// Fallback is NotDefined, which is also what a numeric 0 yields.
		/// </summary>
		public static CustomEnums.DataSourceType CovertToDataSourceType(object arg)
		{
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						return (CustomEnums.DataSourceType)(Enum.Parse(typeof(CustomEnums.DataSourceType), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.DataSourceType)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.DataSourceType)Convert.ToInt32(arg);
				}

				return CustomEnums.DataSourceType.NotDefined;
			}
			catch
			{
				return CustomEnums.DataSourceType.NotDefined;
			}
		}
		/// <summary>
		/// Fallback is NIL; "edit" parses to Edit, and numeric 3 also gives Edit.
		/// </summary>
		public static CustomEnums.EditModeEnum CovertToEditModeEnum(object arg)
		{
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{						
						return (CustomEnums.EditModeEnum)(Enum.Parse(typeof(CustomEnums.EditModeEnum), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.EditModeEnum)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.EditModeEnum)Convert.ToInt32(arg);
				}

				return CustomEnums.EditModeEnum.NIL;
			}
			catch
			{
				return CustomEnums.EditModeEnum.NIL;
			}
		}

		/// <summary>
		/// Same conversion path; an unknown name, an unhandled type or a failed conversion gives
		/// AutoColumnAdjustment.
		/// </summary>
		public static CustomEnums.SearchGridColumnAdjustment CovertToSearchGridColumnAdjustment(object arg)
		{
			
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						return (CustomEnums.SearchGridColumnAdjustment)(Enum.Parse(typeof(CustomEnums.SearchGridColumnAdjustment), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.SearchGridColumnAdjustment)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.SearchGridColumnAdjustment)Convert.ToInt32(arg);
				}

				return CustomEnums.SearchGridColumnAdjustment.AutoColumnAdjustment;
			}
			catch
			{
				return CustomEnums.SearchGridColumnAdjustment.AutoColumnAdjustment;
			}
		}

		/// <summary>
		/// Same path with UnSpecifiedType as the fallback; numeric input maps by position, so 2
		/// gives DateTimeType.
		/// </summary>
		public static CustomEnums.SearchColumnDataType CovertToSearchColumnDataType(object arg)
		{
			
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						return (CustomEnums.SearchColumnDataType)(Enum.Parse(typeof(CustomEnums.SearchColumnDataType), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.SearchColumnDataType)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.SearchColumnDataType)Convert.ToInt32(arg);
				}

				return CustomEnums.SearchColumnDataType.UnSpecifiedType;
			}
			catch
			{
				return CustomEnums.SearchColumnDataType.UnSpecifiedType;
			}
		}

		/// <summary>
		/// Converts to RoundBehaviour, falling back to CommonRound; "1" or 1 gives
		/// FullDecimalRound.
		/// </summary>
		public static CustomEnums.RoundBehaviour CovertToSearchRoundBehaviour(object arg)
		{
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						return (CustomEnums.RoundBehaviour)(Enum.Parse(typeof(CustomEnums.RoundBehaviour), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.RoundBehaviour)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.RoundBehaviour)Convert.ToInt32(arg);
				}

				return CustomEnums.RoundBehaviour.CommonRound;
			}
			catch
			{
				return CustomEnums.RoundBehaviour.CommonRound;
			}
		}

		/// <summary>
		/// Converts to RoundingPolicy with NormalRounding as the fallback; 3 gives
		/// RoundToNearestInteger.
		/// </summary>
		public static CustomEnums.RoundingPolicy CovertToSearchRoundingPolicy(object arg)
		{
			try
			{
				if (arg is string)
				{
					if (NumericHelper.CheckNumeric.IsNumeric(arg.ToString()) == false)
					{
						return (CustomEnums.RoundingPolicy)(Enum.Parse(typeof(CustomEnums.RoundingPolicy), arg.ToString(), true));
					}
					else
					{
						return (CustomEnums.RoundingPolicy)Convert.ToInt32(arg);
					}
				}
				else if (arg is int || arg is long || arg is short)
				{
					return (CustomEnums.RoundingPolicy)Convert.ToInt32(arg);
				}

				return CustomEnums.RoundingPolicy.NormalRounding;
			}
			catch
			{
				return CustomEnums.RoundingPolicy.NormalRounding;
			}
		}
	}
}
