using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Property dialog for boxes whose inputs count in order: the up and down buttons reorder the
	/// input lines, and OK puts the box's source lines in the new order, the order the XSLT uses.
	/// </summary>
	public class FunctionBoxFormSequence : FunctionBoxForm
	{
		public FunctionBoxFormSequence()
		{
			this.upDownButtons.Visible = true;
			this.upDownButtons.Enabled = true;
		}

		public override void AfterOK()
		{
			if (this.FunctionBox.SourcePoint != null)
			{
				LineControlCollection lines = this.FunctionBox.SourcePoint.Lines;
				lines.Clear();
				foreach (LineControl line in listLines)
					lines.Add(line);
			}
			base.AfterOK();
		}
	}
}
