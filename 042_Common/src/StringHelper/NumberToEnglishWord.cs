using System;

namespace Common.StringHelper
{
	/// <summary>
	/// Convert a number into English Words.
	/// </summary>
	/// <remarks>Only works with integers containing up to 15 digits.</remarks>
	[Serializable()]
	public class NumberToEnglishWord
	{
		#region "Constructors/Destructors"

		/// <summary>
		/// Create the NumberToEnglishWord and assigns an input arguments.  
		/// </summary>
		private NumberToEnglishWord()
		{
		}

		#endregion//"Constructors/Destructors"

		#region "Public Methods" 

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">Specified value.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1345.75
		///			MyString = NumberToWord(MyVar)
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1345.75;
		///			MyString = NumberToWord(MyVar);
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1345.75;
		///			MyString = NumberToWord(MyVar);
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1345.75;
		///			MyString = NumberToWord(MyVar);
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num)
		{
			return NumberToWord(num, NumberToEnglishWordEnum.EnglishFractionType.PureDecimalNumber);
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="fracType">input fraction type.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1354.5
		///			MyString = NumberToWord(MyVar, _
		///			EnglishFractionType.Cent, "Accion", "Acciones")
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num, NumberToEnglishWordEnum.EnglishFractionType fracType)
		{
			return NumberToWord(num, fracType, string.Empty);
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="fracType">input fraction type.</param>
		/// <param name="undNameSing">input type name is singular.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1354.5
		///			MyString = NumberToWord(MyVar, _
		///			EnglishFractionType.Cent, "Accion", "Acciones")
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num, NumberToEnglishWordEnum.EnglishFractionType fracType, string undNameSing)
		{
			return NumberToWord(num, fracType, undNameSing, string.Empty);
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="fracType">input fraction type.</param>
		/// <param name="undNameSing">input type name is singular.</param>
		/// <param name="undNamePlur">input type name is plural.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1354.5
		///			MyString = NumberToWord(MyVar, _
		///			EnglishFractionType.Cent, "Accion", "Acciones")
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num, NumberToEnglishWordEnum.EnglishFractionType fracType, string undNameSing, string undNamePlur)
		{
			return NumberToWord(num, fracType, undNameSing, undNamePlur, true);
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="fracType">input fraction type.</param>
		/// <param name="undNameSing">input type name is singular.</param>
		/// <param name="undNamePlur">input type name is plural.</param>
		/// <param name="undMasc">indicate masculine or not.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1354.5
		///			MyString = NumberToWord(MyVar, _
		///			EnglishFractionType.Cent, "Accion", "Acciones")
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num, NumberToEnglishWordEnum.EnglishFractionType fracType, string undNameSing, string undNamePlur, bool undMasc)
		{
			return NumberToWord(num, fracType, undNameSing, undNamePlur, undMasc, true, false);
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Converts an input value into English Words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="fracType">input fraction type.</param>
		/// <param name="undNameSing">input type name is singular.</param>
		/// <param name="undNamePlur">input type name is plural.</param>
		/// <param name="undMasc">indicate masculine or not.</param>
		/// <param name="oneThousand">Convert text 'one thousand' to 'thousand' or not.</param>
		/// <param name="comBetTh">Connect number between thousands line by ',' or blank.</param>
		/// <returns>The number of English words.</returns>
		/// <example>This sample shows how to call the NumberToWord function.
		/// <code>
		/// [Visual Basic] 
		///		Private Sub Form_Load()
		///			Dim MyVar As Double
		///			Dim MyString As String
		///			MyVar = 1354.5
		///			MyString = NumberToWord(MyVar, _
		///			EnglishFractionType.Cent, "Accion", "Acciones")
		///		End Sub
		/// [C#]
		///		private void Form_Load()
		///		{
		///			double MyVar;
		///			string MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [C++]
		///		private:
		///		void Form_Load()
		///		{
		///			double MyVar;
		///			String* MyString;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// [JScript]
		///		private function Form_Load()
		///		{
		///			var MyVar : double;
		///			var MyString : String;
		///			MyVar = 1354.5;
		///			MyString = NumberToWord(MyVar, 
		///			EnglishFractionType.Cent, "Accion", "Acciones");
		///		}
		/// </code>
		/// </example>
		public static string NumberToWord(double num, NumberToEnglishWordEnum.EnglishFractionType fracType, 
							string undNameSing, string undNamePlur, bool undMasc, bool oneThousand, bool comBetTh)
		{
			string numText = string.Empty;
			string decimalText = string.Empty;
			string denominatorText = string.Empty;
			string denomiNameText = string.Empty;
			int decimalCount = 0;
			int decimalPosition = 0;
			long intNum = 0;
			string retVal = string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(System.Byte.MaxValue);


			// Inputs above 1,000,000,000,000,000 or below zero are rejected, so negative amounts
			// never reach the spelling code and the integral part always fits the fifteen-digit
			// picture used by SpellNumberValue.
			if (num > 1000000000000000d || num < 0d)
				throw new ArgumentOutOfRangeException("Converted number is out of range !");
		
			//convert name singular and plural to lower case and add last character 's'
			//if plural name is not set.
			PrepareNameSingAndPlur(ref undNameSing, ref undNamePlur);

			//Integral Part
			intNum = (long)num;
			// An integral part of zero spells as an empty string, not "zero"; each branch below
			// supplies "zero" or "no" itself when both parts come out empty.
			numText = SpellNumberValue(intNum, undMasc, oneThousand, comBetTh);

			//Fractional Part
			if (fracType == NumberToEnglishWordEnum.EnglishFractionType.Nil 
				&& Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing))
				fracType = NumberToEnglishWordEnum.EnglishFractionType.PureDecimalNumber;
			// With NoSet the type is chosen from the unit name: no name gives a pure decimal
			// reading, a name gives a currency reading with cents.
			if (fracType == NumberToEnglishWordEnum.EnglishFractionType.Nil 
				&& !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing))
				fracType = NumberToEnglishWordEnum.EnglishFractionType.Cent;
			switch (fracType)
			{
				case NumberToEnglishWordEnum.EnglishFractionType.Cent:
					// Rounding through the "0.00" text gives two-place cents, so 1354.505 becomes
					// 1354.51 before the cents are taken; num2 may also round up a whole unit,
					// e.g. 0.999 becomes 1.00.
					double num2 = double.Parse(num.ToString("0.00"));
					intNum = (long)num2;
					numText = SpellNumberValue(intNum, undMasc, oneThousand, comBetTh);
					// The cents difference is passed as a double such as 50.0 for 1354.5;
					// SpellNumberValue formats it to whole digits, so floating error below half a
					// cent is rounded away by that format.
					decimalText = SpellNumberValue((num2-intNum)*100d, true, oneThousand, comBetTh);
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText)
						&& Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(decimalText)) 
						numText = "zero";

					if (sb.Length>0) 
						sb.Length = 0;
					// Below one unit the unit name is left out here, except for exactly zero,
					// which gets the plural name, e.g. "zero dollars"; the block at 396 handles
					// the "no ... and" wording.
					if (num2 < 1d)
					{
						if (num2==0)
							sb.AppendFormat(" {0}", undNamePlur);
					}
					else
					{
						if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing) &&
							!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) && 
							!String.Equals(numText.Substring(numText.Length-1,1), " "))
							sb.Append(" ");
						// Exactly one whole unit takes the singular name; every other count,
						// including 2 and 1000, takes the plural.
						sb.Append(intNum == 1 ? undNameSing : undNamePlur);
						if ((num2-intNum) != 0) sb.Append(" and ");
					} 
					denomiNameText = sb.ToString();
					// The cent count here is cut from the unrounded num, so it can differ from the
					// rounded num2 used for the words; only a count of exactly 1 takes "cent".
					denominatorText = (num2 == intNum ? string.Empty : (long)(num*100) - (long)num*100 == 1 ? " cent" : " cents");
					
					// When there is a plural name and either part is empty, the empty part is
					// spelled "no": 5.00 gives "five dollars and no cents", and 0.25 gives "no
					// dollars and twenty-five cents".
					if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNamePlur))
						if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) ||
							Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(decimalText))
						{
							if (sb.Length>0) 
								sb.Length = 0;
							if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(decimalText))
							{
								if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText))
									sb.Append(" and ");
								sb.Append("no");
								decimalText = sb.ToString();
								denominatorText = " cents";
							}
							if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText))
							{
								numText = "no";
								denomiNameText = string.Format(" {0} and ", undNamePlur);
							}
						}	

					retVal = numText + denomiNameText + decimalText + denominatorText;
					break;
				case NumberToEnglishWordEnum.EnglishFractionType.Percent:
					if (sb.Length>0) 
						sb.Length = 0;
					if (num==intNum)
						sb.Append(numText);
					else
					{
						// Up to fifteen fraction digits are kept; only the digits after the point
						// are kept, so 12.05 leaves "05".
						decimalText = num.ToString("0.###############", System.Globalization.CultureInfo.InvariantCulture);
						decimalPosition = decimalText.IndexOf(".");
						if (decimalPosition>=0)
						{
							decimalText = "0" + decimalText.Substring(decimalPosition);
							decimalText = decimalText.Substring(2,decimalText.Length-2);
						}
						else
						{
							numText = SpellNumberValue(System.Convert.ToDouble(decimalText, System.Globalization.CultureInfo.InvariantCulture), undMasc, oneThousand, comBetTh);
							decimalText = string.Empty;
						}
						sb.Append(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) ? "zero" : numText);
						if (decimalText.Length > 0)
						{
							sb.Append(" point");
							// Each leading zero of the fraction is spoken on its own, because spelling
							// "05" as a number would drop it: 12.05 reads "twelve point zero five".
							for (int k = 0; String.Equals(decimalText.Substring(k,1), "0"); k++)
								sb.Append(" zero");
							sb.Append(" ");
							sb.Append(SpellNumberValue(System.Convert.ToDouble(decimalText),
								undMasc, oneThousand, comBetTh));
						}
					}
					if (sb.Length <= 0) 
						sb.Append("zero");
					if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing)) 
						sb.Append(" ");
					// Only exactly 1 takes the singular name; 1.5 and 0 take the plural.
					if (num == 1) 
						sb.Append(undNameSing);
					else
						sb.Append(undNamePlur);
					
					retVal = sb.ToString();
					break;
				case NumberToEnglishWordEnum.EnglishFractionType.PureDecimalNumber:
					if (sb.Length>0) 
						sb.Length = 0;
					if (num == intNum)
						decimalText = string.Empty;
					else
					{
						decimalText = num.ToString("0.###############", System.Globalization.CultureInfo.InvariantCulture);
						decimalPosition = decimalText.IndexOf(".");
						if (decimalPosition>=0)
							decimalText = "0" + decimalText.Substring(decimalPosition);
						else decimalText = string.Empty;
						decimalCount = decimalText.Length - 2;
						// The fraction length is rounded up to the next place that has a name: 4
						// or 5 digits become 6 (millionths), 7 or 8 become 9, and so on, while 1
						// to 3 keep their own names.
						if (decimalCount > 3 && decimalCount != 6 
							&& decimalCount != 9
							&& decimalCount != 12
							&& decimalCount != 15)
							decimalCount = (decimalCount/3)*3 + 3;
						if (decimalCount > 0)
						{
							// Padding to fifteen places supplies the trailing zeros that the
							// rounding at 466 needs: 0.0001 has four digits, becomes six, and
							// reads "one hundred millionths".
							decimalText = System.Convert.ToDouble(decimalText, System.Globalization.CultureInfo.InvariantCulture).ToString("0.000000000000000");
							decimalText = SpellNumberValue(System.Convert.ToDouble(decimalText.Substring(2,decimalCount)),
								true, oneThousand, comBetTh);
							denomiNameText = Common.DetermineValueHelper.DecodeValue.DecodeString(decimalCount,
								0, string.Empty,
								1, "tenth",
								2, "hundredth",
								3, "thousandth",
								4, string.Empty,
								5, string.Empty,
								6, "millionth",
								7, string.Empty,
								8, string.Empty,
								9, "billionth",
								10, string.Empty,
								11, string.Empty,
								12, "trillionth",
								13, string.Empty,
								14, string.Empty,
								15, "quadrillionth");
							// The plural "s" is dropped only when the fraction spells exactly
							// "one", e.g. "one tenth" but "three tenths".
							denomiNameText = " " + denomiNameText + (string.Compare(decimalText, "one", true)==0 ? string.Empty : "s");

						}
						else decimalText = string.Empty;
					}
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) 
						&& Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(decimalText)) 
						numText = "zero";
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing))
					{
						sb.Append(numText);
						if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) &&
							!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(decimalText))
							sb.Append(", and ");
						sb.Append(decimalText);
						sb.Append(denomiNameText);
					}
					else
					{
						if (num == 0 || num >= 1d)
						{
							if (num==0)
								sb.AppendFormat(" {0}", undNamePlur);
							else if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing) &&
								!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText) &&
								!String.Equals(numText.Substring(numText.Length-1,1), " "))
								sb.Append(" ");
							if (num!=0) sb.Append(intNum == 1 ? undNameSing : undNamePlur);
							if (num!=(long)num) sb.Append(" and ");
						}
						denominatorText = sb.ToString();
						sb.Length = 0;
						// With a unit name, a whole part is followed by its unit name and "and"
						// before the fraction, and an amount below one ends with the plural name.
						if (num < 1d && num != 0) 
							denomiNameText += " " + undNamePlur;

						sb.AppendFormat("{0}{1}{2}{3}", 
							numText, 
							denominatorText, 
							decimalText, 
							denomiNameText);
					}
					retVal = sb.ToString();
					break;
			}
			return retVal;
		}//EndOfFunc Of Function - NumberToWord

		/// <summary>
		/// Prepare the singular and plural type names.
		/// </summary>
		/// <param name="undNameSing">input type name is singular.</param>
		/// <param name="undNamePlur">input type name is plural.</param>
		private static void PrepareNameSingAndPlur(ref string undNameSing, ref string undNamePlur)
		{
			if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing))
				undNameSing = undNameSing.ToLower();
			if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNamePlur))
				undNamePlur = undNamePlur.ToLower();
			else if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(undNameSing))
				undNamePlur = Pluralize(undNameSing);
			else
				undNamePlur = string.Empty;
		}//EndOfFunc Of Function - PrepareNameSingAndPlur

		/// <summary>
		/// Spell any integer value into english words.
		/// </summary>
		/// <param name="num">input number.</param>
		/// <param name="undMasc">indicate masculine or not.</param>
		/// <param name="oneThousand">Convert text 'one thousand' to 'thousand' or not.</param>
		/// <param name="comBetTh">Connect number between thousands line by ',' or blank.</param>
		/// <returns>The integer value in english words.</returns>
		public static string SpellNumberValue(double num, bool undMasc, bool oneThousand, bool comBetTh)
		{
			string numText = string.Empty,
					veifText = string.Empty,
					billText = string.Empty,
					milText = string.Empty,
					thousText = string.Empty,
					unitsText = string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(System.Byte.MaxValue);
			bool correctedByte = false;

			if (comBetTh) correctedByte = false;
			
			// Zero returns an empty string, not "zero"; callers rely on this to detect an empty
			// part.
			if (num == 0d) return string.Empty;

			// The fixed fifteen-digit picture with group separators puts each three-digit group at
			// a known offset: 0-2 trillions, 4-6 billions, 8-10 millions, 12-14 thousands, 16-18
			// units. It assumes a comma group separator and num below 10^15.
			numText = num.ToString("000,000,000,000,000");
			veifText = numText.Substring(16,3);
			billText = numText.Substring(12,3);
			milText = numText.Substring(8,3);
			thousText = numText.Substring(4,3);
			unitsText = numText.Substring(0,3);

			sb.Append(ConvertThousandText(unitsText, undMasc));
			sb.Append(System.Convert.ToInt32(unitsText) > 0 ? " trillion" : string.Empty);
			sb.Append(
				!(comBetTh && (System.Convert.ToInt32(unitsText) > 0 && System.Convert.ToInt32(thousText) > 0)) 
				? (System.Convert.ToInt32(unitsText) > 0 && System.Convert.ToInt32(thousText) > 0 ? " " : string.Empty)
				: ", ");
			sb.Append(
				!(correctedByte && (System.Convert.ToInt32(unitsText) > 0 && System.Convert.ToInt32(thousText) > 0
				&& (System.Convert.ToInt32(thousText) < 100 || String.Equals(thousText.Substring(thousText.Length -2, 2), "00")))) 
				? string.Empty 
				: "and ");
			sb.Append(ConvertThousandText(thousText, undMasc));
			sb.Append(System.Convert.ToInt32(thousText) > 0 ? " billion" : string.Empty);
			sb.Append(
				!(comBetTh && (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) > 0 
				&& System.Convert.ToInt32(milText) > 0))
				? (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) > 0 
				&& System.Convert.ToInt32(milText) > 0 ? " " : string.Empty)
				: ", ");
			sb.Append(
				!(correctedByte && (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) > 0 
				&& System.Convert.ToInt32(milText) > 0
				&& (System.Convert.ToInt32(milText) < 100 || String.Equals(thousText.Substring(milText.Length -2, 2), "00")))) 
				? string.Empty 
				: "and ");
			sb.Append(ConvertThousandText(milText, undMasc));
			sb.Append(System.Convert.ToInt32(milText) > 0 ? " million" : string.Empty);
			sb.Append(
				!(comBetTh && (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) 
				+ System.Convert.ToInt32(milText) > 0) 
				&& System.Convert.ToInt32(billText) > 0)
				? ((System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) + System.Convert.ToInt32(milText) > 0) 
				&& System.Convert.ToInt32(billText) > 0 ? " " : string.Empty)
				: ", ");
			sb.Append(
				!(correctedByte && (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) 
				+ System.Convert.ToInt32(milText) > 0) 
				&& System.Convert.ToInt32(billText) > 0
				&& (System.Convert.ToInt32(billText) < 100 || String.Equals(billText.Substring(billText.Length -2, 2), "00"))) 
				? string.Empty
				: "and ");
			sb.Append(ConvertThousandText(billText, undMasc));
			sb.Append(System.Convert.ToInt32(billText) > 0 ? " thousand" : string.Empty);
			// When oneThousand is false, an amount of exactly one thousand is written as
			// "thousand"; larger amounts such as 1500 keep "one thousand".
			if (!oneThousand)
				if (String.Compare(sb.ToString(), "one thousand", true) == 0)
				{
					sb.Length = 0;
					sb.Append("thousand");
				}
			if (comBetTh
				&& System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) 
				+ System.Convert.ToInt32(milText) + System.Convert.ToInt32(billText) > 0 
				&& System.Convert.ToInt32(veifText) > 0)
				sb.Append(", ");
			else if (System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) 
				+ System.Convert.ToInt32(milText) + System.Convert.ToInt32(billText) > 0 
				&& System.Convert.ToInt32(veifText) > 0)
				sb.Append(" ");
			if (correctedByte && System.Convert.ToInt32(unitsText) + System.Convert.ToInt32(thousText) + System.Convert.ToInt32(milText) 
				+ System.Convert.ToInt32(billText) > 0 && System.Convert.ToInt32(veifText) > 0)
			{
				if (System.Convert.ToInt32(veifText) < 100 || String.Equals(veifText.Substring(veifText.Length -2, 2), "00")) 
					sb.Append("and ");
			}
			sb.Append(ConvertThousandText(veifText, undMasc));
			// A trailing comma is added after a non-zero last group and removed again at 664, so
			// the result never ends with a comma.
			sb.Append(System.Convert.ToInt32(veifText) > 0 ? "," : string.Empty);

			//convert stringbuilder object to be string
			string retStr = sb.ToString();

			//release stringbuilder object if not set
			if (sb!=null && sb.Length > 0)
			{
				sb.Length = 0;
				sb = null;
			}
		
			// An empty result would fail here, but num of zero has already returned at 578 and
			// every non-zero num leaves at least one group word.
			if (String.Equals(retStr.Substring(retStr.Length-1,1), ",")) 
				retStr = retStr.Substring(0, retStr.Length-1);

			return retStr;
		}//EndOfFunc Of Function - SpellNumberValue

		/// <summary>
		/// Convert any integer value in the Hundreds+Ten+Unit format into English Word.
		/// </summary>
		/// <param name="numText">number that is specified hundreds, ten and unit.</param>
		/// <param name="undMasc">indicate masculine or not.</param>
		/// <returns>The integer value in English Word.</returns>
		public static string ConvertThousandText(string numText, bool undMasc)
		{
			string unitsText = string.Empty;
			string decimalText = string.Empty;
			string hundredsText = string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(System.Byte.MaxValue);

			if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText))
			{

				// A tens digit of 1 means the teens table supplies the whole last two digits, so
				// the units word is left empty to avoid "eleven one".
				if (numText.Length >= 3 && !String.Equals(numText.Substring(1,1), "1"))
				{
					unitsText = Common.DetermineValueHelper.DecodeValue.DecodeString(System.Convert.ToInt32(numText.Substring(2,1)),
						0, string.Empty,
						1, undMasc ? "one" : "one",
						2, undMasc ? "two" : "two",
						3, "three",
						4, "four",
						5, "five",
						6, "six",
						7, "seven",
						8, "eight",
						9, "nine");
				}
				else if (numText.Length >= 3)
					unitsText = string.Empty;
				if (numText.Length >= 3)
					if (!String.Equals(numText.Substring(1,1), "1"))
					{
						decimalText = Common.DetermineValueHelper.DecodeValue.DecodeString(System.Convert.ToInt32(numText.Substring(1,1)),
							0, string.Empty,
							1, "ten",
							2, "twenty",
							3, "thirty",
							4, "forty",
							5, "fifty",
							6, "sixty",
							7, "seventy",
							8, "eighty",
							9, "ninety");
					}
					else
					{
						decimalText = Common.DetermineValueHelper.DecodeValue.DecodeString(System.Convert.ToInt32(numText.Substring(2,1)),
							0, "ten",
							1, "eleven",
							2, "twelve",
							3, "thirteen",
							4, "fourteen",
							5, "fifteen",
							6, "sixteen",
							7, "seventeen",
							8, "eighteen",
							9, "nineteen");
					}
				else unitsText = string.Empty;
				
				if (undMasc)
				{
					hundredsText = Common.DetermineValueHelper.DecodeValue.DecodeString(System.Convert.ToInt32(numText.Substring(0,1)),
						0, string.Empty,
						1, "one hundred",
						2, "two hundred",
						3, "three hundred",
						4, "four hundred",
						5, "five hundred",
						6, "six hundred",
						7, "seven hundred",
						8, "eight hundred",
						9, "nine hundred");
				}
				else
				{
					hundredsText = Common.DetermineValueHelper.DecodeValue.DecodeString(System.Convert.ToInt32(numText.Substring(0,1)),
						0, string.Empty,
						1, "one hundred",
						2, "two hundred",
						3, "three hundred",
						4, "four hundred",
						5, "five hundred",
						6, "six hundred",
						7, "seven hundred",
						8, "eight hundred",
						9, "nine hundred");
				}
					
				// A group such as "100" is always "one hundred" with nothing after it.
				if (String.Equals(numText.Substring(0, 1), "1")
					&& String.Equals(numText.Substring(1,2), "00"))
					hundredsText = "one hundred";

				sb.Append(hundredsText);
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText)
					&& System.Convert.ToInt32(numText.Substring(1,2)) > 0
					&& !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(hundredsText)) 
					sb.Append(" ");
				sb.Append(decimalText);
				// A hyphen joins tens and units only from 20 upward and when the units digit is
				// not zero, e.g. "forty-two" but "forty" and "fifteen".
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText)
					&& System.Convert.ToInt32(numText.Substring(1,2)) >= 20
					&& !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(numText)
					&& !String.Equals(numText.Substring(numText.Length - 1, 1), "0")) 
					sb.Append("-");
				sb.Append(unitsText);

				return sb.ToString();						
			}
			return string.Empty;
		}//EndOfFunc Of Function - ConvertThousandText

		/// <summary>
		/// Convert singular name to plural name.
		/// </summary>
		/// <param name="sing">singluar name.</param>
		/// <returns>singular name into plural name.</returns>
		public static string Pluralize(string sing)
		{
			string test = string.Empty;
			string word = string.Empty;
			if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(sing))
			{
				// Endings are tested in order and the first match wins: s, z, x, ch and sh take
				// "es"; a consonant before a final o takes "es"; a consonant before a final y
				// becomes "ies" only for lower-case words; f becomes "ves" except after "oo",
				// "ie", "r" or "f"; and "fe" becomes "ves". Anything else just adds "s".
				test = sing.Substring(sing.Length - 1,1).ToLower();
				if (String.Equals(test, "s") || String.Equals(test, "z") || String.Equals(test, "x"))
					return sing + "es";
				// A single-character name throws here because two characters are read from the
				// end.
				test = sing.Substring(sing.Length - 2,2).ToLower();
				if (String.Equals(test, "ch") || String.Equals(test, "sh"))
					return sing + "es";
				if (String.Equals(sing.Substring(sing.Length - 1, 1).ToLower(), "o")
					&& sing.Length > 2)
				{
					test = sing.Substring(sing.Length-2, 1).ToLower();
					if (!String.Equals(test, "a") && !String.Equals(test, "e") 
						&& !String.Equals(test, "i") && !String.Equals(test, "o")
						&& !String.Equals(test, "u"))
						return sing + "es";
				}
				if (String.Equals(sing.Substring(sing.Length-1).ToLower(), "y")
					&& sing.Length > 2)
				{
					test = sing.Substring(sing.Length-2, 1).ToLower();
					if (!String.Equals(test, "a") && !String.Equals(test, "e") &&
						!String.Equals(test, "i") && !String.Equals(test, "o") &&
						!String.Equals(test, "u") && String.Equals(sing.Substring(0, 1).ToLower(), sing.Substring(0,1)))
						return sing.Substring(0, sing.Length - 1) + "ies";
				}
				test = sing.Substring(sing.Length-2, 2).ToLower();
				word = (sing.Length >= 3 ? sing.Substring(sing.Length-3, 3) : sing).ToLower();
				if (String.Equals(sing.Substring(sing.Length-1, 1), "f"))
					if (!String.Equals(word, "oof") && !String.Equals(word, "ief")
						&& !String.Equals(test, "rf") && !String.Equals(test, "ff"))
						return sing.Substring(0, sing.Length-1) + "ves";
				test = sing.Substring(sing.Length-2, 2).ToLower();
				if (String.Equals(test, "fe"))
					return sing.Substring(0, sing.Length-2) + "ves";
				return sing + "s";
			}
			return string.Empty;
		}//EndOfFunc Of Function - Pluralize

		#endregion//"Public Methods"
	}//End Of Class - NumberToEnglishWord
}
