using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.WmsAdmin
{
	/// <summary>
	/// Failure in this type it change the base type shall have the totally different starting class from BaseUIControl
	/// It shall have direct one level:inherits from DataGrid
	/// (this type can apply to complex database data display UI, BaseUIControl can apply to any custom type of UI)
	///
	/// This type aimed to provide the overall UI generic behavior and general specific customized
	/// or overriden behavior where applicable:
	///		a. Error message display support and indication
	/// </summary>
	public class ShowErrorDataGrid : DataGrid
	{
		#region Instance variables

		/// <summary>
		/// One provider serves the whole grid, so only one error icon and message can be shown at a
		/// time.
		/// </summary>
		private ErrorProvider errProvider;

		/// <summary>
		/// ErrorMessage: cross control level + actually control way
		/// </summary>
		private bool m_blnShowErrMSG;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ShowErrorDataGrid():base()
		{
			errProvider = new ErrorProvider();
		}

		/// <summary>
		/// Common method called from various onExecute event to clear error messages
		/// </summary>
		public void ClearErrorProviderMSG()
		{
			// Setting an empty string is how ErrorProvider removes the icon for this control.
			errProvider.SetError(this, string.Empty);
		}

		/// <summary>
		/// Common method to display error message in UI(MVC try to make this piece code more cross platform to be as common as possible)
		/// </summary>
		/// <param name="strErrMSG">Error message is going to be displayed</param>
		/// <param name="blnGetFocus">Shift focus to Key component or not</param>
		public virtual void ErrorMessage(string strErrMSG, bool blnGetFocus) 
		{
			try
			{
				// A null or empty message clears any shown error instead of displaying one.
				if( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strErrMSG) )
				{
					DisplayErrorMSG(strErrMSG);
					if( blnGetFocus ) this.Focus();
				}
				else
				{
					this.ClearErrorProviderMSG();
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and swallowed, so a failure while showing an error never
				// reaches the caller.
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e),
					System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Display user's language friendly error message (in the selected language compatible encoding type)
		/// </summary>
		/// <param name="strMSG">message to be displayed to user</param>
		protected virtual void DisplayErrorMSG(string strMSG)
		{
			try
			{
				// The old error is cleared first so the icon and tooltip show only the new
				// message.
				ClearErrorProviderMSG();

				// Alignment has to be set for this control before SetError so the icon appears on
				// the right, vertically centred.
				errProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleRight);
				errProvider.SetError(this, strMSG);			
			}
			catch (Exception e)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e),
					System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		#region Property

		/// <summary>
		/// Control mechanism to indicate whether need to display error message
		/// how to judge/categorize whether error / information message to be displayed or not displayed ( better to be more restrict )
		/// that error message to be displayed on the UI shall be the one and must be the one cannot be avoided
		/// </summary>
		[DefaultValue(true), Category("Additional Setting"),
		Description("Whether show out message if there is any error")]
		public bool ShowErrorMessage
		{	
			// The backing field starts as false, even though the designer attribute declares true
			// as the default. The designer will therefore treat false as a changed value.
			get {	return m_blnShowErrMSG;	}
			set 
			{ 
				try
				{
					m_blnShowErrMSG = value;
				}
				catch (Exception e)
				{
					Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e),
						System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw;
				}
			}
		}

		#endregion

		#region Instance variables

		// Here we create log4net
		protected log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion
	}
}
