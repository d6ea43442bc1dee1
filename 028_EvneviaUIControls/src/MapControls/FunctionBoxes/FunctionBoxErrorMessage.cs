/*
 * Gives function box errors their own ResultMessage subtype. Both constructors only forward to the
 * base, so it carries the same object, source and description fields.
 */
using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for FunctionBoxErrorMessage.
    /// </summary>
    public class FunctionBoxErrorMessage : ResultMessage
    {
        public FunctionBoxErrorMessage()
            : base()
        {

        }

        public FunctionBoxErrorMessage(object resultObject, string resultSource, string resultDescription)
            :base(resultObject, resultSource, resultDescription)
        {

        }
    }
}
