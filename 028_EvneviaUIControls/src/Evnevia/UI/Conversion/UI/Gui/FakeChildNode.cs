/*
 * A blank tree node that adds itself to the given parent's children when it is constructed.
 */
using System.Windows.Forms;

using Evnevia.Conversion;
using Evnevia.UI.Conversion;

namespace Evnevia.UI.Conversion.UI.Gui
{
	public class FakeChildNode : TreeNode
	{
		public FakeChildNode(TreeNode parent)
		{
			parent.Nodes.Add(this);
		}
	}
}
