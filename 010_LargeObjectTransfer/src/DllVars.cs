/*
 * Holds shared message text, and the private constructor keeps it from being instantiated.
 */
namespace LargeObjectTransfer
{
    public sealed class DllVars
    {
        public const string ErrorCreateFileExceptionMsg = "Error in creating file {0}......";

        DllVars()
        { }
    }
}
