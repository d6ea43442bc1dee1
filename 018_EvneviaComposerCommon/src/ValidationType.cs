/*
 * Defines three validation kinds, numbered 0 to 2: system error, custom error and warning.
 */
using System.Windows.Forms;
using System.Xml;

namespace Evnevia.ComposerCommon
{
    public enum ValidationType
    {
        SystemError = 0,
        CustomError = 1,
        Warning = 2
    }
}
