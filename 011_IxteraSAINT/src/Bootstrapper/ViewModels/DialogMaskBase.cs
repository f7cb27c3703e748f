/*
 * Base for dialog mask view models. It holds the mask id and its own configuration string, and
 * parses combined configuration into key/value pairs. It exposes the errors as one string and
 * raises MaskTransitionRequested when a subclass asks to move on. Every property change other than
 * Error also raises a change for Error, so anything bound to Error refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.SAINT.Bootstrapper.Extensibility;

namespace Ixtera.SAINT.Bootstrapper.ViewModels
{
  public abstract class DialogMaskBase : ViewModelBase, IDialogMaskViewModel
  {
    public abstract ICollection<GARVERENCommand> MaskCommands { get; }

    private readonly Regex pairRegex;

    protected DialogMaskBase(string id)
    {
      // Both groups are greedy, so a pair splits at its last '='; for example, "a=b=c" gives key
      // "a=b" and value "c".
      pairRegex = new Regex("(?<key>.*)=(?<value>.*)", RegexOptions.Compiled);

      Id = id;
      PropertyChanged += (sender, args) =>
                           {
                             if (args.PropertyName != "Error")
                             {
                               RaisePropertyChanged("Error");
                             }
                           };
    }

    public event EventHandler<MaskTransitionRequestedEventArgs> MaskTransitionRequested;

    public string Id { get; private set; }

    public string MaskConfiguration { get; set; }

    public virtual void OnDialogMaskActivated(string transition)
    {
      OnDialogMaskActivated();
    }

    public virtual void ReadConfiguration(string configuration)
    {
    }

    public virtual string Error
    {
      // Joins the values of Errors, one per line; with no errors this is an empty string.
      get { return string.Join(Environment.NewLine, Errors.Select(it => it.Value)); }
    }

    protected void ClearAllErrors()
    {
      base.ClearAllErrors();
      RaisePropertyChanged(() => Error);
    }

    public virtual void OnDialogMaskActivated()
    {
    }

    protected virtual IEnumerable<Tuple<string, string>> GetActualConfiguration(string transitionConfiguration)
    {
      // Transition pairs come before MaskConfiguration, so on a repeated key the transition value
      // wins and the later value is skipped.
      string configString = string.Join(";", transitionConfiguration, MaskConfiguration);
      HashSet<String> configuredKeys = new HashSet<string>();

      string[] config = configString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      foreach (String configPair in config)
      {
        Match match = pairRegex.Match(configPair);
        if (!match.Success)
        {
          // A segment without '=' throws, but because this is an iterator the exception appears
          // while the caller enumerates, not at the call.
          throw new InvalidOperationException(String.Format("Cannot read transition configuration for dialog mask {0}. Configuration pair {1} is invalid. Has to be something like key=value.", Id, configPair));
        }

        String key = match.Groups["key"].Value;
        // Keys are compared case-sensitively here, so "Key" and "key" both pass through.
        if (!configuredKeys.Contains(key))
        {
          configuredKeys.Add(key);
          yield return new Tuple<string, string>(key, match.Groups["value"].Value);
        }
      }
    }

    protected virtual void RequestMaskTransition(string transitionInput)
    {
      if (MaskTransitionRequested != null)
      {
        MaskTransitionRequested(this, new MaskTransitionRequestedEventArgs(transitionInput));
      }
    }
  }
}
