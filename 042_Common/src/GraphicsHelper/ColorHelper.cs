using System;
using System.Drawing;
using System.ComponentModel;
using Common.StringHelper;
using Common.NumericHelper;

namespace Common.GraphicsHelper
{
	/// <summary>
	/// ColorHelper
	/// </summary>
	public class ColorHelper
	{
		private ColorHelper()
		{
		}

		/// <summary>
		/// ColorNameExist
		/// </summary>
		/// <param name="strColorName"></param>
		/// <returns></returns>
		public static bool ColorNameExist(String strColorName) 
		{
			bool blnColorExist = false;

			try 
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strColorName))
				{
					if (strColorName.Length > 0) 
					{
						// Get the type descriptor for the Color class.
						TypeConverter conv  = TypeDescriptor.GetConverter(typeof(Color)); 

						// The GetStandardValues method retrieves a collection of  all possible colors. This method does NOT retrieve custom colors   that have been added to the system's color dialog box.
						foreach(Color c in conv.GetStandardValues())
						{
							// Compares the converter's own string form of each colour, so the
							// accepted names are exactly those the Color converter produces.
							if (String.Equals(conv.ConvertToString(c).ToLower().Trim(), strColorName.ToLower().Trim()))
							{
								blnColorExist = true;
								break;
							}
						}
					}
				}

				return blnColorExist;
			} 
			catch (Exception) 
			{
				throw;
			}
			finally 
			{
			}
		}
		
		/// <summary>
		/// SetColorFromName
		/// </summary>
		/// <param name="strColorName"></param>
		/// <returns></returns>
		public static Color SetColorFromName(String strColorName)
		{
			String strNewColorName = string.Empty;
			Color c = Color.Empty;

			try
			{
				if (ColorNameExist(strColorName))
					strNewColorName = strColorName.Trim();

				c = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(strNewColorName);
				return c;
			}
			catch (Exception) 
			{
				throw;
			}
		}

		/// <summary>
		/// color value are specified from 0 (for completely transparent) to 255 (for completely opaque). 
		/// An alpha color is just a standard color plus an opacity value. The opacity value defines the ratio of color blending. 
		/// </summary>
		/// <param name="intAlpha"></param>
		/// <param name="strColorName"></param>
		/// <returns></returns>
		public static Color SetColorAlphaBendFromName(int intAlpha, String strColorName)
		{
			String strNewColorName = string.Empty;

			try
			{
				if (ColorNameExist(strColorName))
					strNewColorName = strColorName.Trim();

				// Color.FromArgb throws ArgumentException when intAlpha is outside 0 to 255.
				Color c = Color.FromArgb(intAlpha, (Color)TypeDescriptor.GetConverter(typeof(Color))
					.ConvertFromString(strNewColorName));

				return c;
			}
			catch (Exception) 
			{
				throw;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="strColor1"></param>
		/// <param name="strColor2"></param>
		/// <param name="strColor3"></param>
		/// <param name="strColor4"></param>
		/// <returns></returns>
		public static Color SetColorAlphaBendFromName(String strColor1, String strColor2, String strColor3, String strColor4)
		{
			String strNewColor1 = string.Empty;
			String strNewColor2 = string.Empty;
			String strNewColor3 = string.Empty;
			String strNewColor4 = string.Empty;

			try
			{
				if (ColorNameExist(strColor1))
					strNewColor1 = strColor1.Trim();
				if (ColorNameExist(strColor2))
					strNewColor2 = strColor2.Trim();
				if (ColorNameExist(strColor3))
					strNewColor3 = strColor3.Trim();
				if (ColorNameExist(strColor4))
					strNewColor4 = strColor4.Trim();

				// The named colours supply, in order, the alpha, red, green and blue components
				// (each 0 to 255) passed to this overload of FromArgb.
				Color c = Color.FromArgb
				(
					((Color)TypeDescriptor.GetConverter(typeof(Color))
					.ConvertFromString(strNewColor1)).A,
					((Color)TypeDescriptor.GetConverter(typeof(Color))
					.ConvertFromString(strNewColor2)).R,
					((Color)TypeDescriptor.GetConverter(typeof(Color))
					.ConvertFromString(strNewColor3)).G, 
					((Color)TypeDescriptor.GetConverter(typeof(Color))
					.ConvertFromString(strNewColor4)).B
				);

				return c;
			}
			catch (Exception) 
			{
				throw;
			}
		}
			
		/// <summary>
		/// get the color from a Win32 color value
		/// </summary>
		/// <param name="intColor"></param>
		/// <returns></returns>
		public static Color ColorFromWIN32ColorName(int intColor)
		{
			try
			{
				// Negative input is made positive before conversion.
				intColor = Math.Abs(intColor);
				return System.Drawing.ColorTranslator.FromWin32(intColor);
			}
			catch (Exception)
			{
				throw;
			}
		}
	
		/// <summary>
		/// get the color from an HTML color name
		/// </summary>
		/// <param name="strColor"></param>
		/// <returns></returns>
		public static Color ColorFromHTMLColorName(String strColor)
		{
			try
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strColor))
				{
					if (strColor.Length > 0)
						return System.Drawing.ColorTranslator.FromHtml(strColor);
					else
						return Color.Empty;
				}
				else
					return Color.Empty;
			}
			catch (Exception) 
			{
				throw;
			}
		}

		/// <summary>
		/// GetColorFromName
		/// </summary>
		/// <param name="colorName"></param>
		/// <returns></returns>
		public static Color GetColorFromName(String colorName)
		{
			try
			{
				Color c = Color.Empty;
				if (CheckNumeric.IsNumeric(colorName))
					c = ColorFromWIN32ColorName(Convert.ToInt32(colorName));
				else
				{
					c = SetColorFromName(colorName);
					//Check HTML color as well
					if (c == Color.Empty)
						c = ColorFromHTMLColorName(colorName);
				}

				return c;
			}
			catch
			{
				return Color.Empty;
			}
		}
		
		/// <summary>
		/// ToHTMLColorName
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static String ToHTMLColorName(Color c)
		{
			try
			{
				if (!c.IsEmpty)
					return System.Drawing.ColorTranslator.ToHtml(c);
				else
					return string.Empty;
			}
			catch (Exception) 
			{
				throw;
			}
		}
	
		/// <summary>
		/// ToWin32ColorValue
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static int ToWin32ColorValue(Color c)
		{
			try
			{
				if (!c.IsEmpty)
					return System.Drawing.ColorTranslator.ToWin32(c);
				// An empty colour maps to 0, which is the same value black gives, so the two
				// cannot be told apart from the result.
				return 0;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
