/*
 * Callback that turns a calculation parameter into a string result.
 */
using System;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    public interface CalculationCallBack
    {
        String OnCalculation(CalculationCallBackParameter param);
    }
}
