namespace Ixtera.GARVEREN.Controls
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// What a content dialog shows: a view with its context, the owner and the dialog's extra parts.
    /// </summary>
    public abstract class ContentDialogArgsBase<TView, TContext>
    {
        public double BaselineHeight { get; set; }

        public object BottomContent { get; set; }

        public int BottomContentRowSpan { get; set; } = 1;

        public TContext DialogContext { get; protected set; }

        public TView DialogView { get; protected set; }

        public Window Owner { get; set; }

        public bool? ShowInTaskbar { get; set; }

        public IEnumerable<ToolBarButtonDefinition> ToolBarButtonDefinitions { get; set; }
    }
}
