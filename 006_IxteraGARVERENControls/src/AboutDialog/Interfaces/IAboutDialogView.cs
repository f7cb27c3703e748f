namespace Ixtera.GARVEREN.Controls.AboutDialog.Interfaces
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// The window of the about dialog, as the dialog service drives it.
    /// </summary>
    public interface IAboutDialogView
    {
        object DataContext { get; set; }

        ImageSource Icon { get; set; }

        Window Owner { get; set; }

        bool ShowInTaskbar { get; set; }

        WindowStartupLocation WindowStartupLocation { get; set; }

        void Close();

        bool? ShowDialog();
    }
}
