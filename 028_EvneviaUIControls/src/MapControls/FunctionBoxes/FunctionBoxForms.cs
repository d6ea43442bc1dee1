using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Logical boxes whose two inputs may be swapped freely (and, or, equal, not equal); the
	/// caller sets the operator as Separator.
	/// </summary>
	public class FunctionBoxFormLogic : FunctionBoxForm
	{
	}

	/// <summary>
	/// Comparisons whose input order counts (greater, less, ...).
	/// </summary>
	public class FunctionBoxFormLogicSequence : FunctionBoxFormSequence
	{
	}

	/// <summary>
	/// Date boxes: the caller sets FunctionTitle, Separator and the FrontNames of the two inputs.
	/// </summary>
	public class FunctionBoxFormDateFunc : FunctionBoxFormSequence
	{
	}

	public class FunctionBoxFormAdd : FunctionBoxForm
	{
		public FunctionBoxFormAdd() { this.Separator = "+"; }
	}

	public class FunctionBoxFormSubstract : FunctionBoxFormSequence
	{
		public FunctionBoxFormSubstract() { this.Separator = "-"; }
	}

	public class FunctionBoxFormMultiply : FunctionBoxForm
	{
		public FunctionBoxFormMultiply() { this.Separator = "*"; }
	}

	public class FunctionBoxFormDivide : FunctionBoxFormSequence
	{
		public FunctionBoxFormDivide() { this.Separator = "div"; }
	}

	public class FunctionBoxFormModulus : FunctionBoxFormSequence
	{
		public FunctionBoxFormModulus() { this.Separator = "mod"; }
	}

	public class FunctionBoxFormRound : FunctionBoxForm
	{
		public FunctionBoxFormRound() { this.FunctionTitle = "round"; }
	}

	public class FunctionBoxFormCeiling : FunctionBoxForm
	{
		public FunctionBoxFormCeiling() { this.FunctionTitle = "ceiling"; }
	}

	public class FunctionBoxFormFloor : FunctionBoxForm
	{
		public FunctionBoxFormFloor() { this.FunctionTitle = "floor"; }
	}

	public class FunctionBoxFormLogicalNot : FunctionBoxForm
	{
		public FunctionBoxFormLogicalNot() { this.FunctionTitle = "not"; }
	}

	public class FunctionBoxFormStringConCat : FunctionBoxFormSequence
	{
		public FunctionBoxFormStringConCat()
		{
			this.FunctionTitle = "concat";
			this.Separator = ", ";
		}
	}

	public class FunctionBoxFormStringLength : FunctionBoxForm
	{
		public FunctionBoxFormStringLength() { this.FunctionTitle = "string-length"; }
	}

	public class FunctionBoxFormStringUpper : FunctionBoxForm
	{
		public FunctionBoxFormStringUpper() { this.FunctionTitle = "upper-case"; }
	}

	public class FunctionBoxFormStringLower : FunctionBoxForm
	{
		public FunctionBoxFormStringLower() { this.FunctionTitle = "lower-case"; }
	}

	/// <summary>
	/// Boxes without inputs: the dialog edits the box's constant instead of an input list.
	/// </summary>
	public class FunctionBoxFormString : FunctionBoxForm
	{
		protected Label lblConstant = new Label();
		protected TextEditBoxControl.TextEditBox txtConstant = new TextEditBoxControl.TextEditBox();

		public FunctionBoxFormString()
		{
			this.listBoxMapObjects.Visible = false;
			this.lblConstant.Name = "lblConstant";
			this.lblConstant.Text = "Constant";
			this.lblConstant.Bounds = new Rectangle(12, 46, 80, 20);
			this.txtConstant.Name = "txtConstant";
			this.txtConstant.LabelVisible = false;
			this.txtConstant.ShowSearchButton = false;
			this.txtConstant.Bounds = new Rectangle(96, 44, 300, 22);
			this.Controls.Add(this.lblConstant);
			this.Controls.Add(this.txtConstant);
		}

		public override void SetList()
		{
			base.SetList();
			txtConstant.StringValue = this.FunctionBox.ConstantValue;
		}

		public override string GetFullSourceFunction()
		{
			return "'" + txtConstant.StringValue + "'";
		}

		/// <summary>
		/// Whether the typed constant may be kept; any text for a string.
		/// </summary>
		protected virtual bool IsValidConstant(string strValue)
		{
			return true;
		}

		public override bool ApplyName()
		{
			if (!IsValidConstant(txtConstant.StringValue))
			{
				WarningDialog.Show("'" + txtConstant.StringValue + "' is not a valid value for this box!");
				return false;
			}
			return base.ApplyName();
		}

		public override void AfterOK()
		{
			this.FunctionBox.ConstantValue = txtConstant.StringValue;
			base.AfterOK();
		}
	}

	public class FunctionBoxFormDecimal : FunctionBoxFormString
	{
		protected override bool IsValidConstant(string strValue)
		{
			decimal d;
			return decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out d);
		}
	}

	public class FunctionBoxFormInteger : FunctionBoxFormString
	{
		protected override bool IsValidConstant(string strValue)
		{
			long l;
			return long.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out l);
		}
	}

	/// <summary>
	/// If: the condition, the value when true and the value when false, each picked from the
	/// input list into its own slot.
	/// </summary>
	public class FunctionBoxFormIf : FunctionBoxFormThreeParm
	{
		public FunctionBoxFormIf()
		{
			this.label1.Text = "If";
			this.label2.Text = "Then";
			this.label3.Text = "Else";
		}

		public override string GetFullSourceFunction()
		{
			string strText = "if (" + GetParameterText(line1, 0) + ") then " + GetParameterText(line2, 1);
			if (line3 != null)
				strText += " else " + GetParameterText(line3, 2);
			return strText;
		}
	}

	/// <summary>
	/// SubString: the value, the start index and the length, each in its own slot.
	/// </summary>
	public class FunctionBoxFormStringSubString : FunctionBoxFormThreeParm
	{
		public FunctionBoxFormStringSubString()
		{
			this.label1.Text = "Value";
			this.label2.Text = "Start Index";
			this.label3.Text = "Length";
			this.FrontNames = new string[] { "value", "start index", "length" };
		}

		public override string GetFullSourceFunction()
		{
			return "substring(" + GetParameterText(line1, 0) + ", " + GetParameterText(line2, 1) + ", " + GetParameterText(line3, 2) + ")";
		}
	}
}
