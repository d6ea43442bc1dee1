/*
 * Which side a join point is on: left or right.
 */
namespace Evnevia.UI.Controls.MapControls.LinePoints
{
    public enum JoinPointSide
    {
        Left,
        Right
    }
}
