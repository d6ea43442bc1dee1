using System;
using System.Text;
using Common.StringHelper;
using Common.NumericHelper;
using Common.DateTimeHelper;

namespace Common
{
	namespace StringHelper
	{
		/// <summary>
		/// Fill string based on pattern format.
		/// </summary>
		[Serializable()]
		public class StringPattern : IDisposable
		{
			#region private property
			private string m_strResult = string.Empty;
			private string m_strDateTimeFormatCulture = "en-US";
			#endregion //private property
			#region constant
			/// <summary>
			/// fill character
			/// </summary>
			private const string cstrX = "x";
			/// <summary>
			/// fill character,convert to upper char for a-z
			/// </summary>
			private const string cstrAMPD = "&";
			/// <summary>
			/// fill character,convert to lower char for A-Z
			/// </summary>
			private const string cstrEX = "!";
			#endregion

			#region constructor and destructor
			public StringPattern()
			{
				InitialProperty();
			}

			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="InputString">input string</param>
			/// <param name="PatternFormat">format,like Judgment to return y/n</param>
			/// <param name="FillDirection">fill direction</param>
			///  <param name="DateTimeFormatCulture">culture format for DateTime value</param>
			public StringPattern(string InputString,string PatternFormat,FillStringDirection FillDirection, string DateTimeFormatCulture) : this()
			{
				// The constructor runs the four-argument fill at once and keeps the result for
				// PatternResult, so the object is a one-shot holder.
				m_strResult = FillStringPattern(InputString,PatternFormat,FillDirection,DateTimeFormatCulture);
			}
			#endregion

			#region method
			/// <summary>
			/// sets initial value for property
			/// </summary>
			private void InitialProperty()
			{
				m_strResult = string.Empty;
				// The field initializer uses "en-US" while this resets it to "en-us"; both are
				// accepted as the same culture name.
				m_strDateTimeFormatCulture = "en-us";
			}

			/// <summary>
			/// dispose object
			/// </summary>
			private void Dispose(bool blnDisposing)
			{
				try
				{
					m_strResult = null;
					m_strDateTimeFormatCulture = null;
				}
				catch{}
				finally
				{
					// GC.Collect forces a full collection on every explicit Dispose, so disposing
					// many instances in a loop costs one collection each.
					try
					{
						if(blnDisposing)
						{
							// Only the explicit Dispose path suppresses the finalizer; the
							// finalizer path passes false and skips both calls.
							GC.SuppressFinalize(this);
							GC.Collect();
						}
					}
					catch{}
				}
			}

			/// <summary>
			/// Fills up string from left or right side based on pattern.
			/// </summary>
			/// <param name="strIn">input string</param>
			/// <param name="strPattern">string pattern</param>
			/// <param name="FillDirect">fill direction</param>
			/// <returns>a filled up string</returns>
			/// <remarks>use x to occupy character by default</remarks>
			/// <example>
			/// strIn=123,strPattern = +-xxxx,FillDirect=FromLeft,then the returned is +-0123;
			/// strIn=300954,strPattern = +-xxxx,FillDirect=FromLeft,then the returned is +-3009;
			/// </example>
			/// <example>
			/// strIn=123,strPattern = +-xxxx,FillDirect=FromRight,then the returned is +-0123;
			/// strIn=300954,strPattern = +-xxxx,FillDirect=FromRight,then the returned is +-0954;
			/// </example>
			private string PatternFill(string strIn,string strPattern,FillStringDirection FillDirect)
			{
				// Walks the pattern and the input together, one character each. An "x" copies an
				// input character, "&" copies it in upper case, "!" copies it in lower case, and
				// any other pattern character is written as a literal without consuming input.
				int intLength_Pattern = 0;
				int intLength_In = 0;
				int intIndex_Pattern = 0;
				int intIndex_In = 0;
				string strReturn = string.Empty;
				bool blnContinue = true;
				bool blnOps = true;
				bool blnDesDest = true;
				System.Text.StringBuilder sbText = new System.Text.StringBuilder(255);
				string strP = string.Empty;

				try
				{
					intLength_Pattern = strPattern.Length;
					intLength_In = strIn.Length;
					if(intLength_Pattern >0 && intLength_In>0)
					{
						switch(FillDirect)
						{
							case FillStringDirection.FromLeft:
								intIndex_Pattern = 0;
								intIndex_In = 0;
								// blnOps true means left-to-right with Append; false means
								// right-to-left with Insert(0), so the output still reads in
								// normal order.
								blnOps = true;
								break;
							case FillStringDirection.FromRight:
								intIndex_Pattern = intLength_Pattern -1;
								intIndex_In = intLength_In -1;
								blnOps = false;
								break;
							default:
								intIndex_Pattern = 0;
								intIndex_In = 0;
								blnOps = true;
								break;
						}
						while(blnContinue)
						{
							// The walk stops as soon as either string runs out, so extra input
							// beyond the fill slots is dropped. For example, "300954" with
							// "+-xxxx" from the right keeps "0954".
							if(intIndex_Pattern<0 || intIndex_Pattern>=intLength_Pattern || intIndex_In<0 || intIndex_In>= intLength_In)
								blnContinue = false;
							if(blnContinue)
							{
								blnDesDest = true;
								// ToLower lets "X" act as a fill slot like "x". "&" and "!" are
								// not affected by case.
								switch(strPattern.Substring(intIndex_Pattern,1).ToLower())
								{
									case cstrX:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1));
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1));
										break;
									case cstrAMPD:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1).ToUpper());
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1).ToUpper());
										break;
									case cstrEX:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1).ToLower());
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1).ToLower());
										break;
									default:
										if(blnOps)
											sbText.Append(strPattern.Substring(intIndex_Pattern,1));
										else
											sbText.Insert(0,strPattern.Substring(intIndex_Pattern,1));
										// A literal does not consume input, so the input index
										// must stay put while the pattern index moves on.
										blnDesDest = false;
										break;
								}

								if(blnOps)
								{
									intIndex_Pattern ++;
									if(blnDesDest) intIndex_In ++;
								}
								else
								{
									intIndex_Pattern --;
									if(blnDesDest) intIndex_In --;
								}
							}
							else
							{
								//input string is used up, append the remaining literal chars of the pattern
								if((intIndex_Pattern >= 0 || intIndex_Pattern < intLength_Pattern) &&
									(intIndex_In < 0 || intIndex_In >= intLength_In) )
								{
									blnContinue = true;
									while(blnContinue)
									{
										if(intIndex_Pattern<0 || intIndex_Pattern>=intLength_Pattern)
											blnContinue = false;
										if(blnContinue)
										{
											strP = strPattern.Substring(intIndex_Pattern,1).ToLower();
											if(!string.Equals(strP,cstrX) && !string.Equals(strP,cstrAMPD) && !string.Equals(strP,cstrEX))
											{
												if(blnOps)
													sbText.Append(strPattern.Substring(intIndex_Pattern,1));
												else
													sbText.Insert(0,strPattern.Substring(intIndex_Pattern,1));
											}
											else
											{
												if(blnOps)
													blnContinue = false;
												else
													sbText.Insert(0,"0");
											}
											if(blnOps)
											{
												intIndex_Pattern ++;
												if(blnDesDest) intIndex_In ++;
											}
											else
											{
												intIndex_Pattern --;
												if(blnDesDest) intIndex_In --;
											}
										}
									}
								}

							}
						}
						strReturn = sbText.ToString();
					}
					else
					{
						// An empty input or pattern returns the input unchanged.
						strReturn = strIn;
					}
				}
				catch
				{
					// Any failure returns the input unchanged instead of throwing.
					strReturn = strIn;
				}
				finally
				{
					try
					{
						if (sbText != null)
							sbText.Length = 0;
						sbText = null;
					}
					catch
					{ }
				}
				return strReturn;
			}


			/// <summary>
			/// Unfill string from left or right side based on pattern.
			/// </summary>
			/// <param name="strIn">input string</param>
			/// <param name="strPattern">string pattern</param>
			/// <param name="FillDirect">fill direction</param>
			/// <returns>a filled up string</returns>
			/// <remarks>use x to occupy character by default</remarks>
			private string UnPatternFill(string strIn,string strPattern,FillStringDirection FillDirect)
			{
				// This is the inverse of PatternFill. Fill slots copy input characters, and a
				// pattern literal drops the matching input character when the two are equal,
				// ignoring case. A literal that does not match is kept in lower case.
				int intLength_Pattern = 0;
				int intLength_In = 0;
				int intIndex_Pattern = 0;
				int intIndex_In = 0;
				string strReturn = string.Empty;
				bool blnContinue = true;
				bool blnOps = true;
				bool blnDesDest = true;
				System.Text.StringBuilder sbText = new System.Text.StringBuilder(255);
				string strP = string.Empty;
				try
				{
					intLength_Pattern = strPattern.Length;
					intLength_In = strIn.Length;
					if(intLength_Pattern >0 && intLength_In>0)
					{
						switch(FillDirect)
						{
							case FillStringDirection.FromLeft:
								intIndex_Pattern = 0;
								intIndex_In = 0;
								blnOps = true;
								break;
							case FillStringDirection.FromRight:
								intIndex_Pattern = intLength_Pattern -1;
								intIndex_In = intLength_In -1;
								blnOps = false;
								break;
							default:
								intIndex_Pattern = 0;
								intIndex_In = 0;
								blnOps = true;
								break;
						}
						while(blnContinue)
						{
							if(intIndex_Pattern<0 || intIndex_Pattern>=intLength_Pattern || intIndex_In<0 || intIndex_In>= intLength_In)
								blnContinue = false;
							if(blnContinue)
							{
								blnDesDest = true;
								switch(strPattern.Substring(intIndex_Pattern,1).ToLower())
								{
									case cstrX:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1));
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1));
										break;
									case cstrAMPD:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1).ToUpper());
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1).ToUpper());
										break;
									case cstrEX:
										if(blnOps)
											sbText.Append(strIn.Substring(intIndex_In,1).ToLower());
										else
											sbText.Insert(0,strIn.Substring(intIndex_In,1).ToLower());
										break;
									default:
										if(blnOps)
										{
											// On a literal position, the input index still
											// advances because blnDesDest stays true. This keeps
											// both strings in step, unlike in PatternFill.
											if(string.Compare(strPattern.Substring(intIndex_Pattern,1),strIn.Substring(intIndex_In,1),true)!=0)
												sbText.Append(strIn.Substring(intIndex_In,1).ToLower());
										}
										else
										{
											if(string.Compare(strPattern.Substring(intIndex_Pattern,1),strIn.Substring(intIndex_In,1),true)!=0)
												sbText.Insert(0,strIn.Substring(intIndex_In,1).ToLower());
										}
										break;
								}

								if(blnOps)
								{
									intIndex_Pattern ++;
									if(blnDesDest) intIndex_In ++;
								}
								else
								{
									intIndex_Pattern --;
									if(blnDesDest) intIndex_In --;
								}
							}
							else
							{
								//input string is used up, skip the remaining literal chars of the pattern
								if((intIndex_Pattern >= 0 || intIndex_Pattern < intLength_Pattern) &&
									(intIndex_In < 0 || intIndex_In >= intLength_In) )
								{
									blnContinue = true;
									while(blnContinue)
									{
										if(intIndex_Pattern<0 || intIndex_Pattern>=intLength_Pattern)
											blnContinue = false;
										if(blnContinue)
										{
											strP = strPattern.Substring(intIndex_Pattern,1).ToLower();
											// When the input is used up, the remaining pattern is
											// only stepped over until a fill slot is reached.
											// Nothing is added to the output.
											if(string.Equals(strP,cstrX) ||
												string.Equals(strP,cstrAMPD) ||
												string.Equals(strP,cstrEX))
											{
												blnContinue = false;
											}
											if(blnOps)
											{
												intIndex_Pattern ++;
												intIndex_In ++;
											}
											else
											{
												intIndex_Pattern --;
												intIndex_In --;
											}
										}

									}
								}

							}
						}
						strReturn = sbText.ToString();
					}
					else
					{
						strReturn = strIn;
					}
				}
				catch
				{
					strReturn = strIn;
				}
				finally
				{
					try
					{
						if (sbText != null)
							sbText.Remove(0,sbText.Length);
						sbText = null;
					}
					catch
					{ }
				}
				return strReturn;
			}


			/// <summary>
			/// check pattern whether it contains special char
			/// </summary>
			/// <param name="strPattern">string pattern</param>
			/// <returns>true if the pattern contains a fill character</returns>
			private bool SpecialPattern(string strPattern)
			{
				// Returns true when the pattern holds any fill character ("x", "&" or "!"),
				// ignoring case. Callers use this to choose between the numeric or date format
				// strings and the character walk.
				bool blnReturn = false;
				try
				{
					strPattern = strPattern.ToLower();
					if( strPattern.IndexOf(cstrX) >= 0 ||
						strPattern.IndexOf(cstrAMPD) >= 0 ||
						strPattern.IndexOf(cstrEX)>= 0)
						blnReturn = true;
				}
				catch
				{
					// A null pattern throws on ToLower and is reported as "no fill character".
					blnReturn = false;
				}
				return blnReturn;
			}
			#endregion //method

			#region property
			/// <summary>
			/// return result by constructor
			/// </summary>
			public string PatternResult
			{
				get{ return m_strResult;}
			}

			/// <summary>
			/// culture format,such as en-US,fr-FR
			/// </summary>
			public string DateTimeFormatCulture
			{
				set
				{
					// An empty value clears the culture instead of keeping the previous one. The
					// fill method then passes the empty culture to the date formatter.
					if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
						m_strDateTimeFormatCulture = value;
					else
						m_strDateTimeFormatCulture = string.Empty;
				}
			}
			#endregion //property

			#region interface
			/// <summary>
			/// Fill up string from left side.
			/// </summary>
			/// <param name="InputString">input string</param>
			/// <param name="PatternFormat">string pattern</param>
			/// <example>123, and PatternFormat is xxxx-xx,returned value is 0012-3, You can add special char such as + or - sign in the front of pattern</example>
			/// <example>123.5, and PatternFormat is +-xxxxx,returned value is +-0123.5</example>
			/// <returns>a string according to pattern</returns>
			/// <remarks>
			/// pattern cannot contain C or N char,if contains,the function will treat as special char
			/// </remarks>
			public string FillStringPattern(string InputString,string PatternFormat)
			{
				// Defaults to left-to-right filling with the culture held by this instance.
				return FillStringPattern(InputString,PatternFormat,FillStringDirection.FromLeft,m_strDateTimeFormatCulture);
			}


			/// <summary>
			/// A string with a given number of spaces truncated from a specified bound.
			/// </summary>
			/// <remarks>FillStringPattern</remarks>
			/// <param name="InputString">The string being truncated.</param>
			/// <param name="PatternFormat">Whether the string is left- or right-aligned.</param>
			/// <param name="FillDirection">fill direction</param>
			/// <param name="DateTimeFormatCulture">culture format for DateTime value,null or string.empty will use current thread culture</param>
			/// <returns>
			///		A string filled up.
			/// </returns>
			public string FillStringPattern(string InputString,string PatternFormat,FillStringDirection FillDirection, string DateTimeFormatCulture)
			{
				string strOne = string.Empty;
				string strPattern = string.Empty;
				string strReturn = string.Empty;
				bool blnOther = true;
				string strTmp = string.Empty;

				// Routing order: numeric input with a plain pattern goes to
				// double.ToString(pattern). Otherwise date input with a plain pattern goes to the
				// date formatter. Everything else goes to PatternFill.
				try
				{
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(InputString))
						strOne = InputString.Trim();

					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(PatternFormat))
						strPattern = PatternFormat.Trim();

					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(DateTimeFormatCulture))
						strTmp = DateTimeFormatCulture.Trim();
					else
						strTmp = m_strDateTimeFormatCulture;
				
					if(!string.Equals(strPattern,string.Empty))
					{
						// The type checks test the untrimmed input, while the conversions use the
						// trimmed value.
						if(NumericHelper.CheckNumeric.IsNumeric(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								// A pattern with no fill character is used as a .NET numeric
								// format string. For example, "123" with "0000" gives "0123".
								strReturn = Convert.ToDouble(strOne).ToString(strPattern);
								blnOther = false;
							}
						}
						else if(CheckDateTime.IsDate(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								strReturn = DateTimeFormatHelper.DateTimeFormat(DateTime.Parse(strOne),strPattern,strTmp);
								blnOther = false;
							}
						}
						if(blnOther)
							strReturn = PatternFill(strOne,strPattern,FillDirection);
					}
					else
						strReturn = strOne;
				}
				catch
				{
					// On any exception the original untrimmed input is returned, which may be
					// null.
					strReturn = InputString;
				}
				return strReturn;
			}


			/// <summary>
			/// A string with a given number of spaces truncated from a specified bound.
			/// </summary>
			/// <remarks>FillStringPattern</remarks>
			/// <param name="InputString">The string being truncated.</param>
			/// <param name="PatternFormat">Whether the string is left- or right-aligned.</param>
			/// <param name="FillDirection">fill direction</param>
			/// <param name="DateTimeFormatCulture">culture format for DateTime value,null or string.empty will use current thread culture</param>
			/// <returns>
			///		A string filled up.
			/// </returns>
			public string FillStringPattern(string InputString,string PatternFormat,FillStringDirection FillDirection, int DateTimeFormatCulture)
			{
				string strOne = string.Empty;
				string strPattern = string.Empty;
				string strReturn = string.Empty;
				bool blnOther = true;

				try
				{
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(InputString))
						strOne = InputString.Trim();

					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(PatternFormat))
						strPattern = PatternFormat.Trim();
				
					if(!string.Equals(strPattern,string.Empty))
					{
						if(NumericHelper.CheckNumeric.IsNumeric(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								strReturn = Convert.ToDouble(strOne).ToString(strPattern);
								blnOther = false;
							}
						}
						else if(CheckDateTime.IsDate(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								strReturn = DateTimeFormatHelper.DateTimeFormat(DateTime.Parse(strOne),strPattern,DateTimeFormatCulture);
								blnOther = false;
							}
						}
						if(blnOther)
							strReturn = PatternFill(strOne,strPattern,FillDirection);
					}
					else
						strReturn = strOne;
				}
				catch
				{
					strReturn = InputString;
				}
				return strReturn;
			}

			/// <summary>
			/// Fill up string from left side.
			/// </summary>
			/// <param name="InputString">input string</param>
			/// <param name="PatternFormat">string pattern</param>
			/// <returns>a string according to pattern</returns>
			/// <remarks>
			/// pattern cannot contain C or N char,if contains,the function will treat as special char
			/// </remarks>
			public string UnFillStringPattern(string InputString,string PatternFormat)
			{
				return UnFillStringPattern(InputString,PatternFormat,FillStringDirection.FromLeft);
			}

			/// <summary>
			/// A string with a given number of spaces truncated from a specified bound.
			/// </summary>
			/// <param name="InputString">The string being truncated.</param>
			/// <param name="PatternFormat">Whether the string is left- or right-aligned.</param>
			/// <param name="FillDirection">fill direction</param>
			/// <returns>
			///		A string filled up.
			/// </returns>
			public string UnFillStringPattern(string InputString,string PatternFormat,FillStringDirection FillDirection)
			{
				string strOne = string.Empty;
				string strPattern = string.Empty;
				string strReturn = string.Empty;
				bool blnOther = true;

				try
				{
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(InputString))
						strOne = InputString.Trim();

					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(PatternFormat))
						strPattern = PatternFormat.Trim();
				
					if(!string.Equals(strPattern,string.Empty))
					{
						if(NumericHelper.CheckNumeric.IsNumeric(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								// Numeric or date input with a plain pattern is only parsed and
								// re-printed with default formatting; the pattern is not used to
								// strip anything.
								strReturn = Double.Parse(strOne).ToString();
								blnOther = false;
							}
						}
						else if(CheckDateTime.IsDate(InputString))
						{
							if(!SpecialPattern(strPattern))
							{
								strReturn = DateTime.Parse(strOne).ToString();
								blnOther = false;
							}
						}
						if(blnOther)
							strReturn = UnPatternFill(strOne,strPattern,FillDirection);
					}
					else
						strReturn = strOne;
				}
				catch
				{
					strReturn = InputString;
				}
				return strReturn;
			}


			/// <summary>
			/// Dispose object
			/// </summary>
			public void Dispose()
			{
				try
				{
					Dispose(true);
				}
				catch
				{}
			}


			/// <summary>
			/// destructor
			/// </summary>
			~StringPattern()
			{
				try
				{
					Dispose(false);
				}
				catch
				{}
			}
			#endregion //interface
		}
	}
}
