/*
 * Validates and reformats the text of the inner txtEdit box according to the control's text style,
 * and re-raises events of its child controls as the control's own events. WholeValidation runs
 * from txtEdit's Validating handler. It picks one IsValid check by m_txtStyle, then may run the
 * search-record check. Each check rewrites the text in its output format when it passes. When a
 * check fails, it fills a TextEditBoxErrorEventArgs, raises OnTextEditBoxValidatingError, and
 * stores the tag and message in m_strLastValidateErrorMSGTag and m_strLastValidateErrorMSG; if
 * m_blnShowErrorIndicator is set, it also shows the message on errPTextEditBox. Unexpected
 * exceptions go to ClassErrorHandle instead of being rethrown, and the IsValid checks then return
 * false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;

using log4net;
using log4net.Config;

using Common.NumericHelper;
using Common.StringHelper;
using Common.DateTimeHelper;

using LanguageCaptionHelper;

namespace TextEditBoxControl
{
	#region TextEditBox Class
	public partial class TextEditBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Accepts text that passes both CheckNumeric.IsNumeric and Int64.Parse, then rewrites it
		/// with m_strOutputFormatPattern; for example, 1234 with pattern D8 becomes 00001234. Text
		/// that IsNumeric accepts but Int64.Parse rejects, such as a value beyond the Int64 range,
		/// goes to the catch block instead. That path returns false and shows the exception text,
		/// but raises no OnTextEditBoxValidatingError and leaves the last-error fields unchanged.
		/// </summary>
		private bool IsValidDigitValue()
		{
			bool blnRes = true;
			long lngValue = 0;

			// A new args object is made on each call, so nothing set during one validation carries
			// into the next.
			TextEditBoxErrorEventArgs m_objTextEditBoxErrorEventArgs = new TextEditBoxErrorEventArgs();

			try
			{
				if(!CheckNumeric.IsNumeric(this.txtEdit.Text)) 
				{
					blnRes = false;					
					m_objTextEditBoxErrorEventArgs.ErrorTag = InvalidDigitValueTAG;
					m_strLastValidateErrorMSGTag = InvalidDigitValueTAG;
					// ErrorMessage is looked up only when m_DSSelfLang is not null; otherwise it
					// keeps whatever the new args object holds, unless a subscriber sets it.
					if(m_DSSelfLang != null) m_objTextEditBoxErrorEventArgs.ErrorMessage = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, InvalidDigitValueTAG);
					m_objTextEditBoxErrorEventArgs.LangCode = m_strLangCode;
					if(OnTextEditBoxValidatingError != null) OnTextEditBoxValidatingError(this, m_objTextEditBoxErrorEventArgs);
					// The message is read back after the event is raised, so a subscriber that
					// changes ErrorMessage decides what is stored here and shown on the error
					// provider.
					m_strLastValidateErrorMSG = m_objTextEditBoxErrorEventArgs.ErrorMessage;
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, m_objTextEditBoxErrorEventArgs.ErrorMessage);
					}
				}
				
				if(blnRes)
				{
					lngValue = Int64.Parse(this.txtEdit.Text);
					// The ToString call sits between ChangeCultureInfo(true) and
					// ChangeCultureInfo(false). If ToString throws on the pattern, the second call
					// is skipped and the catch block takes over.
					ChangeCultureInfo(true);
					this.txtEdit.Text = (lngValue).ToString(m_strOutputFormatPattern);
					ChangeCultureInfo(false);
				}
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					// The method name comes from reflection, so ClassErrorHandle receives the name
					// of this check.
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);		
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(m_objTextEditBoxErrorEventArgs != null) m_objTextEditBoxErrorEventArgs = null;
				}
				catch { }
			}

			return blnRes;
		}

		/// <summary>
		/// Follows the same flow as IsValidDigitValue, but uses CheckDateTime.IsDate and
		/// DateTime.Parse and keeps the time of day when rewriting the text with
		/// m_strOutputFormatPattern. A failure is reported with InvalidDateTimeValueTAG.
		/// </summary>
		private bool IsValidDateTimeValue()
		{
			bool blnRes = true;
			DateTime dtInput = DateTime.MinValue;

			TextEditBoxErrorEventArgs m_objTextEditBoxErrorEventArgs = new TextEditBoxErrorEventArgs();

			try
			{
				if (!Common.DateTimeHelper.CheckDateTime.IsDate(this.txtEdit.Text)) 
				{
					blnRes = false;					
					m_objTextEditBoxErrorEventArgs.ErrorTag = InvalidDateTimeValueTAG;
					m_strLastValidateErrorMSGTag = InvalidDateTimeValueTAG;
					if(m_DSSelfLang != null) m_objTextEditBoxErrorEventArgs.ErrorMessage = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, InvalidDateTimeValueTAG);
					m_objTextEditBoxErrorEventArgs.LangCode = m_strLangCode;
					if(OnTextEditBoxValidatingError != null) OnTextEditBoxValidatingError(this, m_objTextEditBoxErrorEventArgs);
					m_strLastValidateErrorMSG = m_objTextEditBoxErrorEventArgs.ErrorMessage;
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, m_objTextEditBoxErrorEventArgs.ErrorMessage);
					}
				}
				
				if(blnRes)
				{
					// If IsDate accepts text that DateTime.Parse rejects, the catch block returns
					// false without raising the error event, as in IsValidDigitValue.
					dtInput = System.DateTime.Parse(this.txtEdit.Text);
					ChangeCultureInfo(true);
					this.txtEdit.Text = dtInput.ToString(m_strOutputFormatPattern);
					ChangeCultureInfo(false);
				}
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);						
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(m_objTextEditBoxErrorEventArgs != null) m_objTextEditBoxErrorEventArgs = null;
				}
				catch { }
			}

			return blnRes;
		}

		/// <summary>
		/// Differs from IsValidDateTimeValue only in its tag and in dropping the time of day before
		/// formatting.
		/// </summary>
		private bool IsValidDateValue()
		{
			bool blnRes = true;
			DateTime dtInput = DateTime.MinValue;

			TextEditBoxErrorEventArgs m_objTextEditBoxErrorEventArgs = new TextEditBoxErrorEventArgs();

			try
			{
				if (!Common.DateTimeHelper.CheckDateTime.IsDate(this.txtEdit.Text)) 
				{
					blnRes = false;					
					m_objTextEditBoxErrorEventArgs.ErrorTag = InvalidDateValueTAG;
					m_strLastValidateErrorMSGTag = InvalidDateValueTAG;
					if(m_DSSelfLang != null) m_objTextEditBoxErrorEventArgs.ErrorMessage = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, InvalidDateValueTAG);
					m_objTextEditBoxErrorEventArgs.LangCode = m_strLangCode;
					if(OnTextEditBoxValidatingError != null) OnTextEditBoxValidatingError(this, m_objTextEditBoxErrorEventArgs);
					m_strLastValidateErrorMSG = m_objTextEditBoxErrorEventArgs.ErrorMessage;
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, m_objTextEditBoxErrorEventArgs.ErrorMessage);
					}
				}
				
				if(blnRes)
				{
					dtInput = System.DateTime.Parse(this.txtEdit.Text);
					ChangeCultureInfo(true);
					// Date resets the time to midnight, so an input carrying 14:30, formatted with
					// a pattern containing HH:mm, shows 00:00.
					this.txtEdit.Text = dtInput.Date.ToString(m_strOutputFormatPattern);
					ChangeCultureInfo(false);
				}
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);						
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(m_objTextEditBoxErrorEventArgs != null) m_objTextEditBoxErrorEventArgs = null;
				}
				catch { }
			}

			return blnRes;
		}

		/// <summary>
		/// Checks the text with TimeSpan.Parse directly instead of a helper, and does not use
		/// m_strOutputFormatPattern. A valid value is rewritten in TimeSpan's default form, so 1:5
		/// becomes 01:05:00.
		/// </summary>
		private bool IsValidTimeValue()
		{
			bool blnRes = true;
			TimeSpan tspInput = TimeSpan.MinValue;
			DateTime dtOut = DateTime.MinValue;

			TextEditBoxErrorEventArgs m_objTextEditBoxErrorEventArgs = new TextEditBoxErrorEventArgs();

			try
			{
				// Only FormatException becomes the localized InvalidTimeValueTAG error. Other
				// parse failures, such as the OverflowException for 25:00, fall to the outer
				// catch, which returns false with the exception text and raises no event.
				try
				{
					tspInput = System.TimeSpan.Parse(this.txtEdit.Text);
				}
				catch (FormatException)
				{
					blnRes = false;
				}

				if(blnRes == false)
				{					
					m_objTextEditBoxErrorEventArgs.ErrorTag = InvalidTimeValueTAG;
					m_strLastValidateErrorMSGTag = InvalidTimeValueTAG;
					if(m_DSSelfLang != null) m_objTextEditBoxErrorEventArgs.ErrorMessage = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, InvalidTimeValueTAG);
					m_objTextEditBoxErrorEventArgs.LangCode = m_strLangCode;
					if(OnTextEditBoxValidatingError != null) OnTextEditBoxValidatingError(this, m_objTextEditBoxErrorEventArgs);
					m_strLastValidateErrorMSG = m_objTextEditBoxErrorEventArgs.ErrorMessage;
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, m_objTextEditBoxErrorEventArgs.ErrorMessage);
					}
				}

				if(blnRes)
				{					
					ChangeCultureInfo(true);
					this.txtEdit.Text = tspInput.ToString();
					ChangeCultureInfo(false);
				}
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);						
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(m_objTextEditBoxErrorEventArgs != null) m_objTextEditBoxErrorEventArgs = null;
				}
				catch { }
			}
		
			return blnRes;
		}
		
		/// <summary>
		/// Only non-empty text is looked up through InstantSearchRecord; empty text clears lblDesc
		/// and passes. When the lookup returns false, the RecordNotExistValueTAG error is raised
		/// and lblDesc is cleared, so no old description stays beside text whose lookup failed.
		/// </summary>
		private bool ValidateSearchRecordExist()
		{
			bool blnRes = true;

			TextEditBoxErrorEventArgs m_objTextEditBoxErrorEventArgs = new TextEditBoxErrorEventArgs();

			try
			{
				if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.txtEdit.Text))
				{
					blnRes = InstantSearchRecord(this.txtEdit.Text);

					if(blnRes == false) 
					{
						m_objTextEditBoxErrorEventArgs.ErrorTag = RecordNotExistValueTAG;
						m_strLastValidateErrorMSGTag = RecordNotExistValueTAG;
						if(m_DSSelfLang != null) m_objTextEditBoxErrorEventArgs.ErrorMessage = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, RecordNotExistValueTAG);
						m_objTextEditBoxErrorEventArgs.LangCode = m_strLangCode;
						if(OnTextEditBoxValidatingError != null) OnTextEditBoxValidatingError(this, m_objTextEditBoxErrorEventArgs);
						m_strLastValidateErrorMSG = m_objTextEditBoxErrorEventArgs.ErrorMessage;
						this.lblDesc.Text = String.Empty;
						if(m_blnShowErrorIndicator)
						{
							ClearTextBoxErrorProvider();
							errPTextEditBox.SetError(this.txtEdit, m_objTextEditBoxErrorEventArgs.ErrorMessage);
						}
					}
				}
				else this.lblDesc.Text = String.Empty;
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);						
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(m_objTextEditBoxErrorEventArgs != null) m_objTextEditBoxErrorEventArgs = null;
				}
				catch { }
			}

			return blnRes;
		}

		/// <summary>
		/// Serves the AlphaNumeric and Alphabetic styles. It applies m_strOutputFormatPattern
		/// through StringPattern.FillStringPattern when a pattern is set, then pads the result. It
		/// returns false only when a step throws, and the StringPattern is disposed in finally
		/// either way.
		/// </summary>
		private bool PerformStringTypeFormatOutput()
		{
			bool blnRes = true;
			StringPattern myStringPattern = null;

			try
			{
				// A null or empty pattern skips this step and goes straight to padding.
				if(!CheckNullEmptyString.IsNullEmptyString(m_strOutputFormatPattern))
				{
					myStringPattern = new StringPattern();
					this.txtEdit.Text = myStringPattern.FillStringPattern(this.txtEdit.Text, m_strOutputFormatPattern);			
				}

				//保留給左補右補用途
				if(m_enumPad != enumPadding.NoPad && m_strPadChar.Length > 0) 
				{
					// Padding widens the text to txtEdit.MaxLength, so MaxLength sets the field
					// width: with MaxLength 6 and pad char 0, PadLeft turns 42 into 000042. Text
					// that is already that long is left as it is. Char.Parse throws for a pad
					// string longer than one character, and the catch block reports that as a
					// failure.
					if(m_enumPad == enumPadding.PadLeft) this.txtEdit.Text = this.txtEdit.Text.PadLeft(this.txtEdit.MaxLength, Char.Parse(m_strPadChar));
					else if(m_enumPad == enumPadding.PadRight) this.txtEdit.Text = this.txtEdit.Text.PadRight(this.txtEdit.MaxLength, Char.Parse(m_strPadChar));
				}
			}
			catch(Exception _exp)
			{
				try
				{
					blnRes = false;
					ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);						
					if(m_blnShowErrorIndicator)
					{
						ClearTextBoxErrorProvider();
						errPTextEditBox.SetError(this.txtEdit, _exp.Message);
					}
				}
				catch { }
			}
			finally
			{
				try
				{
					if(myStringPattern != null)
					{
						myStringPattern.Dispose();
						myStringPattern = null;
					}
				}
				catch { }
			}
			return blnRes;
		}

		#region txtEdit
		/// <summary>
		/// Runs the full check when m_blnValidTextContent is set. Focus is held in the box through
		/// e.Cancel only when the check fails and m_blnShowErrorIndicator is true. With the
		/// indicator off, a failed check keeps its other effects but lets focus move.
		/// </summary>
		protected virtual void txtEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(m_blnValidTextContent)
				{
					if(WholeValidation("0") == false && m_blnShowErrorIndicator == true) e.Cancel = true;
					// Leaves the pattern flag false after every run. The next WholeValidation for
					// an AlphaNumeric or Alphabetic style therefore only sets the flag again and
					// skips PerformStringTypeFormatOutput.
					m_blnPerformPatternInValidating = false;
				}
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);							
			}
		}

		/// <summary>
		/// Once txtEdit passes validation, any indicator left from an earlier failure is removed.
		/// </summary>
		private void txtEdit_Validated(object sender, System.EventArgs e)
		{
			ClearTextBoxErrorProvider();
		}

		/// <summary>
		/// Clears the message and sets the icon padding to 26 when btnSearch is visible, and to 0
		/// otherwise. Every failure path calls this before SetError, so the new icon's padding
		/// matches the current button state.
		/// </summary>
		private void ClearTextBoxErrorProvider()
		{
			int nIndex = 0;
			if(this.btnSearch.Visible)nIndex = 26;
			errPTextEditBox.SetError(this.txtEdit, String.Empty);
			errPTextEditBox.SetIconPadding(this.txtEdit, nIndex);
		}

		Image ScaleImage(Image img, Size btnSize)
		{
			Image imgOut = null;
			// GetThumbnailImage stretches the image to exactly btnSize, whatever the source
			// proportions; a null image gives null.
			if (img != null) imgOut = img.GetThumbnailImage(btnSize.Width, btnSize.Height, null, IntPtr.Zero);
			return imgOut;
		}
		#endregion

		#region Public Function
		/// <summary>
		/// This is the central check behind txtEdit_Validating, and its order matters. First
		/// BackColor is restored from m_txtEditBG and the indicator is cleared. Then come the blank
		/// check through CheckWhetherIsNullable(strOpt) and the style check, which runs only for
		/// non-empty text. Last is the search-record check, which runs only if all earlier steps
		/// passed, the field is IsSearchable and m_blnValidateSearchRecordExist is set.
		/// </summary>
		private bool WholeValidation(string strOpt)
		{
			bool blnRes = true;
           try
           {
			
				this.txtEdit.BackColor = m_txtEditBG;
				ClearTextBoxErrorProvider();
			
				//not allow blank
				if(!CheckWhetherIsNullable(strOpt)) blnRes = false;
			
				// Empty text skips every style check, so whether a blank is accepted rests on
				// CheckWhetherIsNullable alone.
				if(blnRes && this.txtEdit.Text.Length > 0)
				{
					switch(m_txtStyle)
					{
						case enumTextStyle.Numeric:
						case enumTextStyle.CurrencyDecimal:
						case enumTextStyle.MoneyDecimal:
							if(!IsValidNumericValue()) blnRes = false;
							break;
						case enumTextStyle.Digit:
							if(!IsValidDigitValue()) blnRes = false;
							break;
						case enumTextStyle.DateTimeStyle:
							if(!IsValidDateTimeValue()) blnRes = false;
							break;
						case enumTextStyle.DateStyle:
							if(!IsValidDateValue()) blnRes = false;
							break;
						case enumTextStyle.TimeStyle:
							if(!IsValidTimeValue()) blnRes = false;
							break;
						case enumTextStyle.AlphaNumeric:
						case enumTextStyle.Alphabetic:
							// File and folder dialog fields use ValidateFileName instead of the
							// pattern. Otherwise m_blnPerformPatternInValidating acts as a toggle:
							// it formats only when the flag is already true, and when the flag is
							// false it sets it to true instead of formatting.
							if(m_SearchField == enumSearchableField.OpenFileDialog || m_SearchField == enumSearchableField.OpenFolderDialog)
							{
								if(!ValidateFileName()) blnRes = false;
							}
							else if(m_blnPerformPatternInValidating)
							{
								if(!PerformStringTypeFormatOutput()) blnRes = false;
							}
							else m_blnPerformPatternInValidating = true;
							break;
					}
				}

				//was search control
				if(blnRes && m_SearchField == enumSearchableField.IsSearchable && m_blnValidateSearchRecordExist && !ValidateSearchRecordExist()) blnRes = false;
            }
            catch (Exception _exp)
            {
                // The exception is logged, and the method returns whatever blnRes held when the
                // exception was thrown.
                ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);				
            }
			return blnRes;
		}
		#endregion

		#region Control Event
		/// <summary>
		/// Validation of the whole user control runs InternalInputValidation rather than
		/// WholeValidation. It uses the same m_blnValidTextContent and m_blnShowErrorIndicator
		/// conditions as txtEdit_Validating.
		/// </summary>
		private void TextEditBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextEditBoxCancelEventArgs m_objTextEditBoxCancelEventArgs = new TextEditBoxCancelEventArgs();
			string strErrMsg = String.Empty;

			try
			{
				if(m_blnValidTextContent)
				{
					if(InternalInputValidation() == false && m_blnShowErrorIndicator == true) e.Cancel = true;
				}
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);							
			}
			finally
			{
				if(m_objTextEditBoxCancelEventArgs != null) m_objTextEditBoxCancelEventArgs = null;
			}
		}

		/// <summary>
		/// Clears the indicator, then raises TextEditBoxValidated, passing on the sender and
		/// arguments it received, but only while m_blnValidTextContent is set.
		/// </summary>
		private void TextEditBox_Validated(object sender, System.EventArgs e)
		{
			try
			{
				ClearTextBoxErrorProvider();
				if(m_blnValidTextContent) if(TextEditBoxValidated != null) this.TextEditBoxValidated(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);							
			}
		}

		private void btnSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		/// <summary>
		/// Copies Visible to txtEdit, to btnSearch only for searchable fields with
		/// m_blnShowSearchButton set, and to lblDesc only when m_blnShowDescLabel is set, so parts
		/// that are switched off stay hidden when the control is shown again. The size is then
		/// recalculated, and Invalidate followed by Update repaints at once instead of waiting for
		/// the next paint message.
		/// </summary>
		private void TextEditBox_VisibleChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.txtEdit.Visible = this.Visible;
				if(m_SearchField != enumSearchableField.NotSearchable && m_blnShowSearchButton)this.btnSearch.Visible = this.Visible;
				if(m_blnShowDescLabel)this.lblDesc.Visible = this.Visible;
				CalculateControlHeightWidth();
				this.Invalidate();
				this.Update();
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		/// <summary>
		/// Copies Enabled under the same conditions that the VisibleChanged handler uses for
		/// Visible, then recalculates and repaints the same way.
		/// </summary>
		private void TextEditBox_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				//for resolving can't set control enabled = false bug
				this.txtEdit.Enabled = this.Enabled;
				if(m_SearchField != enumSearchableField.NotSearchable && m_blnShowSearchButton)this.btnSearch.Enabled = this.Enabled;
				if(m_blnShowDescLabel)this.lblDesc.Enabled = this.Enabled;
				CalculateControlHeightWidth();
				this.Invalidate();
				this.Update();
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}
		#endregion

		#region 所有事件，都建立(由控制項的事件中觸發之事件 ex:TextEditBoxTextBox.AcceptsTabChanged)
		/// <summary>
		/// Each handler in this region re-raises one child control event through the matching
		/// public event, passing on the sender and arguments it received. The null check means
		/// nothing happens when no handler is attached. An exception thrown by a subscriber goes to
		/// ClassErrorHandle and is not propagated.
		/// </summary>
		private void txtEdit_AcceptsTabChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextAcceptsTabChanged != null) TextEditBoxTextAcceptsTabChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_AutoSizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextAutoSizeChanged != null) TextEditBoxTextAutoSizeChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_BackColorChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextBackColorChanged != null) TextEditBoxTextBackColorChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_BindingContextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextBindingContextChanged != null) TextEditBoxTextBindingContextChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_BorderStyleChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextBorderStyleChanged != null) TextEditBoxTextBorderStyleChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_CausesValidationChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextCausesValidationChanged != null) TextEditBoxTextCausesValidationChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_ChangeUICues(object sender, System.Windows.Forms.UICuesEventArgs e)
		{
			try
			{
				if(TextEditBoxTextChangeUICues != null) TextEditBoxTextChangeUICues(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextClick != null) TextEditBoxTextClick(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_ContextMenuChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextContextMenuChanged != null) TextEditBoxTextContextMenuChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_Disposed(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextDisposed != null) TextEditBoxTextDisposed(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DockChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextDockChanged != null) TextEditBoxTextDockChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextDoubleClick != null) TextEditBoxTextDoubleClick(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				// Raises TexTEditBoxTextDragDrop under that exact name, so subscribers must attach
				// to it as it is spelled.
				if(TexTEditBoxTextDragDrop != null) TexTEditBoxTextDragDrop(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if(TextEditBoxTextDragEnter != null) TextEditBoxTextDragEnter(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DragLeave(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextDragLeave != null) TextEditBoxTextDragLeave(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if(TextEditBoxTextDragOver != null) TextEditBoxTextDragOver(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_FontChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextFontChanged != null) TextEditBoxTextFontChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_ForeColorChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextForeColorChanged != null) TextEditBoxTextForeColorChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextGotFocus != null) TextEditBoxTextGotFocus(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_HideSelectionChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextHideSelectionChanged != null) TextEditBoxTextHideSelectionChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(TextEditBoxTextKeyUp != null) TextEditBoxTextKeyUp(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			try
			{
				if(TextEditBoxTextLayout != null) TextEditBoxTextLayout(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextLeave != null) TextEditBoxTextLeave(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextLostFocus != null) TextEditBoxTextLostFocus(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_ModifiedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextModifiedChanged != null) TextEditBoxTextModifiedChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseDown != null) TextEditBoxTextMouseDown(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseEnter(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseEnter != null) TextEditBoxTextMouseEnter(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseHover != null) TextEditBoxTextMouseHover(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseLeave != null) TextEditBoxTextMouseLeave(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseMove != null) TextEditBoxTextMouseMove(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseUp != null) TextEditBoxTextMouseUp(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(TextEditBoxTextMouseWheel != null) TextEditBoxTextMouseWheel(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_MultilineChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextMultilineChanged != null) TextEditBoxTextMultilineChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextReadOnlyChanged != null) TextEditBoxTextReadOnlyChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_RightToLeftChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextRightToLeftChanged != null) TextEditBoxTextRightToLeftChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_SystemColorsChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextSystemColorsChanged != null) TextEditBoxTextSystemColorsChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void txtEdit_TextAlignChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextTextAlignChanged != null) TextEditBoxTextTextAlignChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		/// <summary>
		/// When this handler is attached to txtEdit.TextChanged, the text rewrites made by the
		/// IsValid checks and PerformStringTypeFormatOutput arrive here too, so subscribers see the
		/// formatted value as a text change.
		/// </summary>
		private void txtEdit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(TextEditBoxTextTextChanged != null) TextEditBoxTextTextChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		/// <summary>
		/// The lblDesc handlers follow the same pattern as the txtEdit ones and feed the
		/// LabelDescription events.
		/// </summary>
		private void lblDesc_BackColorChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(LabelDescriptionBackColorChanged != null) LabelDescriptionBackColorChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void lblDesc_BindingContextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(LabelDescriptionBindingContextChanged != null) LabelDescriptionBindingContextChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}

		private void lblDesc_CausesValidationChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(LabelDescriptionCausesValidationChanged != null) LabelDescriptionCausesValidationChanged(sender, e);
			}
			catch (Exception _exp)
			{
				ClassErrorHandle(_exp, MethodBase.GetCurrentMethod().Name);					
			}
		}
		#endregion
	}
	#endregion
}
