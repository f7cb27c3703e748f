/*
 * Runs a caller-supplied data call and, while its response carries ES validation errors, keeps
 * showing an ES dialog and retrying the call until no such error remains or the dialog is
 * cancelled. Execute drives the loop and pauses any running notification around each dialog.
 * ShowESDialog fills the dialog from the security token and writes the entered credentials back
 * into that same token. Errors from the previous attempt become dialog text through
 * GetValidationErrorsText and field flags on the shared ESDialogArgs through SetErrorProperties. A
 * cancel is recorded as an ESDialogCancelled validation error, which ends the loop and reaches the
 * caller in the returned response.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Infrastructure
{
    /// <summary>
    /// RepositoryWorkflowProcessor implementation.
    /// The Workflow handles in this implementation for ES-Dialogs.
    /// </summary>
    [Export(typeof(IRepositoryWorkflowProcessor))]
    public class RepositoryWorkflowProcessor : IRepositoryWorkflowProcessor
    {
        #region [CTor]
        /// <summary>
        /// Resolves a fresh dialog instance on every ShowESDialog call.
        /// </summary>
        private readonly IServiceFactory serviceFactory;

        /// <summary>
        /// MEF supplies the service factory when the processor is composed through its
        /// IRepositoryWorkflowProcessor export.
        /// </summary>
        [ImportingConstructor]
        public RepositoryWorkflowProcessor(IServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;
        }
        #endregion[CTor]

        #region [Execute]
        /// <summary>
        /// Executes the specified CRUD-Function which calls the Repository to CRUD Entities
        /// and handles ValidationErrors from the repository with a ES-Dialog.
        /// </summary>
        /// <param name="func">The functiin CRUD-Function.</param>
        /// <param name="securityToken">The security token.</param>
        /// <param name="workflowProcessorExecuteParameters">The Parameters for the IRepositoryWorkflow.</param>
        public DataResponse<T> Execute<T>(Func<DataResponse<T>> func, SecurityToken securityToken, WorkflowProcessorExecuteParameters workflowProcessorExecuteParameters)
        {
            // Notification is paused and resumed only when both the notification and its
            // publication token are given; a message alone is not enough.
            bool hasNotification = workflowProcessorExecuteParameters.Notification != null && workflowProcessorExecuteParameters.PublicationToken != null;
            DataResponse<T> dataResponse = func();
            // Starts true so the first pass skips building error text. The first dialog therefore
            // opens with no message and HasError false, and only dialogs after a failed retry list
            // the errors.
            bool isCancel = true;
            string esDialogError = "";

            // A plain UserAccessDenied ends the workflow at once with the first response, and no
            // dialog is shown.
            if (IsUserAccessDenied(dataResponse.ValidationErrors))
            {
                return dataResponse;
            }

            bool isESNotGranted = false;
            // Loops while any ES error is present and no cancel marker has been added. For
            // example, ESDataMissing opens the dialog; a retry returning ESInsufficientRights
            // opens it again with that error; a retry without ES errors leaves the loop.
            while ((dataResponse.ValidationErrors.Any(x => x.ErrorType == ValidationErrorType.ESDataMissing) ||
                    dataResponse.ValidationErrors.Any(x => x.ErrorType == ValidationErrorType.ESInsufficientRights) ||
                    dataResponse.ValidationErrors.Any(x => x.ErrorType == ValidationErrorType.ESUserAccessDenied))
                    && !dataResponse.ValidationErrors.Any(x => x.ErrorType == ValidationErrorType.ESDialogCancelled))
            {
                // The running notification is ended before the dialog opens and republished with
                // the same message and token after it closes.
                if (hasNotification)
                {
                    workflowProcessorExecuteParameters.Notification.EndPublish(workflowProcessorExecuteParameters.PublicationToken, workflowProcessorExecuteParameters.NotificationMessage);
                }

                if (!isCancel)
                {
                    esDialogError = GetValidationErrorsText(dataResponse.ValidationErrors);
                    SetErrorProperties(workflowProcessorExecuteParameters, dataResponse.ValidationErrors);

                    // Recomputed only after a retry; on the first pass the access-denied flag
                    // passed to the dialog stays false.
                    isESNotGranted = dataResponse.ValidationErrors.Any(x => x.ErrorType == ValidationErrorType.ESUserAccessDenied);
                }

                isCancel = ShowESDialog(securityToken, esDialogError, workflowProcessorExecuteParameters, isESNotGranted);

                if (hasNotification)
                {
                    workflowProcessorExecuteParameters.Notification.Publish(workflowProcessorExecuteParameters.NotificationMessage, PublishPriority.Medium, workflowProcessorExecuteParameters.PublicationToken);
                }

                // On accept, the token now holds the entered credentials and the call runs again.
                // The loop condition then tests the fresh response.
                if (!isCancel)
                {
                    dataResponse.ValidationErrors = new List<ValidationError>();
                    isCancel = false;
                    dataResponse = func();
                }
                else
                {
                    // On cancel the errors are copied to a new list with the cancel marker
                    // appended. This stops the loop and tells the caller why the ES errors remain.
                    var validationErrors = dataResponse.ValidationErrors.ToList();
                    validationErrors.Add(new ValidationError(ValidationErrorType.ESDialogCancelled, "ES Dialog has been cancelled."));
                    dataResponse.ValidationErrors = validationErrors;
                }
            }

            return dataResponse;
        }

        /// <summary>
        /// Sets the esDialogArg error properties.
        /// </summary>
        /// <param name="workflowProcessorExecuteParameters">The parameters.</param>
        /// <param name="validationErrors">The validation errors.</param>
        private void SetErrorProperties(WorkflowProcessorExecuteParameters workflowProcessorExecuteParameters, IEnumerable<ValidationError> validationErrors)
        {
            // Without caller-supplied dialog arguments there is nothing to flag; ShowESDialog then
            // builds its own fresh arguments.
            if (workflowProcessorExecuteParameters == null || workflowProcessorExecuteParameters.EsDialogArgs == null)
            {
                return;
            }

            // Flags are cleared first, so a field marked for an earlier attempt does not stay
            // marked when the new errors no longer concern it.
            workflowProcessorExecuteParameters.EsDialogArgs.ResetErrors();
            foreach (var validationError in validationErrors)
            {
                switch (validationError.ErrorType)
                {
                    // Denied access marks both name and password, insufficient rights marks only
                    // the name, and every other error type sets no flag.
                    case ValidationErrorType.UserAccessDenied:
                    case ValidationErrorType.ESUserAccessDenied:
                        workflowProcessorExecuteParameters.EsDialogArgs.HasUsernameError = true;
                        workflowProcessorExecuteParameters.EsDialogArgs.HasPasswordError = true;
                        break;
                    case ValidationErrorType.ESInsufficientRights:
                        workflowProcessorExecuteParameters.EsDialogArgs.HasUsernameError = true;
                        break;
                    case ValidationErrorType.Entity:
                        //default behavior
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Determines whether [is access denied] [the specified validation errors].
        /// </summary>
        /// <param name="validationErrors">The validation errors.</param>
        /// <returns>
        ///   <c>true</c> if [is access denied] [the specified validation errors]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsUserAccessDenied(IEnumerable<ValidationError> validationErrors)
        {
            // A null list counts as not denied. Only the plain UserAccessDenied type matches here,
            // not ESUserAccessDenied.
            return validationErrors != null && validationErrors.Any(x => x.ErrorType == ValidationErrorType.UserAccessDenied);
        }

        /// <summary>
        /// Gets the validation errors text.
        /// </summary>
        /// <param name="validationErrors">The validation errors.</param>
        /// <returns>validationerrors as string</returns>
        private string GetValidationErrorsText(IEnumerable<ValidationError> validationErrors)
        {
            string text = "";

            if (validationErrors == null)
            {
                return text;
            }

            // Each error becomes one line: errors with texts "A" and "B" give " - A" and " - B",
            // each followed by a newline. The result is empty only when the list is empty.
            foreach (var validationError in validationErrors)
            {
                text += " - " + validationError.ErrorText + Environment.NewLine;
            }

            return text;
        }

        /// <summary>
        /// Shows the ES-Dialog.
        /// </summary>
        /// <param name="securityToken">The security token.</param>
        /// <param name="errorText">The error text.</param>
        /// <param name="isAccessDenied">if set to <c>true</c> [is access denied].</param>
        /// <returns><c>true</c> if the dialog was cancelled.</returns>
        private bool ShowESDialog(SecurityToken securityToken, string errorText, WorkflowProcessorExecuteParameters workflowProcessorExecuteParameters, bool isAccessDenied = false)
        {
            bool isCancel = true;
            bool isCancelled = false;
            IESDialog esDialog = serviceFactory.GetInstance<IESDialog>(null);
            // The caller's arguments are reused when given, so the flags set by SetErrorProperties
            // reach the dialog; otherwise a new instance without flags is used.
            ESDialogArgs esDialogArgs = workflowProcessorExecuteParameters != null && workflowProcessorExecuteParameters.EsDialogArgs != null 
                                            ?  workflowProcessorExecuteParameters.EsDialogArgs
                                            : new ESDialogArgs();

            // Fields are prefilled from the token, so a repeated dialog shows the values entered
            // on the previous attempt.
            esDialogArgs.UserName = securityToken.ESUserId;
            esDialogArgs.ESReason = securityToken.ESReason;
            esDialogArgs.ESComment = securityToken.ESComment;
            esDialogArgs.ESDialogInfoText = errorText;
            esDialogArgs.IsAccessDenied = isAccessDenied;
            // HasError depends only on the text being non-empty, so it is false for the first
            // dialog of each Execute call.
            esDialogArgs.HasError = errorText != "";
            // The callback writes into a captured local, so a cancel reported either through it or
            // through IsCancelled is counted.
            esDialogArgs.OnCancel = () =>
                                        {
                                            isCancelled = true;
                                        };

            esDialog.Show(esDialogArgs);

            // Both cancel signals are read once Show has returned.
            isCancel = isCancelled || esDialogArgs.IsCancelled;
            if (!isCancel)
            {
                // Only an accepted dialog writes back to the token, including the entered
                // password; a cancel leaves the token as it was.
                securityToken.ESUserId = esDialogArgs.UserName;
                securityToken.ESUserPassword = esDialogArgs.Password;
                securityToken.ESReason = esDialogArgs.ESReason;
                securityToken.ESComment = esDialogArgs.ESComment;
            }

            // true means cancelled, the opposite of a success flag.
            return isCancel;
        }
        #endregion
    }

    /// <summary>
    /// Container for Parameters used in RepositoryWorkflowProcessor
    /// </summary>
    public class WorkflowProcessorExecuteParameters
    {
        #region [Properties]

        /// <summary>
        /// the notification
        /// </summary>
        public NotificationBase<NotificationMessage> Notification { get; set; }

        /// <summary>
        /// the publication token
        /// </summary>
        public PublicationToken PublicationToken { get; set; }

        /// <summary>
        /// the Notification message
        /// </summary>
        public NotificationMessage NotificationMessage { get; set; }

        /// <summary>
        /// the ESDialogArgs
        /// </summary>
        public ESDialogArgs EsDialogArgs { get; set; }

        #endregion [Properties]
    }
}
