using System;
using System.Drawing;
using Common.StringHelper;
using Common.NumericHelper;

namespace Common.GraphicsHelper
{
	/// <summary>
	/// FontHelper
	/// </summary>
	public class FontHelper
	{
		private FontHelper()
		{
		}

		/// <summary>
		/// CheckDefaultFontFamily
		/// </summary>
		/// <param name="strFontFamily"></param>
		/// <returns></returns>
		public static FontFamily CheckFontFamily(String strFontFamily)
		{
			FontFamily ffNewFontFamily;

			try
			{
				ffNewFontFamily = new FontFamily(strFontFamily);
			}
			catch (ArgumentException)
			{
				ffNewFontFamily = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
			}

			return ffNewFontFamily;
		}

		/// <summary>
		/// SetupFontClass - Font.FontClass
		/// </summary>
		/// <param name="strFont">font family name</param>
		/// <param name="intFontSize">font size</param>
		/// <returns>Font.FontClass</returns>
		public static Font SetupFontClass(string strFont, int intFontSize)
		{
			Font fontClass = null;

			try
			{
				fontClass = new Font(CheckFontFamily(strFont), intFontSize);
				return fontClass; 
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// SetupFontClass - Font.FontClass
		/// </summary>
		/// <param name="strFont">font family name</param>
		/// <param name="sngFontSize">font size</param>
		/// <returns>Font.FontClass</returns>
		public static Font SetupFontClass(string strFont, float sngFontSize)
		{
			Font fontClass = null;

			try
			{
				fontClass = new Font(CheckFontFamily(strFont), sngFontSize);
				return fontClass; 
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// SetupFontStyle - Font.FontClass
		/// When set more than one style, please use "|" to add another, i.e. FontStyle.Underline | FontStyle.Bold | FontStyle.Italic. 
		/// </summary>
		/// <param name="strFont">font family name</param>
		/// <param name="intFontSize">font size</param>
		/// <param name="FontStyle">FontStyle</param>
		/// <returns>Font.FontClass</returns>
		public static Font SetupFontClass(string strFont, int intFontSize, FontStyle FontStyle)
		{
			Font fontClass = null;

			try
			{
				fontClass = new Font(CheckFontFamily(strFont), intFontSize, FontStyle);
				return fontClass; 
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// SetupFontStyle - Font.FontClass
		/// When set more than one style, please use "|" to add another, i.e. FontStyle.Underline | FontStyle.Bold | FontStyle.Italic. 
		/// </summary>
		/// <param name="strFont">font family name</param>
		/// <param name="sngFontSize">font size</param>
		/// <param name="FontStyle">FontStyle</param>
		/// <returns>Font.FontClass</returns>
		public static Font SetupFontClass(string strFont, float sngFontSize, FontStyle FontStyle)
		{
			Font fontClass = null;

			try
			{
				fontClass = new Font(CheckFontFamily(strFont), sngFontSize, FontStyle);
				return fontClass; 
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// SetupFontStyle - Font.FontClass
		/// The style names may be combined in one string, i.e. "bold underline". 
		/// But it depends on the current font-type which support these style, if not, return current style only.
		/// </summary>
		/// <param name="strFont">font family name</param>
		/// <param name="sngFontSize">font size</param>
		/// <param name="fontStyle">FontStyle, String</param>
		/// <returns>Font.FontClass</returns>
		public static Font SetupFontClass(string strFont, float sngFontSize, string fontStyle)
		{
			Font fontClass = null;

			try
			{	
				fontClass = SetupFontClass(strFont, sngFontSize);

				if (fontClass != null)
				{
					if (!CheckNullEmptyString.IsNullEmptyString(fontStyle))
						DetermineFontStyle(fontStyle, ref fontClass);
				}
				
				return fontClass; 
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// DetermineFontStyle
		/// Adds the styles named in the string to the font, as far as the font family supports them.
		/// </summary>
		/// <param name="strFontStyle">FontStyle, String</param>
		/// <param name="font">Font to restyle; replaced by the new font, or null on failure</param>
		public static void DetermineFontStyle(string strFontStyle, ref Font font)
		{
			Font fontClass = null;
		  
			FontStyle fontStyle = FontStyle.Regular;
			FontFamily fontFamily = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(strFontStyle) 
					&& font != null)
				{	
					fontFamily = font.FontFamily;
					// Styles are added to the font's existing style, never removed.
					fontStyle = font.Style;

					string strFontStyleName = strFontStyle.ToLower().Trim();

					if (strFontStyleName.IndexOf("bold") >= 0 
						&& fontFamily.IsStyleAvailable(FontStyle.Bold))
						fontStyle = fontStyle | FontStyle.Bold;
					
					if (strFontStyleName.IndexOf("italic") >= 0 
						&& fontFamily.IsStyleAvailable(FontStyle.Italic))
						fontStyle = fontStyle | FontStyle.Italic;
					
					// Regular is the zero flag, so OR-ing it changes nothing.
					if (strFontStyleName.IndexOf("regular") >= 0 
						&& fontFamily.IsStyleAvailable(FontStyle.Regular))
						fontStyle = fontStyle | FontStyle.Regular;
					
					if (strFontStyleName.IndexOf("strikeout") >= 0 
						&& fontFamily.IsStyleAvailable(FontStyle.Strikeout))
						fontStyle = fontStyle | FontStyle.Strikeout;
					
					if (strFontStyleName.IndexOf("underline") >= 0 
						&& fontFamily.IsStyleAvailable(FontStyle.Underline))
						fontStyle = fontStyle | FontStyle.Underline;


					fontClass = new Font(fontFamily, font.Size, fontStyle);
					
					if (font != null)
					{
						font.Dispose();
						font = null;
					}

					font = fontClass;
				}
				else
					font = null;
			}
			catch
			{
				font = null;
			}
		}
	}
}
