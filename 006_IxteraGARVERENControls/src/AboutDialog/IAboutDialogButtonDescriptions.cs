namespace Ixtera.GARVEREN.Controls.AboutDialog
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// The extra buttons of the about dialog (at most ten); callers add their own commands.
    /// </summary>
    public interface IAboutDialogButtonDescriptions : IEnumerable<IAboutDialogButtonDescription>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        int Count { get; }

        void Add(ICommand command, string caption);

        void Add(ICommand command, string caption, Guid automationId);

        void Clear();
    }
}
