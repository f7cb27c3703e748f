using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Ixtera.SAINT.Annotations;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Validation
{
  /// <summary>
  ///   Encapsulates the logic for asynchronous prerequisites validation.
  /// </summary>
  /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
  internal class PrerequisiteValidator : INotifyPropertyChanged
  {
    private readonly IBootstrapper bootstrapper;
    private readonly ICollection<Func<IBootstrapper, ValidationResult>> prerequisites;
    private HashSet<ValidationResult> previousResults;
    private string text;

    /// <summary>
    ///   Initializes a new instance of the <see cref="PrerequisiteValidator"/> class.
    /// </summary>
    /// <param name="bootstrapper">The bootstrapper.</param>
    /// <param name="prerequisites">The prerequisites.</param>
    public PrerequisiteValidator(IBootstrapper bootstrapper, ICollection<Func<IBootstrapper, ValidationResult>> prerequisites)
    {
      this.bootstrapper = bootstrapper;
      this.prerequisites = prerequisites;
      var children = new ObservableCollection<PrerequisiteValidator>();
      children.CollectionChanged += this.OnChildrenChanged;
      this.Children = children;
    }

    /// <summary>
    ///   Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Occurs just before validation.
    /// </summary>
    internal event EventHandler Validating;

    /// <summary>
    ///   Gets or sets the parent validator.
    /// </summary>
    /// <value>The parent.</value>
    private PrerequisiteValidator ParentValidator
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets the children.
    /// </summary>
    /// <value>The children.</value>
    public IList<PrerequisiteValidator> Children { get; }

    /// <summary>
    ///   Gets the result.
    /// </summary>
    /// <value>
    ///   The result.
    /// </value>
    public ValidationResultType Result
    {
      get { return this.previousResults?.Count > 0 ? this.previousResults.Max(it => it.ValidationResultType) : ValidationResultType.Success; }
    }

    /// <summary>
    ///   Gets the results.
    /// </summary>
    /// <value>
    ///   The results.
    /// </value>
    public ICollection<ValidationResult> Results { get { return this.previousResults; } }

    /// <summary>
    ///   Gets or sets the text.
    /// </summary>
    /// <value>
    ///   The text.
    /// </value>
    public string Text
    {
      get { return this.text; }
      set
      {
        this.text = value;
        this.RaisePropertyChanged(nameof(this.Text));
      }
    }

    /// <summary>
    ///   Checks the asynchronous validation and merges the result with the resulting <see cref="Results" />.<para>After the validation, <see cref="Text" /> is updated.</para>
    /// </summary>
    public bool Check(int minWaitTime = 0)
    {
      var handler = this.Validating;
      if ( handler != null )
        handler ( this, EventArgs.Empty );

      Task minWaitTask = this.Delay (minWaitTime);

      Task<bool> task = Task.Factory.StartNew(this.CheckInternal);

      this.WaitAllSafe(task, minWaitTask);
      return task.Result;
    }

    /// <summary>
    ///   Raises the <see cref="PropertyChanged" /> event.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    [NotifyPropertyChangedInvocator]
    protected virtual void RaisePropertyChanged(string propertyName)
    {
      var handler = this.PropertyChanged;
      if ( handler != null )
        handler ( this, new PropertyChangedEventArgs ( propertyName ) );
    }

    /// <summary>
    ///   Evaluates all prerequisites.
    /// </summary>
    private bool CheckInternal()
    {
      var stringBuilder = new StringBuilder();
      HashSet<ValidationResult> results = new HashSet<ValidationResult>();

      foreach ( var prerequisite in this.prerequisites )
      {
        ValidationResult result = prerequisite(this.bootstrapper);
        results.Add(result);

        if ( string.IsNullOrEmpty(result.PrerequisitesText)==false )
          stringBuilder.AppendLine ( result.PrerequisitesText );
      }
      
      this.Text = stringBuilder.ToString().Trim();

      var previousResultSet = this.ParentValidator != null
        ? new HashSet<ValidationResult>(this.previousResults ?? Enumerable.Empty<ValidationResult>())
        : this.previousResults;

      if (this.ParentValidator != null)
      {
        previousResultSet.UnionWith(this.ParentValidator.previousResults ?? Enumerable.Empty<ValidationResult>());
      }

      var resultsChanged = previousResultSet == null || false == previousResultSet.IsSupersetOf(results.Where(it => it.ValidationResultType != ValidationResultType.Success));
      
      this.previousResults = results;

      this.RaisePropertyChanged(nameof(this.Results));
      this.RaisePropertyChanged(nameof(this.Result));

      if (false == results.Any() || results.All(it => it.ValidationResultType == ValidationResultType.Success))
      {
        return true;
      }

      return !resultsChanged && !results.Any(it => it.ValidationResultType == ValidationResultType.Error);
    }

    /// <summary>
    /// Asynchronously awaits the given time. An async variant of Thread.sleep.
    /// </summary>
    /// <param name="milliseconds">The milliseconds to wait.</param>
    /// <returns>An asynchronous task awaiting the given time.</returns>
    private Task Delay(int milliseconds)
    {
      var tcs = new TaskCompletionSource<object>();
      if (milliseconds > 0)
      {
        Timer timer = null;
        timer = new Timer(_ => { timer.Dispose(); tcs.SetResult(null); });
        timer.Change(milliseconds, Timeout.Infinite);
      }
      else
        tcs.SetResult(null);
      return tcs.Task;
    }

    /// <summary>
    ///   Called when <see cref="Children" /> changes.<para> Used to set <see cref="ParentValidator" />.</para>
    /// </summary>
    private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch ( e.Action )
      {
      case NotifyCollectionChangedAction.Add:
        foreach ( PrerequisiteValidator validator in e.NewItems )
        {
          validator.ParentValidator = this;
          validator.Validating += this.OnChildValidating;
        }

        break;
      case NotifyCollectionChangedAction.Remove:
        foreach ( PrerequisiteValidator validator in e.OldItems )
        {
          validator.ParentValidator = null;
          validator.Validating -= this.OnChildValidating;
        }

        break;
      case NotifyCollectionChangedAction.Replace:
      case NotifyCollectionChangedAction.Move:
      case NotifyCollectionChangedAction.Reset:
        throw new NotSupportedException();

      default:
        throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    ///   Called when a child validator is validating.  It simply resets all non-sending children.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void OnChildValidating(object sender, EventArgs e)
    {
      foreach ( PrerequisiteValidator child in this.Children )
      {
        if ( ReferenceEquals ( child, sender ) == false )
          child.Reset ();
      }
    }

    /// <summary>
    ///   Resets the previous result set.
    /// </summary>
    private void Reset()
    {
      this.previousResults?.Clear();
    }

    /// <summary>
    ///   Waits the collection of tasks safely.
    /// </summary>
    /// <param name="tasks">The tasks.</param>
    private void WaitAllSafe(params Task[] tasks)
    {
      if ( Dispatcher.FromThread ( Thread.CurrentThread ) != null)
      {
        var completed = new bool[tasks.Length];
        var frame = new DispatcherFrame {Continue = true};

        for (int i = 0; i < tasks.Length; i++)
        {
          var index = i;
          tasks[i].ContinueWith(t =>
          {
            lock (completed)
            {
              completed[index] = true;
              frame.Continue = completed.Any(it => it == false);
            }
            
          });
        }

        Dispatcher.PushFrame(frame);
      }
      else
      {
        Task.WaitAll(tasks);
      }
    }

  }
}
