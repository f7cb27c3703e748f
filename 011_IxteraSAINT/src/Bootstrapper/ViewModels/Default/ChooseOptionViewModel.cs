/*
 * Lets the user pick one option from key=value configuration and keeps the chosen key in
 * SelectedValue. On Next, it writes that key into a named engine string variable and requests a
 * mask transition with the key as input. ReadConfiguration has to run before Next so that the
 * variable name, options and initial selection are set. ReadConfiguration also reads the current
 * variable value, so an earlier choice is restored. Cancel requests the transition named Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.ExtensionMethods;
using Ixtera.SAINT.Bootstrapper.Extensibility;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
  [Export(typeof(IDialogMaskViewModel))]
  public class ChooseOptionViewModel : DialogMaskBase
  {
    private const string MaskId = "Default.Choose";
    private readonly BootstrapperApplication bootstrapperApplication;
    private string description;
    private List<GARVERENCommand> maskCommands;
    private IDictionary<string, string> options;
    private string selectedValue;
    private string valueVariableName;

    [ImportingConstructor]
    public ChooseOptionViewModel(BootstrapperApplication bootstrapperApplication)
      : base(MaskId)
    {
      this.bootstrapperApplication = bootstrapperApplication;
      maskCommands = new List<GARVERENCommand>(InitializeMaskCommands());
    }

    public override ICollection<GARVERENCommand> MaskCommands
    {
      get { return maskCommands; }
    }

    public override void ReadConfiguration(string configuration)
    {
      IEnumerable<Tuple<string, string>> actualConfiguration = GetActualConfiguration(configuration);
      var dict = new Dictionary<string, string>();

      foreach (var tuple in actualConfiguration)
      {
        // Two reserved keys, compared without case, configure the mask itself; every other pair
        // becomes an option whose key is what SelectedValue holds.
        if ("ValueVariableName".Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          valueVariableName = tuple.Item2;
        }
        else if ("Description".Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          Description = tuple.Item2;
        }
        else
        {
          // GetActualConfiguration has already dropped repeated keys, so Add does not meet a
          // duplicate here.
          dict.Add(tuple.Item1, tuple.Item2);
        }
      }
      Options = dict;

      if (!string.IsNullOrEmpty(valueVariableName))
      {
        // Loads any value already stored in the engine variable, so returning to this mask shows
        // the earlier choice.
        SelectedValue = bootstrapperApplication.Engine.StringVariables[valueVariableName];
      }

      // When the variable is unset or empty, the first key of the options dictionary is selected.
      // With no options, SelectedValue stays empty.
      if (string.IsNullOrEmpty(SelectedValue) && Options.Count > 0)
      {
        SelectedValue = dict.Keys.First();
      }
    }

    public string Description
    {
      get { return description; }
      set
      {
        description = value;
        RaisePropertyChanged(() => Description);
      }
    }

    public IDictionary<string, string> Options
    {
      get { return options; }
      private set
      {
        options = value;
        RaisePropertyChanged(() => Options);
      }
    }

    public string SelectedValue
    {
      get { return selectedValue; }
      set
      {
        selectedValue = value;
        RaisePropertyChanged(() => SelectedValue);
      }
    }

    private IEnumerable<GARVERENCommand> InitializeMaskCommands()
    {
      // Next can execute only while the mask is not busy.
      yield return new GARVERENCommand(OnNext, obj => !IsBusy) { ControlCaption = Resources.Resources.Next };
      yield return new GARVERENCommand(obj => RequestMaskTransition("Cancel")) { ControlCaption = Resources.Resources.Cancel };
    }

    private void OnNext(object obj)
    {
      if (!string.IsNullOrEmpty(valueVariableName))
      {
        // The key is stored in the engine before the transition is requested, so it is already in
        // place when the transition is handled.
        bootstrapperApplication.Engine.StringVariables[valueVariableName] = SelectedValue;
      }

      RequestMaskTransition(SelectedValue);
    }
  }
}
