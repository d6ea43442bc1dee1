/*
 * Exposes the inner text box txtEdit, the search button btnSearch and the description label of
 * this composite control as designer properties, together with validation, edit-style, data-source
 * and search-mode settings. Most pass-through setters save the inner control's current value,
 * assign the new one, and put the saved value back if the assignment throws, without passing the
 * exception on. The setters for the label, ratio, search button and search mode call
 * CalculateControlHeightWidth afterwards so the layout follows the change. The search mode in
 * m_SearchField feeds the TextBoxReadOnly getter and decides whether btnSearch is shown. The three
 * public methods at the end send failures to ClassErrorHandle instead of throwing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Common;
using System.Resources;
using Common.StringHelper;
using static Common.CustomEnums;


namespace TextEditBoxControl
{
	/// <summary>
	/// TextEditBox User control
	/// </summary>
	public partial class TextEditBox :  System.Windows.Forms.UserControl
	{
		#region "Property List"
		/// <summary>
		/// Reads and writes btnSearch.Font directly, with no copy of its own; if the assignment
		/// throws, the previous font is put back and the caller gets no exception unless that
		/// restore throws as well.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Search button font")]
		public System.Drawing.Font SearchButtonFont 
		{
			get {return this.btnSearch.Font;}
			set
			{
				// The snapshot is taken before the assignment so that the catch block has
				// something to restore.
				Font SaveSearchButtonFont = this.btnSearch.Font;
				try 
				{
					this.btnSearch.Font = value;
				}
				catch(Exception)
				{
					this.btnSearch.Font = SaveSearchButtonFont;
				}
			}
		}
		/// <summary>
		/// Changes only the cursor shown over the search button, not the one over the text box (see
		/// TextBoxCursor).
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Search button cursor")]
		public System.Windows.Forms.Cursor SearchButtonCursor
		{
			get {return  this.btnSearch.Cursor ;}
			set 
			{
				Cursor SaveSearchButtonCursor = this.btnSearch.Cursor ;
				try 
				{
					this.btnSearch.Cursor  = value;
				}
				catch(Exception)

				{
					this.btnSearch.Cursor  = SaveSearchButtonCursor;
				}
			}
		}
		/// <summary>
		/// A non-null image also repaints the whole user control at once, while null only clears
		/// the button image and leaves repainting to the normal paint cycle.
		/// </summary>
		[Category("Control Setting"),Description("Search button background image")]
		public Image SearchButtonBackgoundImage
		{
			get 
			{
				return	this.btnSearch.BackgroundImage ;
			}
			set
			{	
				Image SaveSearchButtonBackgoundImage;
				SaveSearchButtonBackgoundImage = this.btnSearch.BackgroundImage ;
				try 
				{					
					if(value != null)
					{						
						this.btnSearch.BackgroundImage = value;
						// Invalidate marks the control as needing a repaint and Update runs that
						// pending paint straight away, so the new image is on screen before the
						// setter returns.
						this.Invalidate();
						this.Update();
					}
					else
					{	//set to null						
						this.btnSearch.BackgroundImage = null;
					}
				}
				catch(Exception)
				{					
					this.btnSearch.BackgroundImage = SaveSearchButtonBackgoundImage;
				}
			}
		}
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Search button background color")]
		public System.Drawing.Color SearchButtonBackColor
		{
			get {return	this.btnSearch.BackColor;}
			set
			{
				Color SaveSearchButtonBackColor = this.btnSearch.BackColor;
				try 
				{
					this.btnSearch.BackColor = value;
				}
				catch(Exception)
				{
					this.btnSearch.BackColor = SaveSearchButtonBackColor;
				}
			}
		}
		/// <summary>
		/// Accepted ScrollBars values only affect the box when it is multiline, which is TextBox
		/// behaviour and is not checked here.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Scrollbar for Textbox")]
		public System.Windows.Forms.ScrollBars TextBoxScrollBars
		{
			get {return txtEdit.ScrollBars;}
			set
			{
				ScrollBars SaveTextBoxScrollBars = txtEdit.ScrollBars;
				try 
				{
					// When the value equals the current setting, no assignment happens, so the
					// text box does not re-apply an unchanged setting.
					if(value != txtEdit.ScrollBars)
					{
						txtEdit.ScrollBars = value;
					}
				}
				catch(Exception)
				{
					txtEdit.ScrollBars = SaveTextBoxScrollBars;
				}
			}
		}

		/// <summary>
		/// TextBox.Lines builds a new array from Text on each read, so editing the returned array
		/// changes nothing until the array is assigned back.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox draw lines")]
		public string[] TextBoxLines
		{
			get {return txtEdit.Lines;}
			set
			{
				string[] SaveTextBoxLines = txtEdit.Lines;
				try 
				{
					txtEdit.Lines = value;
				}
				catch(Exception)
				{
					txtEdit.Lines = SaveTextBoxLines;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox content whether is from right to left")]
		public System.Windows.Forms.RightToLeft TextBoxRightToLeft
		{
			get {return txtEdit.RightToLeft;}
			set
			{
				RightToLeft SaveTextBoxRightToLeft = txtEdit.RightToLeft;
				try 
				{
					txtEdit .RightToLeft = value;
				}
				catch(Exception)
				{
					txtEdit.RightToLeft = SaveTextBoxRightToLeft;
				}
			}
		}

		/// <summary>
		/// Sets only txtEdit.ReadOnly and leaves the search button alone, unlike TextBoxReadOnly,
		/// which also enables or disables btnSearch.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Only Textbox section whether is readonly")]
		public bool OnlyTextBoxReadOnly
		{
			get {return txtEdit.ReadOnly;}
			set
			{
				bool SaveTextBoxReadOnly = txtEdit.ReadOnly;
				try 
				{
					txtEdit.ReadOnly = value;
				}
				catch(Exception)
				{
					txtEdit.ReadOnly = SaveTextBoxReadOnly;
				}
			}
		}

		/// <summary>
		/// The setter locks or unlocks the text box together with its search button; the getter
		/// reports the combined state.
		/// </summary>
		[Category("Control Setting"),
		Description("Texteditbox whether is readonly"),]
		public bool TextBoxReadOnly
		{
			get 
			{
				// True only when the text box is read-only, the control has a search or dialog
				// mode, and the search button is disabled; a read-only box with no search mode
				// reports false.
				return ((this.txtEdit.ReadOnly)&&((this.m_SearchField != enumSearchableField.NotSearchable)&&(!this.btnSearch.Enabled)));
			}
			set
			{
				// The restore value is the combined flag worked out as in the getter, not
				// txtEdit.ReadOnly on its own.
				bool SaveTextBoxReadOnly = ((this.txtEdit.ReadOnly)&&((this.m_SearchField != enumSearchableField.NotSearchable)&&(!this.btnSearch.Enabled)));
				try 
				{
					this.txtEdit.ReadOnly = value;	
					// The branch reads txtEdit.ReadOnly back after the assignment instead of
					// testing value, so it acts on the state the box actually took.
					if(this.txtEdit.ReadOnly)
					{
						// A hidden search button keeps its Enabled state; for example, in
						// NotSearchable mode the button stays disabled and invisible whatever
						// value is set.
						if(this.btnSearch.Visible)
							this.btnSearch.Enabled = false;
					}
					else
					{
						if(this.btnSearch.Visible) 
							this.btnSearch.Enabled = true;
					}
				}
				catch(Exception)
				{
					this.txtEdit.ReadOnly = SaveTextBoxReadOnly;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether allows word wrap"),]
		public bool TextBoxWordWrap
		{
			get {return this.txtEdit.WordWrap;}
			set  
			{
                bool SaveTextBoxWordWrap = this.txtEdit.WordWrap;
				try 
				{
					this.txtEdit.WordWrap = value;
				}
				catch(Exception)
				{
					this.txtEdit.WordWrap = SaveTextBoxWordWrap;
				}
			}
		}

		/// <summary>
		/// Per TextBox behaviour, the null character '\0' turns masking off and any other character
		/// replaces each shown character.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Password Char for the Textbox"),]
		public char TextBoxPasswordChar
		{
			get {return txtEdit.PasswordChar;}
			set
			{
				char SaveTextBoxPasswordChar = txtEdit.PasswordChar;
				try 
				{
					txtEdit.PasswordChar = value;
				}
				catch(Exception)
				{
					txtEdit.PasswordChar = SaveTextBoxPasswordChar;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox character casing setting"),]
		public System.Windows.Forms.CharacterCasing TextBoxCharacterCasing
		{
			get { return txtEdit.CharacterCasing;}
			set 
			{
				CharacterCasing SaveTextBoxCharacterCasing = txtEdit.CharacterCasing;
				try 
				{
					txtEdit.CharacterCasing = value;
				}
				catch(Exception)
				{
					txtEdit.CharacterCasing = SaveTextBoxCharacterCasing;
				}
			}
		}

		/// <summary>
		/// AcceptsReturn only has an effect when TextBoxMultiLine is true; that is TextBox
		/// behaviour and is not checked here.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether allows accepting Return"),]
		[System.ComponentModel.DefaultValue(false)]
		public bool TextBoxAcceptReturn
		{
			get {return txtEdit.AcceptsReturn;}
			set
			{
				bool SaveTextBoxAcceptReturn = txtEdit.AcceptsReturn;
				try 
				{
					txtEdit.AcceptsReturn = value;
				}
				catch(Exception)
				{
					txtEdit.AcceptsReturn = SaveTextBoxAcceptReturn;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Border style of the textbox")]
		public System.Windows.Forms.BorderStyle TextBoxBorderStyle
		{
			get {return this.txtEdit.BorderStyle;}
			set  
			{
				BorderStyle SaveTextBoxBorderStyle = this.txtEdit.BorderStyle;
				try 
				{
					this.txtEdit.BorderStyle = value;
				}
				catch(Exception)
				{
					this.txtEdit.BorderStyle = SaveTextBoxBorderStyle;
				}
			}
		}

		/// <summary>
		/// Hides only the inner text box; the button and the label keep their own visibility.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether is visible")]
		[DefaultValue(true)]
		public bool TextBoxVisible
		{
			get {return	txtEdit.Visible;}
			set  
			{
				Boolean SaveTextBoxVisible = txtEdit.Visible;
				try 
				{
					txtEdit.Visible = value;
				}
				catch(Exception)
				{
					txtEdit.Visible = SaveTextBoxVisible;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox text alignment")]
		public System.Windows.Forms.HorizontalAlignment TextBoxTextAlign
		{
			get {return this.txtEdit.TextAlign;}
			set  
			{
				System.Windows.Forms.HorizontalAlignment SaveTextBoxTextAlign = this.txtEdit.TextAlign; 
				try 
				{
					this.txtEdit.TextAlign = value;
				}
				catch(Exception)
				{
					this.txtEdit.TextAlign = SaveTextBoxTextAlign;
				}
			}
		}

		/// <summary>
		/// Read-only pass-through, so it has no setter and no restore logic.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox text length (readonly)")]
		public int TextBoxTextLength
		{
			get {return this.txtEdit.TextLength;}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox text content")]
		[DefaultValue("")]
		public string TextBoxText
		{
			get {return txtEdit.Text;}
			set  
			{
				string SaveTextBoxText = txtEdit.Text;
				try 
				{
					txtEdit.Text = value;
				}
				catch(Exception)
				{
					txtEdit.Text = SaveTextBoxText;
				}
			}
		}

		/// <summary>
		/// This is txtEdit's own Tag, separate from the Tag of the user control itself.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox tag")]
		[DefaultValue("")]
		public object TextBoxTag
		{
			get {return this.txtEdit.Tag;}
			set  
			{
				object SaveTextBoxTagText = this.txtEdit.Tag;
				try 
				{
					this.txtEdit.Tag = value;
				}
				catch(Exception)
				{
					this.txtEdit.Tag = SaveTextBoxTagText;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether allows multiline")]
		[DefaultValue(false)]
		public bool TextBoxMultiLine
		{
			get {return txtEdit.Multiline;}
			set  
			{
				bool SaveTextBoxMultiLine = txtEdit.Multiline;
				try 
				{
					txtEdit.Multiline = value;
				}
				catch(Exception)
				{
					txtEdit.Multiline = SaveTextBoxMultiLine;
				}
			}
		}

		/// <summary>
		/// 32767 matches the TextBox default. A negative value makes TextBox throw, and the catch
		/// keeps the old limit.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Maximum length of the textbox content")]
		[DefaultValue(32767)]
		public int TextBoxMAXLength
		{	get {return	this.txtEdit.MaxLength;}
			set 
			{			
				int SaveTextBoxMAXLength  =  this.txtEdit.MaxLength;
				try 
				{
					this.txtEdit.MaxLength = value;
				}
				catch(Exception)
				{			
					this.txtEdit.MaxLength = SaveTextBoxMAXLength;	
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("IME mode for textbox input")]
		public System.Windows.Forms.ImeMode TextBoxIMEMode
		{
			get {return this.txtEdit.ImeMode;}
			set  
			{
				System.Windows.Forms.ImeMode SaveTextBoxIMEMode = this.txtEdit.ImeMode ; 
				try 
				{
					this.txtEdit.ImeMode = value;
				}
				catch(Exception)
				{
					this.txtEdit.ImeMode = SaveTextBoxIMEMode;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether hide selection")]
		public bool TextBoxHideSelection
		{
			get {return txtEdit.HideSelection;}
			set  
			{
				bool  SaveTextBoxHideSelection = txtEdit.HideSelection;
				try 
				{
					txtEdit.HideSelection = value;
				}
				catch(Exception)
				{
					txtEdit.HideSelection = SaveTextBoxHideSelection;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox font")]
		public System.Drawing.Font TextBoxFont
		{
			get {return this.txtEdit.Font;}
			set  
			{
				Font SaveTextBoxFont = this.txtEdit.Font;  
				try 
				{
					this.txtEdit.Font = value;
				}
				catch(Exception)
				{
					this.txtEdit.Font = SaveTextBoxFont;
				}
			}
		}

		/// <summary>
		/// Enables or disables only the inner text box, not the search button or the user control.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether enable")]
		[DefaultValue(true)]
		public bool TextBoxEnabled
		{
			get {return this.txtEdit.Enabled;}
			set  
			{
				bool SaveTextBoxEnabled = txtEdit.Enabled;
				try 
				{
					this.txtEdit.Enabled = value;			
				}
				catch(Exception)
				{
					this.txtEdit.Enabled = SaveTextBoxEnabled;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox cursor")]
		public System.Windows.Forms.Cursor TextBoxCursor
		{
			get {return this.txtEdit.Cursor ;}
			set 
			{
				Cursor SaveTextBoxCursor = this.txtEdit.Cursor ;
				try 
				{
					this.txtEdit.Cursor  = value;
				}
				catch (Exception)
				{
					this.txtEdit.Cursor = SaveTextBoxCursor;
				}
			}
		}

		/// <summary>
		/// Same repaint rule as SearchButtonBackgoundImage: a non-null image repaints the user
		/// control at once, and null only clears the image.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox background image")]
		public System.Drawing.Image TextBoxBackgroundImage 
		{
			get {return this.txtEdit.BackgroundImage ;}
			set 
			{
				Image SaveTextBoxBackgroundImage  = this.txtEdit.BackgroundImage ;
				try 
				{
					if(value != null )
					{
						this.txtEdit.BackgroundImage = value;
						this.Invalidate();
						this.Update();
					}
					else
					{
						//set to null
						this.txtEdit.BackgroundImage = null;
					}
				}
				catch (Exception)
				{
					this.txtEdit.BackgroundImage  = SaveTextBoxBackgroundImage ;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox foreground color")]
		public System.Drawing.Color TextBoxForeColor
		{
			get {return this.txtEdit.ForeColor;}
			set 
			{
				Color SaveTextBoxForeColor = this.txtEdit.ForeColor;
				try 
				{
					this.txtEdit.ForeColor = value;
				}
				catch (Exception)
				{
					this.txtEdit.ForeColor = SaveTextBoxForeColor;
				}
			}
		}

		/// <summary>
		/// InvokeInputValidation may later overwrite txtEdit.BackColor with Beige or m_txtEditBG,
		/// replacing a colour set here.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox background color")]
		public System.Drawing.Color TextBoxBackColor
		{
			get {return txtEdit.BackColor;}
			set 
			{
				Color SaveTextBoxBackColor = txtEdit.BackColor;
				try 
				{
					txtEdit.BackColor = value;
				}
				catch (Exception)
				{
					this.txtEdit.BackColor = SaveTextBoxBackColor;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether is auto size")]
		[DefaultValue(true)]
		public bool TextBoxAutoSize
		{
			get {return this.txtEdit.AutoSize;}
			set 
			{
				bool SaveTextBoxAutoSize = this.txtEdit.AutoSize;
				try 
				{
					this.txtEdit.AutoSize = value;
				}
				catch (Exception)
				{
					this.txtEdit.AutoSize = SaveTextBoxAutoSize;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox allow drag & drop")]
		[DefaultValue(false)]
		public bool TextBoxAllowDrop
		{
			get {return this.txtEdit.AllowDrop;}
			set 
			{
				bool  SaveTextBoxAllowDrop=txtEdit.AllowDrop;
				try 
				{
					txtEdit.AllowDrop = value;

				}
				catch (Exception)
				{
					txtEdit.AllowDrop = SaveTextBoxAllowDrop;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox whether accepts TAB"),
		DefaultValue(false)]
		public bool TextBoxAcceptsTab
		{
			get {return this.txtEdit.AcceptsTab;}
			set 
			{
				bool SaveTextBoxAcceptsTab = this.txtEdit.AcceptsTab;
				try 
				{
					this.txtEdit.AcceptsTab = value;
				}
				catch (Exception)
				{
					this.txtEdit.AcceptsTab = SaveTextBoxAcceptsTab;
				}
			}
		}

		/// <summary>
		/// AllowSearchOrFileDialogFunction sets txtEdit.ContextMenu to null for each mode it
		/// handles, so assign this after the search mode or the menu will be dropped.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox context menu")]
		public System.Windows.Forms.ContextMenu TextBoxContextMenu
		{
			get{return this.txtEdit.ContextMenu;}
			set 
			{
				ContextMenu SaveTextBoxContextMenu = this.txtEdit.ContextMenu;
				try 
				{
					this.txtEdit.ContextMenu = value;
				}
				catch(Exception)
				{
					this.txtEdit.ContextMenu = SaveTextBoxContextMenu;
				}
			}
		}

		/// <summary>
		/// Stores the flag and, only when NotifyInvokeInputValidationChanged is on, recolours the
		/// text box: true restores m_txtEditBG and false paints it Beige. The restored colour comes
		/// from m_txtEditBG, not from the colour the box had before.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox context menu"),
		System.ComponentModel.DefaultValue(true),
		System.ComponentModel.Browsable(true)]
		public bool InvokeInputValidation
		{
			get{return this.m_blnValidTextContent;}
			set 
			{
				this.m_blnValidTextContent = value;
				if(this.m_blnChangeColorWhenStopValidation == true)
				{
					if (this.m_blnValidTextContent)
						this.txtEdit.BackColor = this.m_txtEditBG;
					else
						this.txtEdit.BackColor = Color.Beige;
				}
			}
		}

		/// <summary>
		/// Only stores the flag; nothing is recoloured until InvokeInputValidation is assigned
		/// next.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Change text background color if input validation is altered."),
		System.ComponentModel.DefaultValue(true),
		System.ComponentModel.Browsable(true)]
		public bool NotifyInvokeInputValidationChanged
		{
			get{return this.m_blnChangeColorWhenStopValidation;}
			set 
			{this.m_blnChangeColorWhenStopValidation = value;}
		}

		/// <summary>
		/// Picks the output format pattern for the chosen style. Styles without a case leave
		/// m_strOutputFormatPattern unchanged, so switching from DateStyle to AlphaNumeric keeps
		/// the date pattern.
		/// </summary>
		[System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(enumTextStyle.AlphaNumeric),
		System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Textbox edit style")]
		public enumTextStyle EditTextStyle
		{
			get { return m_txtStyle;}
			set 
			{
				enumTextStyle SaveEditTextStyle = this.m_txtStyle;
				try 
				{
					m_txtStyle = value;
					switch(m_txtStyle)
					{
						case enumTextStyle.CurrencyDecimal:
							m_strOutputFormatPattern = m_cstrCurrencyDecimalFormat;
							break;

						case enumTextStyle.MoneyDecimal:
							m_strOutputFormatPattern = m_cstrMoneyDecimalFormat;
							break;

						case enumTextStyle.DateStyle:
							m_strOutputFormatPattern = m_cstrDefaultDateFormat;
							break;

						case enumTextStyle.DateTimeStyle:
							m_strOutputFormatPattern = m_cstrDefaultDateTimeFormat;
							break;
						default:
							break;
					}
				}
				catch(Exception ex)
				{
					// The rethrow inside this nested try is caught by the empty catch below, so
					// the setter returns normally after recording the exception in m_objException
					// and restoring the old style; m_strOutputFormatPattern is not restored.
					try
					{
						this.m_objException = ex;
						this.m_txtStyle = SaveEditTextStyle;
						throw;
					}
					catch
					{}
				}
			}
		}

		/// <summary>
		/// Keeps lblDesc's Enabled and Visible equal to the flag, then recomputes the layout.
		/// Unlike the text box setters, a failure is recorded in m_objException and rethrown.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("TextEditBox Control whether needs show description label"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(false)]
		public bool HasDescriptionField
		{
			get { return this.m_blnShowDescLabel;}
			set 
			{
				try 
				{
					this.m_blnShowDescLabel = value;

					this.lblDesc.Enabled  = this.m_blnShowDescLabel;
					this.lblDesc.Visible = this.m_blnShowDescLabel;
                    this.CalculateControlHeightWidth();
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}

		/// <summary>
		/// Only records the kind of source; nothing here checks it against DataSource.
		/// </summary>
		[System.ComponentModel.Category("Data"), 
		System.ComponentModel.Description("Data source type to display data, such as DataSet, DataTable, DataView, etc"),
		System.ComponentModel.Browsable(true), 
		System.ComponentModel.DefaultValue(DataSourceType.NotDefined)]
		public DataSourceType DataSourceType
		{
			get { return m_DSType;}
			set
			{
				try 
				{
					m_DSType = value;
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}

		/// <summary>
		/// Stores the reference as given; it is not inspected or bound here.
		/// </summary>
		[System.ComponentModel.Category("Data"), 
		System.ComponentModel.Description("Data source content"),
		System.ComponentModel.Browsable(true)]
		public object DataSource
		{
			get {return this.m_DataSource;}
			set
			{
				try 
				{
					this.m_DataSource = value;
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}

		/// <summary>
		/// Only values strictly between 0 and 1 are kept, and only those trigger a layout
		/// recompute. For example, 0.4 is stored and the layout is recalculated, while 0, 1, -0.2
		/// or 1.5 store 0 and leave the layout as it was.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Ratio width between textbox and description label"),
		System.ComponentModel.Browsable(true), 
		System.ComponentModel.DefaultValue(0)]
		public double EditAndLabelRatio
		{
			get { return m_dblEditLabelRatio;}
			set 
			{
				try 
				{
					if(value >0 && value <1)
					{
						this.m_dblEditLabelRatio = value;
                        this.CalculateControlHeightWidth();
					}
					else
						this.m_dblEditLabelRatio = 0;
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}

		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Whether shows search button"),
		System.ComponentModel.Browsable(true)]
		public bool ShowSearchButton 
		{
			// The getter recomputes and overwrites m_blnShowSearchButton from the live button
			// state: enabled or visible gives true. A visible button disabled by TextBoxReadOnly
			// still reports true.
			get { 
				if((this.btnSearch.Enabled) || (this.btnSearch.Visible))
					this.m_blnShowSearchButton = true;
				else
					this.m_blnShowSearchButton = false;					
				return this.m_blnShowSearchButton ;
			}
			// Showing and hiding move Enabled and Visible together, which can undo a disable made
			// by TextBoxReadOnly, so set read-only after this property.
			set 
			{
				try 
				{
					this.m_blnShowSearchButton = value;
					if(this.m_blnShowSearchButton)
					{
						this.btnSearch.Enabled = true;
						this.btnSearch.Visible = true;
					}
					else
					{
						this.btnSearch.Enabled = false;
						this.btnSearch.Visible = false;
					}
                    this.CalculateControlHeightWidth();
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}

		/// <summary>
		/// Each handled mode sets the button's Enabled and Visible, the stored show flag,
		/// m_SearchCriteriaSelection and the context menu together. A value outside the five cases
		/// changes nothing but still recomputes the layout.
		/// </summary>
		[System.ComponentModel.Category("Control Setting"),
		System.ComponentModel.Description("Search content type"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(enumSearchableField.NotSearchable)]
		public enumSearchableField AllowSearchOrFileDialogFunction 
		{
			get { return m_SearchField;}
			set 
			{
				try 
				{
					switch(value)
					{
						// NotSearchable hides and disables the button, which makes the
						// TextBoxReadOnly getter report false from then on.
						case enumSearchableField.NotSearchable:
							this.m_SearchField = enumSearchableField.NotSearchable;
							this.m_blnShowSearchButton = false;
							this.btnSearch.Enabled = false;
							this.btnSearch.Visible = false;
							this.m_SearchCriteriaSelection = false;
							//remove associate menu
							this.txtEdit.ContextMenu = null;
							break;
						// IsSearchable is the only mode that sets m_SearchCriteriaSelection to
						// true; the three dialog modes set it to false.
						case enumSearchableField.IsSearchable:
							this.m_SearchField = value;
							this.btnSearch.Enabled = true;
							this.btnSearch.Visible = true;
							//remove associate menu
							this.txtEdit.ContextMenu = null;
							this.m_blnShowSearchButton = true;
							this.m_SearchCriteriaSelection = true;

							break;
						case enumSearchableField.OpenFileDialog:
							this.m_SearchField = value;
							this.btnSearch.Enabled = true;
							this.btnSearch.Visible = true;
							this.m_SearchCriteriaSelection = false;
							//remove associate menu
							this.txtEdit.ContextMenu = null;
							this.m_blnShowSearchButton = true;
							break;
						case enumSearchableField.SaveFileDialog:
							this.m_SearchField = value;
							this.btnSearch.Enabled = true;
							this.btnSearch.Visible = true;
							this.m_SearchCriteriaSelection = false;
							//remove associate menu
							this.txtEdit.ContextMenu = null;
							this.m_blnShowSearchButton = true;
							break;
						case enumSearchableField.OpenFolderDialog:
							this.m_SearchField = value;
							this.btnSearch.Enabled = true;
							this.btnSearch.Visible = true;
							this.m_SearchCriteriaSelection = false;
							//remove associate menu
							this.txtEdit.ContextMenu = null;
							this.m_blnShowSearchButton = true;
							break;
						default:
							break;
					}
                    // Runs after any mode, including an unhandled one, because button visibility
                    // affects the control's size.
                    this.CalculateControlHeightWidth();
				}
				catch(Exception ex)
				{
					this.m_objException = ex;
					throw;
				}
			}
		}
		#endregion
		
		#region "Interface"
		/// <summary>
		/// Hands off to ClearTextBoxErrorProvider; a failure goes to ClassErrorHandle with this
		/// method's name taken through reflection, so the caller gets no exception.
		/// </summary>
		public virtual void ClearErrorProviderMSG()
		{
			try
			{
				//call subroutine
				this.ClearTextBoxErrorProvider();		
			}
			catch(Exception ex)
			{
				this.ClassErrorHandle(ex, MethodBase.GetCurrentMethod().Name);
			}		
		}

		/// <summary>
		/// With a non-empty message and m_blnShowErrorIndicator on, it clears the current error,
		/// sets the message on txtEdit and optionally moves focus there. A null or empty message
		/// only clears. When the indicator is off, nothing happens in either case.
		/// </summary>
		public virtual void ErrorMessage(string strErrMSG, bool blnGetFocus)
		{
			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(strErrMSG))
				{
					if(m_blnShowErrorIndicator)
					{
						this.ClearTextBoxErrorProvider();
						this.errPTextEditBox.SetError(this.txtEdit,strErrMSG);
						if (blnGetFocus)
							this.txtEdit.Focus();
					}
				}
				else
					if(m_blnShowErrorIndicator)
						this.ClearTextBoxErrorProvider();
			}
			catch(Exception ex)
			{
				this.ClassErrorHandle(ex, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Returns false only when InternalInputValidation returns false. If that call throws,
		/// ClassErrorHandle handles the error and the method still returns true.
		/// </summary>
		public virtual bool InputValidation() 
		{
			bool blnValidCheck = true;
			try 
			{
				// Writing the field directly skips the InvokeInputValidation setter, so the Beige
				// or m_txtEditBG recolour does not run here.
				this.m_blnValidTextContent = true;
				if(this.InternalInputValidation()==false)
					blnValidCheck=false;
			}
			catch(Exception ex)
			{
				this.ClassErrorHandle(ex, MethodBase.GetCurrentMethod().Name);
			}
			finally
			{}
			return blnValidCheck;
		}
		#endregion
	}
}
