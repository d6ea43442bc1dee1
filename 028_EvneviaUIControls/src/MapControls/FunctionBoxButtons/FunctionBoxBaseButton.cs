using System;
using System.Windows.Forms;
using System.Drawing;
using Evnevia.UI.Controls.DragDropControl;
using System.Reflection;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxButtons
{
	/// <summary>
	/// Base function box button
	/// </summary>
	public abstract class FunctionBoxBaseButton : Button,IDragDropSender
	{
		/// <summary>
		/// Every button is created as a drag-drop sender tagged with the shared SenderType, at
		/// 20x20 pixels.
		/// </summary>
		public FunctionBoxBaseButton()
			:base()
		{
			// The controller receives this instance so it can call back into GetDragDropData.
			senderController = new DragDropSenderController (this);
			CurrentType = SenderType;
			Size = new System.Drawing.Size (20, 20);
			BackColor = Color.CornflowerBlue;
		}
		private string strCurType = string.Empty;
		private DragDropSenderController senderController = null;

		/// <summary>
		/// This is static and writable, so assigning it changes the CurrentType of every button
		/// created afterwards.
		/// </summary>
		public static string SenderType = "FunctionBox";

		/// <summary>
		/// Get drag drog data. Used by DragDropSenderController.
		/// </summary>
		/// <returns>Drag drog data</returns>
		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		/// <summary>
		/// Gets the object that passed to designer window.
		/// </summary>
		/// <returns>Object that passed to designer window.</returns>
		public abstract object GetPassObject();
		
		/// <summary>
		/// Current type.
		/// </summary>
		public string CurrentType
		{
			get{ return strCurType;}
			set{ strCurType = value;}
		}

		public DragDropSenderController SenderController
		{
			get{ return senderController;}
		}

		#region Utils
		/// <summary>
		/// Gets image based on the given file name.
		/// Embedded source image can be used.
		/// </summary>
		/// <param name="strFile">File name of image</param>
		/// <returns>Bitmap according to given file name</returns>
		public Image GetImage(string strFile)
		{
			// The resource name is this namespace plus the file name, so the file must be embedded
			// in this folder. The stream is read as an icon and then converted to a bitmap.
			System.IO.Stream strIcon=Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.MapControls.FunctionBoxButtons."+strFile);
			Icon icoPage=new Icon(strIcon);
			return icoPage.ToBitmap();
		}
		#endregion
	}
}
