namespace Ixtera.GARVEREN.Controls.AboutDialog.Interfaces
{
    using System.Collections.Generic;

    using Ixtera.GARVEREN.Modularity;

    /// <summary>
    /// Turns the about dialog's details and modules into the text it copies or mails.
    /// </summary>
    public interface IContentFormatter
    {
        string GetClipboardText(AboutDialogArgs aboutDialogArgs, IList<IModule> modules);

        string GetEmailBody(AboutDialogArgs aboutDialogArgs, IList<IModule> modules);
    }
}
