/*
 * Writes the about dialog's details and the module list as plain text lines, "caption value",
 * for the clipboard and for the body of the support e-mail.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Text;

    using Ixtera.GARVEREN.Controls.AboutDialog.Interfaces;
    using Ixtera.GARVEREN.Extensions;
    using Ixtera.GARVEREN.Modularity;

    using Res = Ixtera.GARVEREN.Controls.Resources.Resources;

    /// <summary>
    /// Exported under IContentFormatter, so parts that import that interface through MEF receive
    /// this formatter.
    /// </summary>
    [Export(typeof(IContentFormatter))]
    public class ContentFormatter : IContentFormatter
    {
        /// <summary>
        /// Clipboard text starts with the title as a bare line with no caption, then the shared
        /// details; an empty title is left out.
        /// </summary>
        public string GetClipboardText(AboutDialogArgs aboutDialogArgs, IList<IModule> modules)
        {
            var text = new StringBuilder();
            AppendLine(text, null, aboutDialogArgs.Title);
            AppendDetails(text, aboutDialogArgs, modules);
            return text.ToString();
        }

        /// <summary>
        /// The e-mail body puts the additional send text first, then the general-info caption with
        /// the title put into its format placeholder, then the same details as the clipboard text.
        /// </summary>
        public string GetEmailBody(AboutDialogArgs aboutDialogArgs, IList<IModule> modules)
        {
            var text = new StringBuilder();
            AppendLine(text, null, aboutDialogArgs.AdditionalSendInformation);
            AppendLine(text, null, string.Format(Res.AboutDialog_Caption_EMailGeneralInfo, aboutDialogArgs.Title));
            AppendDetails(text, aboutDialogArgs, modules);
            return text.ToString();
        }

        /// <summary>
        /// Each detail line is dropped when its value is empty, so a missing licence or directory
        /// leaves no caption behind; modules follow only when IsModuleListVisible, with up to four
        /// lines each.
        /// </summary>
        private static void AppendDetails(StringBuilder text, AboutDialogArgs args, IList<IModule> modules)
        {
            AppendLine(text, Res.AboutDialog_Caption_ApplicationId, args.ApplicationId);
            AppendLine(text, Res.AboutDialog_Caption_ApplicationVersion, args.ApplicationVersion);
            AppendLine(text, Res.AboutDialog_Caption_GARVERENVersion, args.GARVERENVersion);
            AppendLine(text, Res.AboutDialog_Caption_LicencedTo, args.LicencedTo);
            AppendLine(text, Res.AboutDialog_Caption_InstallationDir, args.InstallationDir);
            foreach (var information in args.AdditionalInformation)
            {
                AppendLine(text, information.Key, information.Value);
            }

            if (!args.IsModuleListVisible)
            {
                return;
            }

            // The modules heading and the no-modules hint are appended directly, not through
            // AppendLine, so they are written even though no value follows them.
            text.AppendLine(Res.AboutDialog_Caption_InstalledModules);
            if (modules.Count == 0)
            {
                text.AppendLine(Res.AboutDialog_Hint_NoModules);
            }

            foreach (var module in modules)
            {
                AppendLine(text, Res.AboutDialog_Caption_ModuleName, module.Caption);
                AppendLine(text, Res.AboutDialog_Caption_ModuleId, module.Id);
                AppendLine(text, Res.AboutDialog_Caption_ModuleVersion, module.GetType().Assembly.GetProductVersion());
                AppendLine(text, Res.AboutDialog_Caption_ModuleDescription, module.Description);
            }
        }

        /// <summary>
        /// A null caption writes the value alone; otherwise caption and value are joined by one
        /// space, so caption "Id" with value "42" gives "Id 42". A null or empty value writes
        /// nothing.
        /// </summary>
        private static void AppendLine(StringBuilder text, string caption, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            text.AppendLine(caption == null ? value : caption + " " + value);
        }
    }
}
