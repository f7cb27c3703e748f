namespace Ixtera.GARVEREN.Controls
{
    using System;

    /// <summary>
    /// An exported section of a <see cref="ComposableTreeView"/>; sections with a ParentId sit below that parent.
    /// </summary>
    public interface IComposableTreeViewItem
    {
        string Caption { get; }

        bool HasAccess { get; }

        Guid Id { get; }

        Guid? ParentId { get; }

        int StackRank { get; }

        void OnActivate();
    }
}
