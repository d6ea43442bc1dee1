namespace TextEditBoxControl
{
	#region Using Directives

	using System;
	using System.Data;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Threading;
	using static Common.CustomEnums;
	using Common.CustomDataTypes;
	using Common.NumberRoundingHelper;
	using Common.StringHelper;
	using FlatButtonControl;
	using SearchFormClass;

	#endregion

	/// <summary>
	/// Summary description for TextEditBox.
	/// </summary>
	[Serializable]
	[ToolboxBitmap(typeof(TextEditBox), "TextEditBox.bmp")]
	[DefaultProperty("TextEditBoxTextText"),
	DefaultEvent("TextEditBoxTextTextChanged")]
	#region Class declaration
	public partial class TextEditBox : UserControl
	{

		#region Local Variable Declaration

		/// <summary>
		/// These public tag strings are keys into the language caption data. Renaming one breaks
		/// its caption lookup. Because they are const, callers compile the values into their own
		/// assemblies, so changing one means rebuilding those callers too.
		/// </summary>
		public const string NotNullValueTAG="NotNullValue";													// LangCapControl Tag
		public const string InvalidInputValueTAG="InvalidInputValue";										// LangCapControl Tag											
		public const string InvalidDigitValueTAG="InvalidDigitValue";										// LangCapControl Tag
		public const string InvalidNumericValueTAG="InvalidNumericValue";									// LangCapControl Tag	
		public const string InvalidDateTimeValueTAG="InvalidDateTimeValue";									// LangCapControl Tag
		public const string InvalidDateValueTAG="InvalidDateValue";											// LangCapControl Tag
		public const string InvalidTimeValueTAG="InvalidTimeValue";											// LangCapControl Tag
		public const string InvalidFileNameValueTAG="InvalidFileNameValue";									// LangCapControl Tag
		public const string InvalidFolderValueTAG="InvalidFolderValue";										// LangCapControl Tag
		public const string RecordNotExistValueTAG="RecordNotExistValue";									// LangCapControl Tag
		/// <summary>
		/// This is a caption key like the tags above and must match the caption data exactly.
		/// </summary>
		public const string NoSearchRecordTAG="NoSearchRecord";												// LangCapControl Tag

		private const string m_cstrClassName = "TextEditBoxControl.TextEditBox";								// class name
		private const string m_cstrTempEnv = "TEMP";															// default log file path
		private const string m_cstrErrorLOGFileName ="TextEditBoxError.log";									// default log file
		/// <summary>
		/// An output variable is written between the begin and end symbols, with an optional format
		/// pattern after the ':' separator. If any of these three symbols changes, existing layout
		/// strings will no longer be recognized.
		/// </summary>
		private const string m_cstrOutputVarBeginSymbol="{%";													// pattern symbol															
		private const string m_cstrOutputVarEndSymbol="%}";														// pattern symbol
		private const string m_cstrOutputPatternSymbol=":";														// separator between output variable and pattern
		/// <summary>
		/// Several file names can be held in one text value, joined with this separator.
		/// </summary>
		private const string m_cstrFileNameSeparator=";";														// filename seperator				
		/// <summary>
		/// Sizes are in pixels. The button keeps this width while the text box takes the remaining
		/// space.
		/// </summary>
		private const int m_cintBtnWidth=24;																	// button default width
		/// <summary>
		/// This height applies only when m_blnBtnHeightFollowTxtBoxHeight is false. Otherwise the
		/// button takes the text box height.
		/// </summary>
		private const int m_cintBtnDefaultHeight=24;															// default height for button, if m_blnBtnHeightFollowTxtBoxHeight=false
		/// <summary>
		/// This space is kept for the error icon. If it shrinks, the icon can overlap the button or
		/// text box.
		/// </summary>
		private const int m_cintErrProviderWidth=24;															// error provide default width
		/// <summary>
		/// This is the name of the control's own caption file. Its captions are kept apart from
		/// m_strLangCapFile, which the host supplies.
		/// </summary>
		private const string m_cstrSelfLangCaptionFile="TextEditBoxControl.TextEditBoxControlLangCaption.xml";	// UserControl's language caption file

		private const string m_cstrControlName = "TextEditBox";													// control type name

		/// <summary>
		/// This format has a positive section and a negative section separated by ';', and
		/// negatives are shown in parentheses with no minus sign. It keeps four decimals, so 1234.5
		/// becomes "1,234.5000" and -1234.5 becomes "(1,234.5000)".
		/// </summary>
		private const string m_cstrCurrencyDecimalFormat="###,###,###,###,##0.0000;(###,###,###,###,##0.0000)"; // currency format
		/// <summary>
		/// This is the same layout as the currency format but with two decimals, so -1234.5 becomes
		/// "(1,234.50)" and 0 becomes "0.00".
		/// </summary>
		private const string m_cstrMoneyDecimalFormat="###,###,###,###,##0.00;(###,###,###,###,##0.00)";		 // money format
		/// <summary>
		/// In .NET custom formats, '/' is replaced by the culture's date separator, so this pattern
		/// does not always produce slashes. The result depends on the culture used for formatting.
		/// </summary>
		private const string m_cstrDefaultDateFormat = "yyyy/MM/dd";											// default date format
		/// <summary>
		/// "HH" is the 24-hour hour, so no AM/PM designator is needed. As with the date format, the '/' and
		/// ':' characters are replaced by the culture's date and time separators.
		/// </summary>
		private const string m_cstrDefaultDateTimeFormat = "yyyy/MM/dd HH:mm:ss";							    // default datetime format
		/// <summary>
		/// This culture name is used where a fixed western number and date format is needed
		/// regardless of the local culture.
		/// </summary>
		private const string m_cstrEnCulture="en-US";															// default western format

		#region Child Controls

		/// <summary>
		/// The button type is a custom class rather than the standard Button. Its arrow-key
		/// handling lives in that class.
		/// </summary>
		private ArrowKeyButton btnSearch;													// search button
		/// <summary>
		/// The KeyDown handler attached in the constructor depends on this field being created by
		/// InitializeComponent first.
		/// </summary>
		private UpDnEnterKeyTextBox txtEdit;												// text edit field
		private System.Windows.Forms.Label lblDesc;											// description label
		private System.Windows.Forms.ToolTip ttpTextEditBox;								// tooltip provider
		private System.Windows.Forms.ErrorProvider errPTextEditBox;							// error provider
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;							// open file dialog
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;							// save file dialog
		private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;				// folder browser dialog
		private System.ComponentModel.IContainer components;								// designer components container

		#endregion Child Controls

		/// <summary>
		/// This holds the original ContextMenu so that the constructor can set the property to null
		/// without losing the reference.
		/// </summary>
		private System.Windows.Forms.ContextMenu m_nullContextMenu;			// null context menu, for reset context menu to null
		private System.Data.DataSet m_DSSelfLang;							// self-defined caption langauge dataset (control's language capion)

		/// <summary>
		/// New instances validate as plain strings until a different style is assigned.
		/// </summary>
		private enumTextStyle m_txtStyle = enumTextStyle.AlphaNumeric;															// the text style of the TextEditBox
		private enumSearchableField m_SearchField =enumSearchableField.NotSearchable;									// whether this control is a search criteria control(search field)
		private bool m_blnShowDescLabel;															// whether shows the description label
		private double m_dblEditLabelRatio;															// the width ratio of the edit control and description label
		private System.Drawing.Font m_Font;															// display font
		private object m_DataSource;																// the datasource of the control (it can be dataset or datareader a currect object)
		private DataSourceType m_DSType;															// the datasource data structure type
		private SearchGridColumnStyleCollection m_SrhColStyleCollection;							// only for popup search window using 		
		
		private bool m_blnShowErrMSG;																// whether shows error message when error occur
		private string m_strErrorLogFile;															// error log file name and path
		private bool m_blnWriteLog;																	// whether records the log
		/// <summary>
		/// This starts as an empty string rather than null, so string operations on it do not need
		/// a null check.
		/// </summary>
		private string m_strTableName="";															// corresponding datasource table name

		#region Error Message related variables

		private string m_strLangCapFile;															// corresponding language caption file
		private System.Exception m_objException;													// corresponding exception	
		
		private bool m_blnShowErrorIndicator;														// whether shows error indicator
		private string m_strErrorInputMSG;															// error input message

		private bool m_blnShowErrorWhenFileNotExist;												// whether shows error message when file not exist

		#endregion Error Message related variables

		#region Search Window's Information

		private string m_strSearchCaption;															// the search window's caption
		private int m_SearchedRow;																	// searched row, default =-1
		private bool m_blnShowSearchButton;															// whether shows the search button
		private enumCultureInfo m_enumFormatCulture=enumCultureInfo.LocalCulture;					// store current culture
		/// <summary>
		/// The thread culture is read when the field initializes, on the thread that constructs the
		/// control, which is normally the UI thread. A culture change made later to that thread is
		/// not reflected in this copy.
		/// </summary>
		private CultureInfo m_cultOriginal= Thread.CurrentThread.CurrentCulture;						// backup the original culture
		private CultureInfo m_cultChanged;															// storet the changed culture

		private bool m_SearchCriteriaSelection;                                                     // whether from the fixedsearch criterias selection
                      	
		private Brush m_brhCriteriaFieldColumnUnable;                                               // the brush for searchable field column (criteria data provider data grid)
		private Brush m_brhCriteriaInputColumnUnable;                                               // the brush for input controls (criteria data provider data grid)


    

		/// <summary>
		/// Only searchable field edit boxes use this setting.
		/// </summary>
		private bool m_blnShowSearchFormWithEffect;													// whether shows the seach form with animate effect (only searchable field edit box have this property)
		private bool m_blnBtnHeightFollowTxtBoxHeight;												// whether the button height follows the textbox height
		

		#endregion Search Window's Information

		#region Language Code

		/// <summary>
		/// This language code is passed on to the search form so that it shows captions in the same
		/// language.
		/// </summary>
		private string m_strLangCode;																// language code in currect thread, for searchform passing langaugecode used

		#endregion Language Code

		#region ToolTip Variables

		private string m_strTxtEditToolTip;															// the ToolTip text for TextEditBox
        private string m_strButtonToolTip;															// the ToolTip text for search button
		private string m_strLabelToolTip;															// the ToolTip text for label description

		#endregion ToolTip Variables

		#region Output Layout Variables

		private string m_strTextFieldDelimiter;														// the TextField use, when combine the two columns to one column
		private string m_strLabelDescDelimiter;														// the LabelDescription use, when combine the the two columns to one column
		private string m_strTextEditOutputLayout;													// output format layout for TextEditBoxField
		private string m_strLabelDescOutputLayout;													// output format layout for LabelDescription

		#endregion  Output Layout Variables
    
        #region Used for search : searchable field processing

		/// <summary>
		/// The collection is created when the field initializes, so it is not null once
		/// construction finishes.
		/// </summary>
		private SearchColumnQueryCollection m_srhQueryCollection = new SearchColumnQueryCollection();	// the query info collection
        /// <summary>
        /// Searchable fields accept an empty value unless this is set to false.
        /// </summary>
        private bool m_IsNullable=true;                                                                 // the control's nullable of the searchable field

		#endregion Used for search : searchable field processing
    
		#region Field column round type information

		private NumberRounding m_clsNumRound;															// number round class
		private bool m_blnUseDefineRoundClass;															// turn on if the m_clsNumRound has been defined

    
		#endregion Field column round type information
    
		#region Numeric padding related
		/// <summary>
		/// With NoPad, numeric text is left as typed and m_strPadChar has no effect.
		/// </summary>
		private enumPadding m_enumPad=enumPadding.NoPad;													// the pad type: whether use Pad set set pad type and padchar
		/// <summary>
		/// The pad character is held as a string, with "0" as the default.
		/// </summary>
		private string m_strPadChar="0";																// pad character, "0" by default

        #endregion Numeric padding related
    
		#region Date and Time Format Patttern
		/// <summary>
		/// An empty pattern means no output format is applied to dates and times.
		/// </summary>
		private string m_strOutputFormatPattern="";														// the output format pattern string for date and time format

		#endregion Date and Time Format Patttern
		private bool m_blnSelectTextWhenFocus;															// whether select text to TextBox when gin focus
		private StringList m_strDialogFileNames;													    // the preview dialog box's path if set

		private bool m_blnValidateSearchRecordExist;													// whether validate searchable field record should exist in the out table

		private string m_strLastValidateErrorMSGTag;													// the last error message language tag
		private string m_strLastValidateErrorMSG;														// the last error message

		private bool m_blnPerformPatternInValidating;													// run the insert pattern check in validating event

		private bool m_blnValidTextContent;																// valid text edit box content
		/// <summary>
		/// The constructor sets this only after InitializeComponent, so it holds the designer-set
		/// back color of the text box.
		/// </summary>
		private System.Drawing.Color m_txtEditBG;														// default background color of the text field
		/// <summary>
		/// This defaults to true, so the text indicator changes when validation is stopped unless a
		/// host turns it off.
		/// </summary>
		private bool m_blnChangeColorWhenStopValidation=true;											// whether change text indicator when stop validation triggered

		#endregion Local Variable Declaration
    
		#region Class Construstor, Destructor and Dispose Event Handler

		/// <summary>
		/// class main constructor
		/// </summary>
		public TextEditBox() : base()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Intial Default Variable
			InitialVar();

			// capture txtbox keydown event
			txtEdit.KeyDown+=new KeyEventHandler(this.TextEditBox_KeyDown);
			
			// added on 03/04/2007 to disable onexit drop menu issue
			m_nullContextMenu=this.ContextMenu;
			// The control's own context menu is kept in m_nullContextMenu and then cleared, so
			// right-clicking the user control itself shows no menu. Anything that restores the
			// menu has to read it back from that field.
			this.ContextMenu=null;

			// set default background color
			m_txtEditBG=txtEdit.BackColor;
		}
		#endregion 
		
		#region Events
		/// <summary>
		/// register validating event
		/// </summary>
		public new event TextEditBoxValidatingEventHandler TextEditBoxValidating;

		/// <summary>
		/// register validated event
		/// </summary>
		public new event TextEditBoxValidatedEventHandler TextEditBoxValidated;

		/// <summary>
		/// register button clicked event
		/// </summary>
		public event TextEditBoxButtonClickedEventHandler TextEditBoxButtonClicked;

		/// <summary>
		/// register search criteria activated event
		/// </summary>
		public event OnSearchCriteriaActiviatedEventHandler OnSearchCriteriaActiviated;

		/// <summary>
		/// register validating error event
		/// </summary>
		public event OnTextEditBoxValidatingErrorEventHandler OnTextEditBoxValidatingError;

		/// <summary>
		/// register search activated event
		/// </summary>
		public event OnSearchActiviatedEventHandler OnSearchActiviated;

		/// <summary>
		/// register before request search criteria selection event
		/// </summary>
		public event OnBeforeSearchCriteriaInvokeEventHandler OnBeforeSearchCriteriaInvoke;


		/// <summary>
		/// register dialog box activated event
		/// </summary>
		public event OnDialogBoxActivatedEventHandler OnDialogBoxActivated;

		/// <summary>
		/// register search button click event
		/// </summary>
		public event OnSearchButtonClickEventHandler OnSearchButtonClick;

		/// <summary>
		/// AcceptsTabChanged event
		/// </summary>
		public event TextEditBoxTextAcceptsTabChangedEventHandler TextEditBoxTextAcceptsTabChanged;

		/// <summary>
		/// AutoSizeChanged event
		/// </summary>
		public event TextEditBoxTextAutoSizeChangedEventHandler TextEditBoxTextAutoSizeChanged;

		/// <summary>
		/// BackColorChanged event
		/// </summary>
		public event TextEditBoxTextBackColorChangedEventHandler TextEditBoxTextBackColorChanged;

		/// <summary>
		/// BindingContextChanged event
		/// </summary>
		public event TextEditBoxTextBindingContextChangedEventHandler TextEditBoxTextBindingContextChanged;

		/// <summary>
		/// BorderStyleChanged event
		/// </summary>
		public event TextEditBoxTextBorderStyleChangedEventHandler TextEditBoxTextBorderStyleChanged;

		/// <summary>
		/// CausesValidationChanged event
		/// </summary>
		public event TextEditBoxTextCausesValidationChangedEventHandler TextEditBoxTextCausesValidationChanged;

		/// <summary>
		/// ChangeUICues event
		/// </summary>
		public event TextEditBoxTextChangeUICuesEventHandler TextEditBoxTextChangeUICues;

		/// <summary>
		/// TextField Click event
		/// </summary>
		public event TextEditBoxTextClickEventHandler TextEditBoxTextClick;

		/// <summary>
		/// ContextMenuChanged event
		/// </summary>
		public event TextEditBoxTextContextMenuChangedEventHandler TextEditBoxTextContextMenuChanged;

		/// <summary>
		/// Disposed event
		/// </summary>
		public event TextEditBoxTextDisposedEventHandler TextEditBoxTextDisposed;

		/// <summary>
		/// DockChanged event
		/// </summary>
		public event TextEditBoxTextDockChangedEventHandler TextEditBoxTextDockChanged;

		/// <summary>
		/// DoubleClick event
		/// </summary>
		public event TextEditBoxTextDoubleClickEventHandler TextEditBoxTextDoubleClick;

		/// <summary>
		/// DragDrop event
		/// </summary>
		public event TexTEditBoxTextDragDropEventHandler TexTEditBoxTextDragDrop;

		/// <summary>
		/// DragEnter event
		/// </summary>
		public event TextEditBoxTextDragEnterEventHandler TextEditBoxTextDragEnter;

		/// <summary>
		/// DragLeave event
		/// </summary>
		public event TextEditBoxTextDragLeaveEventHandler TextEditBoxTextDragLeave;

		/// <summary>
		/// DragOver event
		/// </summary>
		public event TextEditBoxTextDragOverEventHandler TextEditBoxTextDragOver;

		/// <summary>
		/// FontChanged event
		/// </summary>
		public event TextEditBoxTextFontChangedEventHandler TextEditBoxTextFontChanged;

		/// <summary>
		/// TextField ForeColorChanged event
		/// </summary>
		public event TextEditBoxTextForeColorChangedEventHandler TextEditBoxTextForeColorChanged;

		/// <summary>
		/// GotFocus event
		/// </summary>
		public event TextEditBoxTextGotFocusEventHandler TextEditBoxTextGotFocus;

		/// <summary>
		/// HideSelectionChanged event
		/// </summary>
		public event TextEditBoxTextHideSelectionChangedEventHandler TextEditBoxTextHideSelectionChanged;

		/// <summary>
		/// TextField KeyDown event
		/// </summary>
		public event TextEditBoxTextKeyDownEventHandler TextEditBoxTextKeyDown;

		/// <summary>
		/// TextField KeyPress event
		/// </summary>
		public event TextEditBoxTextKeyPressEventHandler TextEditBoxTextKeyPress;

		/// <summary>
		/// TextField KeyUp event
		/// </summary>
		public event TextEditBoxTextKeyUpEventHandler TextEditBoxTextKeyUp;

		/// <summary>
		/// Layout event
		/// </summary>
		public event TextEditBoxTextLayoutEventHandler TextEditBoxTextLayout;

		/// <summary>
		/// Leave event
		/// </summary>
		public event TextEditBoxTextLeaveEventHandler TextEditBoxTextLeave;

		/// <summary>
		/// LostFocus event
		/// </summary>
		public event TextEditBoxTextLostFocusEventHandler TextEditBoxTextLostFocus;

		/// <summary>
		/// ModifiedChanged event
		/// </summary>
		public event TextEditBoxTextModifiedChangedEventHandler TextEditBoxTextModifiedChanged;

		/// <summary>
		/// MouseDown event
		/// </summary>
		public event TextEditBoxTextMouseDownEventHandler TextEditBoxTextMouseDown;

		/// <summary>
		/// MouseEnter event
		/// </summary>
		public event TextEditBoxTextMouseEnterEventHandler TextEditBoxTextMouseEnter;

		/// <summary>
		/// MouseHover event
		/// </summary>
		public event TextEditBoxTextMouseHoverEventHandler TextEditBoxTextMouseHover;

		/// <summary>
		/// MouseLeave event
		/// </summary>
		public event TextEditBoxTextMouseLeaveEventHandler TextEditBoxTextMouseLeave;

		/// <summary>
		/// MouseMove event
		/// </summary>
		public event TextEditBoxTextMouseMoveEventHandler TextEditBoxTextMouseMove;

		/// <summary>
		/// MouseUp event
		/// </summary>
		public event TextEditBoxTextMouseUpEventHandler TextEditBoxTextMouseUp;

		/// <summary>
		/// MouseWheel event
		/// </summary>
		public event TextEditBoxTextMouseWheelEventHandler TextEditBoxTextMouseWheel;

		/// <summary>
		/// Multiline Changed event
		/// </summary>
		public event TextEditBoxTextMultilineChangedEventHandler TextEditBoxTextMultilineChanged;

		/// <summary>
		/// ReadOnlyChanged event
		/// </summary>
		public event TextEditBoxTextReadOnlyChangedEventHandler TextEditBoxTextReadOnlyChanged;
		#endregion Events
        
    
        #region HandleRequest To Enter Key Event
        
		/// <summary>
		/// textbox key down handle
		/// </summary>
		private void TextEditBox_KeyDown(object sender, KeyEventArgs e)
		{	
			// Turning Enter into Tab moves focus to the next control in tab order, so leaving the
			// field with Enter runs the same Validating and Validated sequence as pressing Tab.
			// SendKeys queues the keystroke to the active application, so the focus change happens
			// after this handler returns, not inside it.
			if(e.KeyCode==Keys.Enter)
				SendKeys.Send("{Tab}");
		}
        #endregion Handle Request To Enter Key Event
	}
	#endregion Class declaration
}
