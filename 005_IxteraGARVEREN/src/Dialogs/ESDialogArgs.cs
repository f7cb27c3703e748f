/*
 * What the electronic-signature dialog shows and returns: the signing user, password, reason and
 * comment, the info text, which fields are in error, and whether the user cancelled.
 */
using System;

namespace Ixtera.GARVEREN.Controls
{
    public class ESDialogArgs : DialogArgs
    {
        public Action OnCancel;

        public string UserName { get; set; }

        public string Password { get; set; }

        public string ESReason { get; set; }

        public string ESComment { get; set; }

        public string ESDialogInfoText { get; set; }

        public bool HasError { get; set; }

        public bool HasUsernameError { get; set; }

        public bool HasPasswordError { get; set; }

        public bool IsAccessDenied { get; set; }

        public bool IsCancelled { get; set; }

        /// <summary>
        /// Clears the error marks of the fields before a new round.
        /// </summary>
        public void ResetErrors()
        {
            HasError = false;
            HasUsernameError = false;
            HasPasswordError = false;
        }
    }

    /// <summary>
    /// What the activation key dialog shows and returns: the key the user entered.
    /// </summary>
    public class ActivationKeyDlgArgs : DialogArgs
    {
        public string ActivationKey { get; set; }
    }
}
