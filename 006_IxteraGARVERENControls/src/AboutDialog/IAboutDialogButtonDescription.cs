namespace Ixtera.GARVEREN.Controls.AboutDialog
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A button the about dialog shows: its caption, command and automation id.
    /// </summary>
    public interface IAboutDialogButtonDescription
    {
        Guid AutomationId { get; set; }

        string Caption { get; set; }

        ICommand Command { get; set; }

        bool IsCancel { get; }
    }
}
