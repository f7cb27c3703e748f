using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation;
using Ixtera.SAINT.Resources;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome
{
  /// <summary>
  ///   View model for the welcome page.
  /// </summary>
  internal class WelcomePageViewModel : BaseSaintPageViewModel, IPrerequisiteViewModel
  {
    // ReSharper disable once InconsistentNaming
    private readonly string eula;
    private string prerequisitesText;
    private ValidationResultType resultType;

    /// <summary>
    ///   Initializes a new instance of the <see cref="WelcomePageViewModel" /> class.
    /// </summary>
    /// <param name="installationTypeViewModels">All installation types.</param>
    /// <param name="prerequisites">All prerequisites that needs to be evaluated.</param>
    /// <param name="eula">The eula.</param>
    /// <param name="welcomeText">The welcome text.</param>
    /// <param name="bootstrapper">The bootstrapper for this installer.</param>
    public WelcomePageViewModel (ObservableCollection<InstallationTypeViewModel> installationTypeViewModels, ICollection<Func<IBootstrapper, ValidationResult>> prerequisites, string eula, string welcomeText, bool isRebootRequired, IBootstrapperInternal bootstrapper)
      : base (null, bootstrapper)
    {
      this.RestartCommand = new DelegateCommand (this.ExecuteRestartCommand);
      this.IsRebootRequired = isRebootRequired;
      ShowRebootButton = isRebootRequired;
      this.InstallationTypeViewModels = installationTypeViewModels;
      this.EulaCommand = new DelegateCommand (this.ExecuteEulaCommand);
      this.eula = this.DetermineEula (eula);

      this.WelcomeText = string.Format(welcomeText, bootstrapper.Engine.StringVariables["WixBundleName"]);
      this.PrerequisitesText = string.Empty;

      this.Validator = new PrerequisiteValidator (bootstrapper, prerequisites);
      foreach ( InstallationTypeViewModel installationTypeViewModel in this.InstallationTypeViewModels )
        installationTypeViewModel.PrerequisiteViewModel = this;

      if ( isRebootRequired )
      {
        this.PrerequisitesText = Resources.Resources.RebootIsPendingMessage;
      }
      else
      {
        ShowRebootButton = false;
      } 
    }

    /// <summary>
    ///   Gets the eula command.
    /// </summary>
    /// <value>
    ///   The eula command.
    /// </value>
    public DelegateCommand EulaCommand { get; }

    /// <summary>
    ///   Gets a value indicating whether this instance has eula.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance has eula; otherwise, <c>false</c>.
    /// </value>
    public bool HasEula
    {
      get { return this.eula != null && !IsRebootRequired; }
    }

    /// <summary>
    ///   Gets the installation type view models.
    /// </summary>
    /// <value>
    ///   The installation type view models.
    /// </value>
    public ObservableCollection<InstallationTypeViewModel> InstallationTypeViewModels { get; }

    /// <summary>
    ///   Gets a value indicating whether this instance is required reboot.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is required reboot; otherwise, <c>false</c>.
    /// </value>
    public bool IsRebootRequired { get; }

    /// <summary>
    ///   Gets or sets the prerequisites text.
    /// </summary>
    /// <value>
    ///   The prerequisites text.
    /// </value>
    public string PrerequisitesText
    {
      get { return this.prerequisitesText; }
      set
      {
        this.prerequisitesText = value;
        RaisePropertyChanged (nameof (this.PrerequisitesText));
      }
    }

    /// <summary>
    ///   Gets the restart command.
    /// </summary>
    /// <value>
    ///   The restart command.
    /// </value>
    public DelegateCommand RestartCommand { get; }

    /// <summary>
    ///   Gets or sets the type of the result.
    /// </summary>
    /// <value>
    ///   The type of the result.
    /// </value>
    public ValidationResultType ResultType
    {
      get { return this.resultType; }
      set
      {
        this.resultType = value;
        RaisePropertyChanged (nameof (this.ResultType));
      }
    }

    /// <summary>
    ///   Gets a value indicating whether to show the restart button.
    /// </summary>
    /// <value>true if the restart button is visible</value>
    public bool ShowRebootButton { get; }

    /// <summary>
    ///   Gets the validator.
    /// </summary>
    /// <value>
    ///   The validator.
    /// </value>
    public PrerequisiteValidator Validator { get; }

    /// <summary>
    ///   Gets the welcome text.
    /// </summary>
    /// <value>
    ///   The welcome text.
    /// </value>
    public string WelcomeText { get; }

    /// <summary>
    ///   Determines the eula based on its input value.
    /// </summary>
    /// <param name="eula">The eula.</param>
    /// <returns>The known eula or none.</returns>
    private string DetermineEula(string eula)
    {
      if ( eula != null )
        return eula;

      string[] files = Directory.GetFiles (
        Path.GetDirectoryName(this.GetType ().Assembly.Location),
        "eula.*",
        SearchOption.AllDirectories);

      if ( files.Length > 0 )
        return new Uri(this.GetType ().Assembly.Location).MakeRelativeUri (new Uri (files[0])).ToString ();
      else
        return eula;
    }

    /// <summary>
    ///   Executes the command to show the eula.
    /// </summary>
    private void ExecuteEulaCommand ()
    {
      var startInfo = new ProcessStartInfo
        {
          FileName = Path.Combine (Path.GetDirectoryName (this.GetType ().Assembly.Location), this.eula)
        };

      using ( Process process = new Process { StartInfo = startInfo } )
      {
        process.Start ();
      }
    }

    /// <summary>
    ///   Executes the restart command.
    /// </summary>
    private void ExecuteRestartCommand ()
    {
      this.Bootstrapper.RestartRequested = true;
      this.Bootstrapper.Dispatcher.InvokeShutdown();
    }
  }
}
