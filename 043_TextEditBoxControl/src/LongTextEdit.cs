/*
 * Hosts part of the TextEditBox user control: the delegate types for its events, handlers that
 * forward the child description label's events to matching LabelDescription events, and focus and
 * resize handling that sends focus on to the inner text box txtEdit. It also declares the enums
 * and event-argument classes used by the control's styling, search and validation events, and a
 * TextBox subclass that turns Enter, Up, Down and Right into Tab or Shift+Tab navigation in a
 * single-line box. Each forwarding handler wraps the raise in try/catch and reports failures to
 * ClassErrorHandle under its own method name. Focus reaches txtEdit by three routes: the Focus
 * method, the GotFocus handler and the WM_SETFOCUS branch in WndProc.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Common;
using Common.CustomDataTypes;
using static Common.CustomEnums;
using LanguageCaptionHelper;

namespace TextEditBoxControl
{
	#region "Class Description"
	/// <summary>
	/// This is a Custom TextBox Control, which is resizable and can set height and width, also can be 
	/// set to localized/localised.
	/// </summary>
	#endregion
	public partial class TextEditBox:System.Windows.Forms.UserControl
	{
		#region "Events Declaration"
		#region "Events Delegate"

		// Events Delegate handlers for TextEditBox
		public delegate void TextEditBoxTextAcceptsTabChangedEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Each delegate has the same parameter list as the standard Control event it is named
		/// after (KeyEventArgs for key down and up, MouseEventArgs for mouse events, DragEventArgs
		/// for drag events), so one handler method can be converted to either delegate type.
		/// </summary>
		public delegate void TextEditBoxTextAutoSizeChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextBackColorChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextBindingContextChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextBorderStyleChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextCausesValidationChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextChangeUICuesEventHandler(object sender, UICuesEventArgs e);
		public delegate void TextEditBoxTextClickEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextContextMenuChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextDisposedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextDockChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextDoubleClickEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextDragEnterEventHandler(object sender, DragEventArgs e);
		public delegate void TextEditBoxTextDragLeaveEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextDragOverEventHandler(object sender, DragEventArgs e);
		public delegate void TexTEditBoxTextDragDropEventHandler(object sender, DragEventArgs e);
		public delegate void TextEditBoxTextFontChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextForeColorChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextGotFocusEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextHideSelectionChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextKeyDownEventHandler(object sender, KeyEventArgs e);
		public delegate void TextEditBoxTextKeyPressEventHandler(object sender, KeyPressEventArgs e);		
		public delegate void TextEditBoxTextKeyUpEventHandler(object sender, KeyEventArgs e);
		public delegate void TextEditBoxTextLayoutEventHandler(object sender, LayoutEventArgs e);
		public delegate void TextEditBoxTextLeaveEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextLostFocusEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextModifiedChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextMouseDownEventHandler(object sender, MouseEventArgs e);
		public delegate void TextEditBoxTextMouseEnterEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextMouseHoverEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextMouseLeaveEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextMouseMoveEventHandler(object sender, MouseEventArgs e);
		public delegate void TextEditBoxTextMouseUpEventHandler(object sender, MouseEventArgs e);
		public delegate void TextEditBoxTextMouseWheelEventHandler(object sender, MouseEventArgs e);
		public delegate void TextEditBoxTextMultilineChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextTextAlignChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextReadOnlyChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextRightToLeftChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextSystemColorsChangedEventHandler(object sender, EventArgs e);
		public delegate void TextEditBoxTextTextChangedEventHandler(object sender, EventArgs e);
		
		//Addon events
		public delegate void TextEditBoxButtonClickedEventHandler(object sender, EventArgs e);

		// Events delegate handlers for child labels
		public delegate void LabelDescriptionBackColorChangedEventHandler (object sender, EventArgs e);
		/// <summary>
		/// The label delegates follow the same pattern and match the signatures of the lblDesc
		/// handlers below, which raise events of these types with the arguments they receive.
		/// </summary>
		public delegate void LabelDescriptionBindingContextChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionCausesValidationChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionChangeUICuesEventHandler(object sender, UICuesEventArgs e);
		public delegate void LabelDescriptionClickEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionContextMenuChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionDisposedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionDoubleClickEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionDragDropEventHandler(object sender, DragEventArgs e);
		public delegate void LabelDescriptionDragEnterEventHandler(object sender, DragEventArgs e);
		public delegate void LabelDescriptionDragLeaveEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionDragOverEventHandler(object sender, DragEventArgs e);
		public delegate void LabelDescriptionFontChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionForeColorChangedEventHandler(object sender, EventArgs e);		
		public delegate void LabelDescriptionLeaveEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionLostFocusEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionMouseDownEventHandler(object sender, MouseEventArgs e);
		public delegate void LabelDescriptionMouseEnterEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionMouseHoverEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionMouseLeaveEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionMouseMoveEventHandler(object sender, MouseEventArgs e);
		public delegate void LabelDescriptionMouseUpEventHandler(object sender, MouseEventArgs e);
		public delegate void LabelDescriptionMouseWheelEventHandler(object sender, MouseEventArgs e);
		public delegate void LabelDescriptionRightToLeftChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionSystemColorsChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionTextAlignChangedEventHandler(object sender, EventArgs e);
		public delegate void LabelDescriptionTextChangedEventHandler(object sender, EventArgs e);

		// Addon Search specific events
		public delegate void OnSearchActiviatedEventHandler(object sender, TextEditBoxEventArgs e);
		public delegate void OnSearchCriteriaActiviatedEventHandler(object sender, TextEditBoxEventArgs e);
		public delegate void OnBeforeSearchCriteriaInvokeEventHandler(object sender, TextEditBoxEventArgs e);

		// Custom events
		public delegate void OnTextEditBoxValidatingErrorEventHandler(object sender, TextEditBoxErrorEventArgs e);
		public delegate void TextEditBoxValidatingEventHandler(object sender, TextEditBoxCancelEventArgs e);
		public delegate void TextEditBoxValidatedEventHandler(object sender, EventArgs e);
		public delegate void OnSearchButtonClickEventHandler(object sender, EventArgs e);
		public delegate void OnDialogBoxActivatedEventHandler(object sender, EventArgs e);

		#endregion "Events Delegate"
		#endregion "Events Declaration"

		#region "Events Implementation"
		/// <summary>
		/// Raises LabelDescriptionChangeUICues with the same sender and UICuesEventArgs it
		/// received, so subscribers see the label's cue change unaltered.
		/// </summary>
		private void lblDesc_ChangeUICues(object sender, System.Windows.Forms.UICuesEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_ChangeUICues event is raised
			try 
			{
                // Without the null check, raising an event with no subscribers would throw a
                // NullReferenceException. With it, the call is simply skipped.
                if (LabelDescriptionChangeUICues != null)
                    LabelDescriptionChangeUICues(sender, e);
			}
			catch(Exception err) 
			{
				// An exception thrown by a subscriber is caught here rather than propagating out
				// of the handler. GetCurrentMethod().Name supplies the handler's name, here
				// "lblDesc_ChangeUICues", to ClassErrorHandle.
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards the label's Click to LabelDescriptionClick. Like every handler in this group,
		/// it catches subscriber exceptions and reports them under its own name.
		/// </summary>
		private void lblDesc_Click(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_Click event is raised
			try 
			{
                if (LabelDescriptionClick != null)
                    LabelDescriptionClick(sender, e); 
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards ContextMenuChanged with the original sender and plain EventArgs.
		/// </summary>
		private void lblDesc_ContextMenuChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_ContextMenuChanged event is raised
			try 
			{
                if (LabelDescriptionContextMenuChanged != null)
                    LabelDescriptionContextMenuChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards the Disposed notification. If a subscriber throws, ClassErrorHandle receives
		/// "lblDesc_Disposed".
		/// </summary>
		private void lblDesc_Disposed(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_Disposed event is raised
			try 
			{
                if (LabelDescriptionDisposed != null)
                    LabelDescriptionDisposed(sender, e); 
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards DoubleClick unchanged to LabelDescriptionDoubleClick subscribers.
		/// </summary>
		private void lblDesc_DoubleClick(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_DoubleClick event is raised
			try 
			{
                if (LabelDescriptionDoubleClick != null)
                    LabelDescriptionDoubleClick(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Passes the DragEventArgs object itself, so the dropped Data and drop position reach
		/// subscribers exactly as the label received them.
		/// </summary>
		private void lblDesc_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_DragDrop event is raised
			try 
			{
                if (LabelDescriptionDragDrop != null)
                    LabelDescriptionDragDrop(sender, e); 
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Because the same DragEventArgs instance is handed on, an Effect that a subscriber sets
		/// here is the value the drag operation reads back for the label.
		/// </summary>
		private void lblDesc_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_DragEnter event is raised
			try 
			{
                if (LabelDescriptionDragEnter != null)
                    LabelDescriptionDragEnter(sender, e); 
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// DragLeave carries plain EventArgs, so subscribers get no drag data here.
		/// </summary>
		private void lblDesc_DragLeave(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_DragLeave event is raised
			try 
			{
                if (LabelDescriptionDragLeave != null)
                    LabelDescriptionDragLeave(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// DragOver repeats while the pointer moves over the label. A subscriber can update Effect
		/// on each call through the shared DragEventArgs.
		/// </summary>
		private void lblDesc_DragOver(object sender, System.Windows.Forms.DragEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_DragOver event is raised
			try 
			{
                if (LabelDescriptionDragOver != null)
                    LabelDescriptionDragOver(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards FontChanged. Subscribers read the new font from the sender.
		/// </summary>
		private void lblDesc_FontChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_FontChanged event is raised
			try 
			{
                if (LabelDescriptionFontChanged != null)
                    LabelDescriptionFontChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards ForeColorChanged with the original sender.
		/// </summary>
		private void lblDesc_ForeColorChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_ForeColorChanged event is raised
			try 
			{
                if (LabelDescriptionForeColorChanged != null)
                    LabelDescriptionForeColorChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards Leave unchanged to LabelDescriptionLeave.
		/// </summary>
		private void lblDesc_Leave(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_Leave event is raised
			try 
			{
                if (LabelDescriptionLeave != null)
                    LabelDescriptionLeave(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards LostFocus unchanged to LabelDescriptionLostFocus.
		/// </summary>
		private void lblDesc_LostFocus(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_LostFocus event is raised
			try 
			{
                if (LabelDescriptionLostFocus != null)
                    LabelDescriptionLostFocus(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// MouseEventArgs is passed through, so X and Y stay in the raising control's client
		/// coordinates, not the TextEditBox's.
		/// </summary>
		private void lblDesc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseDown event is raised
			try 
			{
                if (LabelDescriptionMouseDown != null)
                    LabelDescriptionMouseDown(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards MouseEnter unchanged.
		/// </summary>
		private void lblDesc_MouseEnter(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseEnter event is raised
			try 
			{
                if (LabelDescriptionMouseEnter != null)
                    LabelDescriptionMouseEnter(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards MouseHover unchanged.
		/// </summary>
		private void lblDesc_MouseHover(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseHover event is raised
			try 
			{
                if (LabelDescriptionMouseHover != null)
                    LabelDescriptionMouseHover(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards MouseLeave unchanged.
		/// </summary>
		private void lblDesc_MouseLeave(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseLeave event is raised
			try 
			{
                if (LabelDescriptionMouseLeave != null)
                    LabelDescriptionMouseLeave(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// MouseMove fires often. A subscriber that keeps throwing sends one ClassErrorHandle call
		/// per move.
		/// </summary>
		private void lblDesc_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseMove event is raised
			try 
			{
                if (LabelDescriptionMouseMove != null)
                    LabelDescriptionMouseMove(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards MouseUp, including Button and Clicks, unchanged.
		/// </summary>
		private void lblDesc_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseUp event is raised
			try 
			{
                if (LabelDescriptionMouseUp != null)
                    LabelDescriptionMouseUp(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards MouseWheel with the original Delta, so subscribers see the same wheel step
		/// count.
		/// </summary>
		private void lblDesc_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_MouseWheel event is raised
			try 
			{
                if (LabelDescriptionMouseWheel != null)
                    LabelDescriptionMouseWheel(sender,e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards RightToLeftChanged unchanged.
		/// </summary>
		private void lblDesc_RightToLeftChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_RightToLeftChanged event is raised
			try 
			{
                if (LabelDescriptionRightToLeftChanged != null)
                    LabelDescriptionRightToLeftChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards SystemColorsChanged unchanged.
		/// </summary>
		private void lblDesc_SystemColorsChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_SystemColorsChanged event is raised
			try 
			{
                if (LabelDescriptionSystemColorsChanged != null)
                    LabelDescriptionSystemColorsChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards TextAlignChanged unchanged.
		/// </summary>
		private void lblDesc_TextAlignChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_TextAlignChanged event is raised
			try 
			{
                if (LabelDescriptionTextAlignChanged != null)
                    LabelDescriptionTextAlignChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Forwards the label's TextChanged. Subscribers read the new caption from the sender.
		/// </summary>
		private void lblDesc_TextChanged(object sender, System.EventArgs e) 
		{
			// Calls the label's private handler after the lblDesc_TextChanged event is raised
			try 
			{
                if (LabelDescriptionTextChanged != null)
                    LabelDescriptionTextChanged(sender, e);
			}
			catch(Exception err) 
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Focus on the control goes to its text box.
		/// </summary>
		public new bool Focus()
		{
			// Hides Control.Focus with new, so only calls made through a TextEditBox reference
			// reach this; a call through a Control or UserControl reference runs the base method.
			// Returns whatever txtEdit.Focus reports, which is false when the text box cannot take
			// focus.
			return txtEdit.Focus();
		}

		/// <summary>
		/// Under Mono, a field whose validation fails as focus moves into this control stays this control's
		/// active control; when focus comes back (Tab, Focus), selecting it throws. Focus goes to the text box.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// When the remembered ActiveControl is no longer one of this control's descendants,
			// base processing of the focus message is skipped, so the container never tries to
			// select that control. Every other message, and WM_SETFOCUS with a valid or null
			// ActiveControl, goes through normal handling.
			if (m.Msg == 0x0007 && ActiveControl != null && !Contains(ActiveControl)) // WM_SETFOCUS
				txtEdit.Focus();
			else
				base.WndProc(ref m);
		}

		/// <summary>
		/// Whenever the user control itself receives focus, focus moves straight on to txtEdit, so
		/// typing always lands in the text box.
		/// </summary>
		private void TextEditBox_GotFocus(object sender, EventArgs e)
		{
			try
			{
                txtEdit.Focus();
			}
			catch(Exception err)
			{
				ClassErrorHandle(err, System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}
		
		/// <summary>
		/// Runs on every size change, including those made by docking or anchoring of the parent.
		/// </summary>
		private void TextEditBox_SizeChanged(object sender, EventArgs e)
		{
			// The child layout is recalculated before repainting, so the paint below uses the new
			// sizes.
			CalculateControlHeightWidth();
			// Invalidate only marks the client area for repaint. Update then forces that paint to
			// happen synchronously, before this handler returns.
			this.Invalidate();
            this.Update();
		}
		
		#endregion "Events Implementation"
	}

	#region "CustomEnum Declaration"
	#region "Enums"

	// Editable style
	[Serializable]
	public enum enumTextStyle
	{
		/// <summary>
		/// Values start at 1, so a field left at default(enumTextStyle) holds 0, which matches no
		/// named member.
		/// </summary>
		AlphaNumeric = 1,
		Alphabetic = 2,
		Digit = 3,
		Numeric = 4,
		CurrencyDecimal = 5,
		MoneyDecimal = 6,
		DateStyle = 7,
		DateTimeStyle = 8,
		TimeStyle = 9
    }

	/// <summary>
	/// NoPad is 0, so an unset padding field means no padding.
	/// </summary>
	[Serializable]
	public enum enumPadding
	{
		NoPad = 0,
		PadLeft = 1,
		PadRight = 2
	}

	/// <summary>
	/// NotSearchable is 0 and is therefore the value of an unset field.
	/// </summary>
	[Serializable]
	public enum enumSearchableField
	{
		NotSearchable = 0,
		IsSearchable = 1,
		OpenFileDialog = 2,
		SaveFileDialog = 3,
        OpenFolderDialog = 4
	}

	/// <summary>
	/// Output format culture; each value is the Windows culture identifier (LCID) that
	/// OutputFormatCultureInfo passes to new CultureInfo((int)value). LocalCulture is the user
	/// default locale identifier (LOCALE_USER_DEFAULT).
	/// </summary>
	[Serializable]
	public enum enumCultureInfo
	{
		LocalCulture = 0x0400,
		English_United_States = 1033
	}
	
	/// <summary>
	/// Carries the search setup (query columns, data source and its type, grid column styles and
	/// table name) to handlers of the search delegates declared in TextEditBox.
	/// </summary>
	[Serializable]
	public class TextEditBoxEventArgs:EventArgs, System.IDisposable
	{
		private Common.CustomDataTypes.SearchColumnQueryCollection m_srhQryCollection;
		private object m_DataSource;
		private Common.CustomEnums.DataSourceType m_DataSourceType;
		private Common.CustomDataTypes.SearchGridColumnStyleCollection m_srhColStyleCollection;
        private string m_strTableName;

		/// <summary>
		/// Leaves every reference null and DataSourceType at its default value.
		/// </summary>
		public TextEditBoxEventArgs()
		{
		}

		/// <summary>
		/// Assigns the fields directly rather than through the setters, so an empty collection
		/// passed here is kept as is. Assigning the same collection through the property would
		/// store null.
		/// </summary>
		public TextEditBoxEventArgs(Common.CustomDataTypes.SearchColumnQueryCollection srhQryCollection, object DataSource,
            Common.CustomEnums.DataSourceType DataSourceType, Common.CustomDataTypes.SearchGridColumnStyleCollection srhColStyleCollection, string strTableName):this()
		{
			m_srhQryCollection = srhQryCollection;
			m_DataSource = DataSource;
			m_DataSourceType = DataSourceType;
			m_srhColStyleCollection = srhColStyleCollection;
            m_strTableName = strTableName;
		}
	
		public Common.CustomDataTypes.SearchColumnQueryCollection SearchColumnQueries
		{
			get
			{
				if(m_srhQryCollection != null)
					return m_srhQryCollection;
				return null;
			}
			set
			{
				// A null or empty collection is stored as null. For example, assigning a
				// collection with Count 0 makes SearchColumnQueries read back null, the same as if
				// nothing had been set.
				if(value != null)
					if(value.Count > 0)
						m_srhQryCollection = value;
					else
						m_srhQryCollection = null;
				else
					m_srhQryCollection = null;
			}
		}

		public Common.CustomDataTypes.SearchGridColumnStyleCollection SearchGridColumnStyles
		{
			get
			{
				if(m_srhColStyleCollection != null)
					return m_srhColStyleCollection;
				return null;
			}
			set
			{
				// Same rule as SearchColumnQueries: a null or empty style collection is stored as
				// null.
				if(value != null)
					if(value.Count > 0)
						m_srhColStyleCollection = value;
					else
						m_srhColStyleCollection = null;
				else
					m_srhColStyleCollection = null;
			}
		}
        
		public Common.CustomEnums.DataSourceType DataSourceType
		{
			get
			{
				return m_DataSourceType;
			}
			set
			{
				m_DataSourceType = value;
			}
		}

		public object DataSource
		{
			get
			{
				if(m_DataSource != null)
					return m_DataSource;
				return null;
			}
			set
			{
				// Any value, including null, is stored as given.
				if(value != null)
					m_DataSource = value;
				else
					m_DataSource = null;
			}
		}

        public string QueryTableName
        {
            get
            {
                return m_strTableName;
            }
            set
            {
                m_strTableName = value;
            }
        }

		#region IDisposable
		/// <summary>
		/// Any exception from the cleanup is swallowed, so calling Dispose never throws. Calling it
		/// twice just repeats the nulling and the garbage collection.
		/// </summary>
		public void Dispose()
		{
			try 
			{
				Dispose(true);
			}		
			catch 
			{					
			}		
		}

		/// <summary>
		/// Shared cleanup: blnDisposing is true when called from Dispose and false when called from
		/// the finalizer.
		/// </summary>
		private void Dispose(Boolean blnDisposing)
		{
			try 
			{
				try 
				{
                    // Drops the three object references so these args no longer keep the query
                    // collection, data source or column styles reachable. QueryTableName and
                    // DataSourceType keep their values.
                    if (m_srhQryCollection != null)
                        m_srhQryCollection = null;

                    if (m_DataSource != null)
                        m_DataSource = null;

                    if (m_srhColStyleCollection != null)
                        m_srhColStyleCollection = null;
				}		
				catch 
				{					
				}
			}
			finally 
			{
				try 
				{
					// Only the explicit Dispose path suppresses finalization, so an object
					// disposed by hand is not finalized again. That path then forces a full
					// garbage collection.
					if(blnDisposing) 
					{
						System.GC.SuppressFinalize(this);
						System.GC.Collect();
					}
				}		
				catch 
				{					
				}		
			}
		}		
		#endregion IDisposable
		
		/// <summary>
		/// Runs only if Dispose was never called, since Dispose suppresses finalization. It clears
		/// the references but skips both GC calls.
		/// </summary>
		~TextEditBoxEventArgs()
		{
			try 
			{
				Dispose(false);
			}		
			catch 
			{					
			}		
		}
	}

	//Custom events for event bubbling
	[Serializable]
	public class TextEditBoxErrorEventArgs :System.EventArgs

	{
		private string m_strErrorMSG;
		private string m_strErrorTag;
		private string m_strLangCode;
		private string m_strErrorObjectName;

		/// <summary>
		/// Starts every string at String.Empty, so the properties read as empty rather than null
		/// when this constructor is used alone.
		/// </summary>
		public TextEditBoxErrorEventArgs()
		{
			// initial any private variables required
			InitialVar();
		}

		/// <summary>
		/// this() runs first, then each argument overwrites its field. A null argument therefore
		/// stores null; for example, passing null as strErrorTag leaves ErrorTag null.
		/// </summary>
		public TextEditBoxErrorEventArgs(string strErrorTag,string strErrorMsg,string strLangCode,string strErrorObjectName):this()
		{
			m_strErrorTag = strErrorTag;
			m_strErrorMSG = strErrorMsg;
			m_strLangCode = strLangCode;
			m_strErrorObjectName =strErrorObjectName;
		}
		
		public string ErrorObjectName
		{
			get
			{
				return m_strErrorObjectName;
			}
			set
			{
				// The catch rethrows unchanged, so this setter behaves as a plain assignment.
				try
				{
					m_strErrorObjectName = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}

		public string ErrorTag
		{
			get
			{
				return m_strErrorTag;
			}
			set
			{
				try
				{
					m_strErrorTag = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}

		public string ErrorMessage
		{
			get
			{
				return m_strErrorMSG;
			}
			set
			{
				try
				{
					m_strErrorMSG = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}

		public string LangCode
		{
			get
			{
				return m_strLangCode;
			}
			set
			{
				try
				{
					m_strLangCode = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}


		/// <summary>
		/// Called only from the parameterless constructor, which the four-argument constructor
		/// chains to.
		/// </summary>
		private void InitialVar()
		{
			m_strErrorTag = String.Empty;
			m_strErrorMSG = String.Empty;
			m_strLangCode = String.Empty;
			m_strErrorObjectName = String.Empty;
		}
	}

	/// <summary>
	/// Inherits the Cancel flag, starting false, from CancelEventArgs, and adds error text and a
	/// language code for the validating handler to read or fill.
	/// </summary>
	[Serializable]
	public class TextEditBoxCancelEventArgs: System.ComponentModel.CancelEventArgs
	{
		private string m_strErrorMSG;
		private string m_strErrorTag;
		private string m_strLangCode;

		public TextEditBoxCancelEventArgs()
		{
			InitialVar();
		}

		/// <summary>
		/// Only the language code is set here. ErrorTag and ErrorMessage stay String.Empty until a
		/// handler assigns them.
		/// </summary>
		public TextEditBoxCancelEventArgs(string strLangCode):this()
		{
			m_strLangCode = strLangCode;
		}
		
		public string ErrorTag
		{
			get
			{
				return m_strErrorTag;
			}
			set
			{
				try
				{
					m_strErrorTag = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}

		public string ErrorMessage
		{
			get
			{
				return m_strErrorMSG;
			}
			set
			{
				try
				{
					m_strErrorMSG = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}

		public string LangCode
		{
			get
			{
				return m_strLangCode;
			}
			set
			{
				try
				{
					m_strLangCode = value;
				}
				catch(Exception)
				{
					throw;
				}
			}
		}


		private void InitialVar()
		{
			m_strErrorTag = String.Empty;
			m_strErrorMSG = String.Empty;
			m_strLangCode = String.Empty;
		}
	}
    #endregion "Enums"
	#endregion "CustomEnum Declaration"

	#region "Revise UpDnEnterKeyTextBox Class Intercept Enter, Up/Dn, Right keys -Update 2005-03-28"
		/// <summary>
		/// Intercept the Enter key as a Tab key, Up as a Shift + Tab, Down and Right arrow as a Tab
		/// when the text box is single line; Enter is left alone when the text box accepts returns.
		/// </summary>
	[Serializable]
	public class UpDnEnterKeyTextBox : TextBox

	{
		/// <summary>
		/// Standard Win32 message identifiers, compared with m.Msg in PreProcessMessage.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_CHAR = 0x102;
		private const int WM_SYSKEYDOWN = 0x0104;
		
		public UpDnEnterKeyTextBox() : base()
		{
		}
		
		/// <summary>
		/// Runs before the key message is dispatched to the text box. keyPressed comes from the
		/// original WParam masked with Keys.KeyCode, which keeps the low 16 bits (Up, 0x26, stays
		/// Up). The switch then rewrites m.WParam in place, before the base class reads it.
		/// </summary>
		public override bool PreProcessMessage(ref System.Windows.Forms.Message m)
		{
			// If the current message is a key pressed and one of the intercepted keys, it is
			// translated before the base class processes it.
			System.Windows.Forms.Keys keyPressed = (System.Windows.Forms.Keys)(m.WParam.ToInt32() & Convert.ToInt32(Keys.KeyCode));
			try
			{
				// Both key down and key up are rewritten, so the substituted key gets a matching
				// press and release. Character messages are not altered.
				if ((m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP) )
				{
					switch (keyPressed)
					{
						// proecess up arrow key, since we want to switch it to shift-tab = 0x10009
						case Keys.Up:
							// In a multiline box, Up keeps its caret-movement meaning. Only
							// single-line boxes turn it into backward navigation.
							if (!this.Multiline)
							{
								// 0x10009 is Keys.Shift | Keys.Tab (0x10000 | 0x9). The base class
								// builds its key data from WParam, so it sees Shift+Tab and moves
								// focus to the previous control.
								m.WParam = new IntPtr(0x10009);
							}
							break;
							// process down arrow key, as we want it to tab, 0x9
						case Keys.Down:
							if (!this.Multiline)
							{
								// With 0x9 (Keys.Tab), the base class sees a plain Tab and moves
								// focus forward, so Down in a single-line box acts like pressing
								// Tab.
								m.WParam = new IntPtr(0x9);
							}
							break;

							// process enter keys
						case Keys.Enter:
							// Enter is rewritten only when the box is single-line and
							// AcceptsReturn is false. With AcceptsReturn set, Enter is kept as
							// typed even in a single-line box.
							if (!this.Multiline && !this.AcceptsReturn)
							{
								m.WParam = new IntPtr(0x9);
							}
							break;

							// Process right arrow key, which, we want it to tab as well, this does 
							// not affect multiline textbox
						case Keys.Right:
							// Right moves focus forward wherever the caret is. Left is not in the
							// switch and keeps moving the caret as usual.
							if (!this.Multiline)
							{
								m.WParam = new IntPtr(0x9);
							}
							break;
					}
				}
			}
			catch (System.Exception)
			{
				throw;
			}
			// The possibly rewritten message goes to the base class. Its return value tells the
			// caller whether the key was consumed, so a substituted Tab is handled as navigation
			// and never reaches the text.
			return base.PreProcessMessage(ref m);
		}
	}
	#endregion "Revise UpDnEnterKeyTextBox Class Intercept Arrow Keys Update 2005-03-28"
}
