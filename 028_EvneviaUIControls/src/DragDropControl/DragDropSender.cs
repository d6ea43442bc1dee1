/*
 * Lets a control start a drag: DragDropSenderController subscribes to the sender's MouseDown and,
 * on a left press, builds the payload from the sender's IDragDropSender members and calls
 * DoDragDrop. DragDropSelectButton is an abstract button that wires itself up this way, leaving
 * subclasses to supply the data and the passed object.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.DragDropControl
{
	/// <summary>
	/// Summary description for DragDropSelectButton.
	/// </summary>
	public abstract class DragDropSelectButton : System.Windows.Forms.Button, IDragDropSender
	{
		string strCurType = string.Empty;
		DragDropSenderController senderController = null;

		public DragDropSelectButton()
		{
			senderController = new DragDropSenderController(this);
		}

		public abstract DragDropData GetDragDropData();
		public abstract object GetPassObject();

		//implement
		public string CurrentType
		{
			get{return strCurType;}
			set{strCurType=value;}
		}
		//implement
		public DragDropSenderController SenderController
		{
			get{return senderController;}
		}
	}

	public interface IDragDropSender
	{
		string CurrentType{get;set;}
		DragDropData GetDragDropData();
		DragDropSenderController SenderController{get;}
		object GetPassObject();

	}

	public class DragDropSenderController
	{
		System.Windows.Forms.Control ctlSender = null;

		public DragDropSenderController(IDragDropSender sender)
		{
			this.ctlSender = (System.Windows.Forms.Control)sender;
			this.ctlSender.MouseDown +=new MouseEventHandler(ctlSender_MouseDown);
		}

		private void ctlSender_MouseDown (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				StartDrag();
		}

		/// <summary>
		/// Fills the DragDropData from GetPassObject and CurrentType; receivers compare SenderType
		/// with their AllowDropTypes. DoDragDrop does not return until the drag ends.
		/// </summary>
		public virtual void StartDrag ()
		{
			DragDropData data = ((IDragDropSender)ctlSender).GetDragDropData();
			data.PassObject = ((IDragDropSender)ctlSender).GetPassObject();
			data.SenderType = ((IDragDropSender)ctlSender).CurrentType;
			ctlSender.DoDragDrop(data,DragDropEffects.All);
		}

		public System.Windows.Forms.Control ParentSender{get{return ctlSender;}}
	}
}
