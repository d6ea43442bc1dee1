/*
 * A line endpoint on a function box's source side that adds checks before a line is accepted. The
 * no-argument check asks the owning function box (MapPoint.MapObject, cast to FunctionBox) to
 * validate first, then runs the base check. The one-argument check rejects a partner that is this
 * same function's target point.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionPoints
{
	public class FunctionSourceLinePoint : Evnevia.UI.Controls.MapControls.LinePoints.LinePoint
	{
		public FunctionSourceLinePoint()
		{
		}
		public override void AddLineValidation() 
		{
			((FunctionBox)MapPoint.MapObject).AddLineValidation();
			base.AddLineValidation();
		}
		public override void AddLineValidation(Evnevia.UI.Controls.MapControls.LinePoints.LinePoint point) 
		{
			// MapPoint must be a FunctionPoint here, or the cast throws before any comparison; the
			// thrown message is what the adapter shows the user.
			FunctionPoint p= (FunctionPoint) MapPoint;
			if (p.TargetPoint.Equals(point)) 
				throw new Exception("Source point and Target point cannot belong to same function!");
			base.AddLineValidation(point);
		}
	}
}
