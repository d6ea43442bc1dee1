using System.Drawing;
using System.Reflection;

using MessageBoxComponent;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxButtons
{
	/// <summary>
	/// POI function boxes button.
	/// </summary>
	public class FunctionBoxButton : FunctionBoxBaseButton
	{
		public FunctionBoxButton()
			:base()
		{
		}

		private string strFunctionName = string.Empty;
		private string strImageName = string.Empty;

		/// <summary>
		/// Gets function name that would be used by
		/// designer window. Actually using reflection,
		/// most important is to get the reflection class
		/// name for each button.
		/// </summary>
		public string FunctionName
		{
			get{ return strFunctionName;}
			set{ strFunctionName = value;}
		}

		/// <summary>
		/// Gets or set image name.
		/// Actually it is embedded resource image name.
		/// </summary>
		public string ImageName
		{
			get{ return strImageName;}
			set
			{
				strImageName = value;
				// Setting the name loads the image immediately, so the value must be the name of
				// an embedded icon resource.
				Image = GetImage (strImageName);
			}
		}

		/// <summary>
		/// Gets POIFunctionBox object.
		/// </summary>
		/// <returns>POIFunctionBox object</returns>
		/// <remarks>
		/// Better to pass a given object,especially for function box that 
		/// can only be implemented once,such as vertices edit,poi replace ect.. 
		/// </remarks>
		public override object GetPassObject()
		{
			// A new instance is created on every call. The function name must be the exact class
			// name in the FunctionBoxes namespace, and that class needs a public parameterless
			// constructor.
			object objPOIBox=Assembly.GetExecutingAssembly().CreateInstance ("Evnevia.UI.Controls.MapControls.FunctionBoxes." + strFunctionName);

			if (objPOIBox == null)
			{
				MsgBox.Show ("Wrong function box name.");
				return null;
			}

			((FunctionBox)objPOIBox).FunctionName = strFunctionName;

			((FunctionBox)objPOIBox).SetImage ();

			return objPOIBox;
		}
	}
}
