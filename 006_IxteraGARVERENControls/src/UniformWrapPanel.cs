/*
 * Subclasses FillLastItemPanel without adding or overriding any members.
 */
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    public class UniformWrapPanel : FillLastItemPanel
    {}
}
