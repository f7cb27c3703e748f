using System;
using System.ComponentModel;
using System.Windows;
using Ixtera.SAINT.Wizard;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
  /// <summary>
  /// View model for <see cref="CheckBox"/>
  /// </summary>
  /// <seealso cref="BaseSaintPageViewModel" />
  /// <seealso cref="INotifyPropertyChanged" />
  /// <seealso cref="ISaintSettingComponent" />
  internal class CheckBoxViewModel : BaseSaintPageViewModel, ISaintSettingComponent, INotifyPropertyChanged
  {
    private readonly string wixContentVariable;
    private bool isChecked;

    /// <summary>
    /// Initializes a new instance of the <see cref="CheckBoxViewModel" /> class.
    /// </summary>
    /// <param name="wizard">The wizard.</param>
    /// <param name="bootstrapper">The bootstrapper.</param>
    /// <param name="caption">The caption.</param>
    /// <param name="wixContentVariable">The wix content variable.</param>
    public CheckBoxViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string caption, string wixContentVariable)
      : base (wizard, bootstrapper)
    {
      this.Caption = caption;
      this.wixContentVariable = wixContentVariable;
      this.RestoreDefaults ();
    }

    /// <summary>
    ///   Gets the caption.
    /// </summary>
    /// <value>
    ///   The caption.
    /// </value>
    public string Caption { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is checked.
    /// </summary>
    /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
    public bool IsChecked
    {
      get { return this.isChecked; }
      set
      {
        this.isChecked = value;
        this.RaisePropertyChanged(nameof (this.IsChecked));
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is valid.
    /// </summary>
    /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
    public bool IsValid{get{return true;}}

    /// <summary>
    /// Gets a value indicating whether this instance visible.
    /// </summary>
    /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
    bool ISaintSettingComponent.IsVisible 
    { 
      get { return this.IsVisible; }
    }

    /// <summary>
    /// Saves this instance.
    /// </summary>
    public bool Save()
    {
      this.SetWixVariableValue(this.wixContentVariable, IsChecked?"yes":"no", false);
      return true;
    }

    /// <summary>
    /// Restores the defaults.
    /// </summary>
    public void RestoreDefaults()
    {
      IsChecked = "yes".Equals(GetWixVariableDefaultValue(wixContentVariable), StringComparison.OrdinalIgnoreCase);
    }
  }
}
