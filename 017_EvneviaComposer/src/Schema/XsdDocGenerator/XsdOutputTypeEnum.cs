/*
 * Wraps the XsdOutputFileType enum in a class that cannot be instantiated.
 * CovertToXsdOutputFileType accepts a member name (case-insensitive), a numeric string, or an int,
 * long or short. Any other argument type, and any parse or conversion failure, gives NIL.
 */
namespace Evnevia.Composer.Schema.XsdDocGenerator 
{
	using System;
	using System.ComponentModel;


	public class XsdOutputTypeEnum
	{
		private XsdOutputTypeEnum(){}
		public enum XsdOutputFileType 
		{
			[Description("None reference")]
			NIL	=	0,
			[Description("Adobe Acrobat PDF file")]
			Pdf   =    1,
			[Description("Microsoft Word document file")]
			Doc   =    2,
			[Description("Html file")]
			Html  =    3,	
		}
		public static XsdOutputFileType CovertToXsdOutputFileType(object arg) 
		{
			try
			{
				if (arg is string) 
				{
					string strType = arg.ToString();
					// Numbers are cast without checking them against the members, so "7" or 7
					// gives an undefined value 7, not NIL.
					if (!Common.NumericHelper.CheckNumeric.IsNumeric(strType))
						return (XsdOutputTypeEnum.XsdOutputFileType) System.Enum.Parse(typeof (XsdOutputTypeEnum.XsdOutputFileType), arg.ToString(),true);
					else
						return (XsdOutputTypeEnum.XsdOutputFileType) Convert.ToInt32(strType) ;
				}
				else if (arg is int || arg is Int64 || arg is Int16)
					return (XsdOutputTypeEnum.XsdOutputFileType) Convert.ToInt32(arg) ;
				return XsdOutputTypeEnum.XsdOutputFileType.NIL;
			}
			catch
			{
				return XsdOutputTypeEnum.XsdOutputFileType.NIL;
			}
		}
	}



}
