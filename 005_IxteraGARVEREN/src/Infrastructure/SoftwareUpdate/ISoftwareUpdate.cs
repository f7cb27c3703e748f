/*
 * The update check service and the protocol it runs over (IUpdateProvider), with their states,
 * transition reasons and event types.
 */
using System;
using System.ComponentModel;

namespace Ixtera.GARVEREN.Infrastructure.SoftwareUpdate
{
    public interface ISoftwareUpdate
    {
        event AsyncCompletedEventHandler GetUpdateCompleted;

        event ProgressChangedEventHandler GetUpdateProgressChanged;

        event UpdateCheckCompletedEventHandler UpdateCheckCompleted;

        bool IsEnabled { get; }

        SoftwareUpdateState State { get; }

        void CancelGetUpdateAsync();

        void CheckForUpdateAsync();

        void ExecuteUpdate();

        void GetUpdateAsync();

        void InitializeAutoCheck(TimeSpan timeSpan);

        void StopAutoCheck();
    }

    /// <summary>
    /// Where updates come from: Locate finds the newest update (null when there is none), GetUpdateAsync
    /// fetches it to the local path and reports progress and completion.
    /// </summary>
    public interface IUpdateProvider
    {
        event AsyncCompletedEventHandler GetUpdateCompleted;

        event ProgressChangedEventHandler GetUpdateProgressChanged;

        UpdateInfo Locate();

        void GetUpdateAsync(UpdateInfo updateInfo);

        void CancelGetUpdateAsync(UpdateInfo updateInfo);

        string GetLocalPath();
    }

    public delegate void UpdateCheckCompletedEventHandler(object sender, UpdateCheckCompletedEventHandlerArgs e);

    public enum SoftwareUpdateState
    {
        Default,
        Checking,
        ReadyToGet,
        Getting,
        ReadyToInstall,
        Canceling
    }

    public enum SoftwareUpdateStateTransitionReason
    {
        Check,
        HasUpdate,
        HasNoUpdate,
        HasLocalUpdate,
        Get,
        GetCompleted,
        Install,
        Cancel,
        Error
    }

    public enum UpdateCheckTriggerType
    {
        Automatic,
        Manual
    }

    /// <summary>
    /// Remote: the update has to be fetched; Local: it is already in the local path.
    /// </summary>
    public enum UpdateLocation
    {
        Remote,
        Local
    }
}
