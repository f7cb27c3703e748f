namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A button a content dialog shows in its title bar.
    /// </summary>
    public class ToolBarButtonDefinition
    {
        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public object Content { get; set; }

        public Guid? Id { get; set; }

        public object Tooltip { get; set; }
    }
}
