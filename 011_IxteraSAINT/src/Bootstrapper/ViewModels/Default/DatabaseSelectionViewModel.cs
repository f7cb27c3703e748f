/*
 * Drives a bootstrapper dialog page that chooses between installing SQL Server Express and using
 * an existing SQL Server, and writes the result into bootstrapper string variables.
 * ReadConfiguration parses key/value pairs that name the variables to use and loads any existing
 * connection strings. InitializeWithConfiguredValues then seeds the bound properties from those
 * variables. When the page is activated, ProbeSqlServers runs WMI and UDP discovery in parallel
 * and merges both result lists on the UI dispatcher under a lock. The Next command runs Save,
 * which fills and optionally tests each connection string before writing variables and requesting
 * the transition; choosing Express instead restores values captured by an earlier save.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Notification;
using Application = System.Windows.Application;
using LogLevel = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
  [Export(typeof(Extensibility.IDialogMaskViewModel))]
  public class DatabaseSelectionViewModel : DialogMaskBase
  {
    /// <summary>
    /// Configuration keys recognised by ReadConfiguration; matching is case-insensitive, so only
    /// the letters have to match.
    /// </summary>
    internal static class VariableNames
    {
      public const string ApplicationName = "ApplicationName";
      public const string Description = "Description";
      public const string ConnectionStringVariables = "ConnectionStringVariables";
      public const string InstallSqlExpressVariable = "InstallSqlExpressVariable";
      public const string UserNameVariable = "UserNameVariable";
      public const string PasswordVariable = "PasswordVariable";
      public const string ServerNameVariable = "ServerNameVariable";
      public const string InstanceVariable = "InstanceVariable";
      public const string TestConnection = "TestConnection";
    }
    /// <summary>
    /// Identifier passed to the base class for this page.
    /// </summary>
    private const string MaskId = "Default.DatabaseSelection";

    /// <summary>
    /// Set only by the importing constructor; when it is null, failed connection checks are not
    /// written to the engine log.
    /// </summary>
    private readonly WixBootstrapper bootstrapperApplication;

    private bool isLoadingServers;
    private string description;
    private string applicationName;
    private Dictionary<SqlServerAuthenticationType, string> authenticationTypes;
    /// <summary>
    /// Names of bootstrapper variables holding connection strings; it starts empty so the LINQ
    /// calls never see null, and is replaced by the comma-split configuration value.
    /// </summary>
    private string[] connectionStringVariables;
    private Dispatcher dispatcher;
    private string installSqlExpressVariable;
    /// <summary>
    /// Becomes true on any UserPassword assignment, including those made while seeding from
    /// variables; FillValues only overwrites a builder's password when it is set, and Save resets
    /// it after success.
    /// </summary>
    private bool isPasswordChanged;
    private List<GARVERENCommand> maskCommands;
    /// <summary>
    /// Snapshot of the connection-string variables taken on the first non-Express save; while null,
    /// LoadOriginalValues leaves connection strings alone.
    /// </summary>
    private Dictionary<string, string> originalConnectionStrings;
    private SqlServerAuthenticationType selectedAuthenticationType;
    private string serverName;
    private bool showSqlExpressSelection;
    private ObservableCollection<object> sqlServers;
    private bool useSqlExpress;
    private string userName;
    private string userPassword;
    private readonly Engine.IVariablesProvider variablesProvider;
    private string instanceVariable;
    private string passwordVariable;
    private string serverNameVariable;
    private string userNameVariable;
    private bool showAuthenticationSelection = true;
    /// <summary>
    /// Values of the separate user, password, server and instance variables, each captured once by
    /// SaveOriginalValues and written back by LoadOriginalValues.
    /// </summary>
    private string originalUser;
    private string originalPass;
    private string originalServer;
    private string originalInstance;
    /// <summary>
    /// Defaults to true; when false, Save runs inline on the calling thread and CheckAvailability
    /// succeeds without opening a connection.
    /// </summary>
    private bool testConnection = true;

    /// <summary>
    /// Composition entry point; chains to the internal constructor with a provider wrapping the
    /// bootstrapper's variables, then keeps the bootstrapper for logging.
    /// </summary>
    [ImportingConstructor]
    public DatabaseSelectionViewModel(WixBootstrapper bootstrapperApplication)
        : this(new Engine.BootstrapperVariablesProvider(bootstrapperApplication))
    {
      this.bootstrapperApplication = bootstrapperApplication;
    }

    /// <summary>
    /// Takes the variables abstraction directly, so the page can be built without a bootstrapper.
    /// Captures the dispatcher of the constructing thread, which OrderedInsert and OnSaveFinished
    /// marshal back onto, so construction has to happen on the UI thread.
    /// </summary>
    internal DatabaseSelectionViewModel(Engine.IVariablesProvider variablesProvider)
        : base(MaskId)
    {
      this.variablesProvider = variablesProvider;
      // Express is the default until configuration says otherwise.
      UseSqlExpress = true;
      maskCommands = new List<GARVERENCommand>(InitializeMaskCommands());
      dispatcher = Dispatcher.CurrentDispatcher;
      sqlServers = new ObservableCollection<object>();
      connectionStringVariables = new string[0];
    }

    public override ICollection<GARVERENCommand> MaskCommands
    {
      get
      {
        return maskCommands;
      }
    }

    public override void OnDialogMaskActivated()
    {
      base.OnDialogMaskActivated();
      // Discovery blocks on network and WMI calls, so it runs on a pool thread; each activation
      // starts a new probe whose results merge with what is already listed.
      new Task(ProbeSqlServers).Start();
    }

    /// <summary>
    /// Applies configuration pairs in the order given; the bundle name is the default application
    /// name until an ApplicationName pair overrides it. Unknown keys are ignored. Every field set
    /// here is read by InitializeWithConfiguredValues, which therefore runs only after the whole
    /// loop.
    /// </summary>
    public override void ReadConfiguration(string configuration)
    {
      base.ReadConfiguration(configuration);
      ApplicationName = variablesProvider.StringVariables["WixBundleName"];

      foreach (var tuple in GetActualConfiguration(configuration))
      {
        if (VariableNames.ApplicationName.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          ApplicationName = tuple.Item2;
        }
        else if (VariableNames.ConnectionStringVariables.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          // Names must be separated by bare commas; no trimming is done.
          connectionStringVariables = tuple.Item2.Split(',');
          // Throws ConfigurationErrorsException if the existing strings point at different
          // servers.
          LoadConnectionStrings(connectionStringVariables);
        }
        else if (VariableNames.InstallSqlExpressVariable.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          installSqlExpressVariable = tuple.Item2;
          // A missing variable counts like any value other than "yes" and turns Express off.
          var sqlVar = variablesProvider.StringVariables.Contains(installSqlExpressVariable) ? variablesProvider.StringVariables[installSqlExpressVariable] : null;
          UseSqlExpress = string.Equals(sqlVar, "yes", StringComparison.InvariantCultureIgnoreCase);
        }
        else if (VariableNames.Description.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          Description = tuple.Item2;
        }
        else if (VariableNames.InstanceVariable.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          instanceVariable = tuple.Item2;
        }
        else if (VariableNames.PasswordVariable.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          passwordVariable = tuple.Item2;
        }
        else if (VariableNames.ServerNameVariable.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          serverNameVariable = tuple.Item2;
        }
        else if (VariableNames.UserNameVariable.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          userNameVariable = tuple.Item2;
        }
        else if (VariableNames.TestConnection.Equals(tuple.Item1, StringComparison.InvariantCultureIgnoreCase))
        {
          // Only "yes" in any case keeps testing on; any other value given for this key turns it
          // off.
          testConnection = "yes".Equals(tuple.Item2, StringComparison.InvariantCultureIgnoreCase);
        }
      }

      InitializeWithConfiguredValues();
    }

    public string ApplicationName
    {
      get
      {
        return applicationName;
      }

      private set
      {
        applicationName = value;
        RaisePropertyChanged("ApplicationName");
      }
    }

    /// <summary>
    /// Credentials are shown only when the authentication choice is visible and SQL authentication
    /// is picked; Save uses this to decide whether the user-name variable gets the name or null.
    /// </summary>
    public bool AreUserCredentialsNeeded
    {
      get
      {
        return ShowAuthenticationSelection && SelectedAuthenticationType == SqlServerAuthenticationType.SqlServerAuthentication;
      }
    }

    public Dictionary<SqlServerAuthenticationType, string> AuthenticationTypes
    {
      // Built lazily on first read: one entry per enum value, labelled by the resource named
      // SqlServer_ plus the value name, e.g. SqlServer_WindowsAuthentication. A missing resource
      // gives a null label.
      get
      {
        // ReSharper disable once GenericEnumerationIsProbablyEmpty
        return authenticationTypes ?? (authenticationTypes = Enum.GetValues(typeof(SqlServerAuthenticationType)).Cast<SqlServerAuthenticationType>()
            .ToDictionary(it => it, it => Resources.Resources.ResourceManager.GetString(string.Format("SqlServer_{0}", it))));
      }
    }

    /// <summary>
    /// Ignores ShowAuthenticationSelection, but when InitializeWithConfiguredValues hides the
    /// selection it also forces Windows authentication, so this and AreUserCredentialsNeeded then
    /// both report false.
    /// </summary>
    public bool IsUserPasswordNeeded
    {
      get
      {
        return SelectedAuthenticationType == SqlServerAuthenticationType.SqlServerAuthentication;
      }
    }

    public bool IsLoadingServers
    {
      get
      {
        return isLoadingServers;
      }

      // Written from the pool thread running ProbeSqlServers, so this notification is raised off
      // the UI thread.
      private set
      {
        isLoadingServers = value;
        RaisePropertyChanged(() => IsLoadingServers);
      }
    }

    public SqlServerAuthenticationType SelectedAuthenticationType
    {
      get
      {
        return selectedAuthenticationType;
      }

      // Also notifies AreUserCredentialsNeeded, which depends on this value.
      set
      {
        selectedAuthenticationType = value;
        RaisePropertyChanged(() => SelectedAuthenticationType);
        RaisePropertyChanged(() => AreUserCredentialsNeeded);
      }
    }

    public string ServerName
    {
      get
      {
        return serverName;
      }

      set
      {
        serverName = value;
        RaisePropertyChanged(() => ServerName);
      }
    }

    public bool ShowSqlExpressSelection
    {
      get
      {
        return showSqlExpressSelection;
      }

      private set
      {
        showSqlExpressSelection = value;
        RaisePropertyChanged(() => ShowSqlExpressSelection);
      }
    }

    public bool ShowAuthenticationSelection
    {
      get { return showAuthenticationSelection; }
      set
      {
        showAuthenticationSelection = value;
        RaisePropertyChanged(() => ShowAuthenticationSelection);
      }
    }

    public IEnumerable<object> SqlServers
    {
      get
      {
        return sqlServers;
      }

      // Keeps an ObservableCollection as given and wraps any other sequence in a new one, so the
      // field always holds the type OrderedInsert reads.
      private set
      {
        var actual = value as ObservableCollection<object>;
        sqlServers = actual ?? new ObservableCollection<object>(value);
        RaisePropertyChanged(() => SqlServers);
      }
    }

    public bool UseSqlExpress
    {
      get
      {
        return useSqlExpress;
      }

      set
      {
        useSqlExpress = value;
        RaisePropertyChanged();
      }
    }

    public string UserName
    {
      get
      {
        return userName;
      }

      set
      {
        userName = value;
        RaisePropertyChanged(() => UserName);
      }
    }

    public string UserPassword
    {
      get
      {
        return userPassword;
      }

      // Marks the password as changed even when the same value is assigned again.
      set
      {
        userPassword = value;
        isPasswordChanged = true;
        RaisePropertyChanged(() => UserPassword);
      }
    }

    /// <summary>
    /// Lists the child namespaces of root\Microsoft\sqlserver and picks the ComputerManagement one
    /// with the highest numeric suffix, e.g. ComputerManagement10 and ComputerManagement11 yield
    /// root\Microsoft\sqlserver\ComputerManagement11. An empty string, returned when the namespace
    /// can't be queried or nothing matches, makes LoadSqlServersViaWmi skip WMI discovery.
    /// </summary>
    private static string GetCorrectWmiNameSpace()
    {
      List<string> list = new List<string>();
      try
      {
        var nsClass = new ManagementClass(new ManagementScope("root\\Microsoft\\sqlserver"), new ManagementPath("__namespace"), null);
        list.AddRange(from ManagementBaseObject ns in nsClass.GetInstances() select ns["Name"].ToString());
      }
      catch (ManagementException)
      {
      }

      var result = string.Empty;
      if (list.Count > 0)
      {
        var version = -1;
        foreach (var s in list.Where(it => it.StartsWith("ComputerManagement")))
        {
          int instanceVersion;
          // A bare ComputerManagement or a non-numeric suffix parses to 0, which still beats the
          // starting -1.
          int.TryParse(s.Replace("ComputerManagement", string.Empty), out instanceVersion);
          if (instanceVersion > version)
          {
            version = instanceVersion;
            result = @"root\Microsoft\sqlserver" + @"\" + s;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Maps an engine service name to its instance: MSSQLSERVER is returned as is, MSSQL$SQLEXPRESS
    /// gives SQLEXPRESS, and a name without '$' comes back whole because IndexOf gives -1, so the
    /// substring starts at 0 and spans the full length.
    /// </summary>
    private static string GetInstanceNameFromServiceName(string serviceName)
    {
      return string.IsNullOrEmpty(serviceName)
                 ? string.Empty
                 : string.Equals(serviceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase)
                       ? serviceName
                       : serviceName.Substring(serviceName.IndexOf('$') + 1, serviceName.Length - serviceName.IndexOf('$') - 1);
    }

    /// <summary>
    /// Reads one advanced property of the engine service (SQLServiceType 1) with the given service
    /// name; if several rows match the last one wins, and no match gives an empty string.
    /// </summary>
    private static string GetWmiPropertyValueForEngineService(
        string serviceName,
        string wmiNamespace,
        string propertyName)
    {
      var propertyValue = string.Empty;
      var query = string.Format("select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = '{0}' and ServiceName = '{1}'", propertyName, serviceName);
      ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmiNamespace, query);
      foreach (ManagementObject wmiService in searcher.Get())
      {
        propertyValue = wmiService["PropertyStrValue"].ToString();
      }

      return propertyValue;
    }

    /// <summary>
    /// Returns a builder for the first configured connection-string variable that exists in the
    /// bootstrapper, or null when none exists or that first one is empty; later variables are not
    /// consulted even if the first existing one is empty.
    /// </summary>
    private SqlConnectionStringBuilder GetConnectionStringBuilderFromVariables()
    {
      string connectionString;
      if (connectionStringVariables != null &&
          connectionStringVariables.Length > 0 &&
          connectionStringVariables.Any(it => variablesProvider.StringVariables.Contains(it)) &&
          !string.IsNullOrEmpty(
              connectionString = variablesProvider.StringVariables[connectionStringVariables.First(it => variablesProvider.StringVariables.Contains(it))]))
      {
        // A malformed connection string makes the builder constructor throw.
        return new SqlConnectionStringBuilder(connectionString);
      }

      return null;
    }

    /// <summary>
    /// Seeds the bound properties in rising priority: a connection string supplies server and
    /// authentication, the separate server and instance variables then override ServerName, and the
    /// user and password variables override the credentials. All of that is skipped while Express
    /// is selected. Without an InstallSqlExpressVariable key the Express option is hidden and
    /// forced off.
    /// </summary>
    private void InitializeWithConfiguredValues()
    {
      if (string.IsNullOrEmpty(Description))
      {
        Description = string.Format(Resources.Resources.SqlServerChoiceText, ApplicationName);
      }

      if (string.IsNullOrEmpty(installSqlExpressVariable))
      {
        UseSqlExpress = false;
        ShowSqlExpressSelection = false;
      }
      else
      {
        ShowSqlExpressSelection = true;
      }

      if (!UseSqlExpress)
      {
        var builder = GetConnectionStringBuilderFromVariables();
        if (builder != null)
        {
          // Integrated security in the stored string means Windows authentication; anything else
          // is treated as SQL authentication.
          SelectedAuthenticationType = builder.IntegratedSecurity ? SqlServerAuthenticationType.WindowsAuthentication : SqlServerAuthenticationType.SqlServerAuthentication;
          ServerName = builder.DataSource;
        }

        if (builder != null && SelectedAuthenticationType == SqlServerAuthenticationType.SqlServerAuthentication)
        {
          UserName = builder.UserID;
          UserPassword = builder.Password;
        }

        if (!string.IsNullOrEmpty(serverNameVariable) || !string.IsNullOrEmpty(instanceVariable))
        {
          var serverNameValue = !string.IsNullOrEmpty(serverNameVariable) && variablesProvider.StringVariables.Contains(serverNameVariable) ? variablesProvider.StringVariables[serverNameVariable] : null;
          var instanceNameValue = !string.IsNullOrEmpty(instanceVariable) && variablesProvider.StringVariables.Contains(instanceVariable) ? variablesProvider.StringVariables[instanceVariable] : null;

          // Combines the separate values: server DB01 with instance SALES gives DB01\SALES, an
          // instance alone gives .\SALES for the local machine, and neither leaves ServerName
          // unchanged.
          if (!string.IsNullOrEmpty(serverNameValue) && !string.IsNullOrEmpty(instanceNameValue))
          {
            ServerName = string.Format("{0}\\{1}", serverNameValue, instanceNameValue);
          }
          else if (!string.IsNullOrEmpty(serverNameValue) && string.IsNullOrEmpty(instanceNameValue))
          {
            ServerName = serverNameValue;
          }
          else if (string.IsNullOrEmpty(serverNameValue) && !string.IsNullOrEmpty(instanceNameValue))
          {
            ServerName = ".\\" + instanceNameValue;
          }
        }

        if (!string.IsNullOrEmpty(userNameVariable))
        {
          var username = variablesProvider.StringVariables.Contains(userNameVariable) ? variablesProvider.StringVariables[userNameVariable] : null;
          if (!string.IsNullOrEmpty(username))
          {
            UserName = username;
          }

          // Once a user-name variable is configured, whether a user name is present decides the
          // authentication type, overriding what the connection string said.
          SelectedAuthenticationType = string.IsNullOrEmpty(UserName) ? SqlServerAuthenticationType.WindowsAuthentication : SqlServerAuthenticationType.SqlServerAuthentication;
        }

        if (!string.IsNullOrEmpty(passwordVariable))
        {
          var password = variablesProvider.StringVariables.Contains(passwordVariable) ? variablesProvider.StringVariables[passwordVariable] : null;
          if (!string.IsNullOrEmpty(password))
          {
            UserPassword = password;
          }
        }
      }

      // The authentication choice is offered only when a connection-string variable currently
      // exists or a user-name variable is configured; otherwise Windows authentication is used
      // without asking.
      ShowAuthenticationSelection = connectionStringVariables.Any(it => variablesProvider.StringVariables.Contains(it)) ||
                                    !string.IsNullOrEmpty(userNameVariable);

      if (!ShowAuthenticationSelection)
      {
        SelectedAuthenticationType = SqlServerAuthenticationType.WindowsAuthentication;
      }
    }

    /// <summary>
    /// Next can't execute while IsBusy is set, which Save holds during a save; Cancel just requests
    /// the Cancel transition.
    /// </summary>
    private IEnumerable<GARVERENCommand> InitializeMaskCommands()
    {
      yield return new GARVERENCommand(OnNext, x => !IsBusy)
      {
        ControlCaption = Resources.Resources.Next
      };

      yield return new GARVERENCommand(x => RequestMaskTransition("Cancel"))
      {
        ControlCaption = Resources.Resources.Cancel
      };
    }

    /// <summary>
    /// Takes ServerName from the first existing connection string and requires every other existing
    /// one to name the same data source, compared case-insensitively: Server=DB01 and server=db01
    /// pass, while DB01 and DB02 throw ConfigurationErrorsException. Variables that don't exist are
    /// skipped.
    /// </summary>
    private void LoadConnectionStrings(string[] connectionStringVariableNames)
    {
      if (connectionStringVariableNames.Length == 0)
      {
        return;
      }

      var connectionStrings = connectionStringVariableNames.Where(it => variablesProvider.StringVariables.Contains(it))
                                                           .Select(it => variablesProvider.StringVariables[it])
                                                           .ToList();

      if (connectionStrings.Count > 0)
      {
        var firstBuilder = new SqlConnectionStringBuilder(connectionStrings.First());
        ServerName = firstBuilder.DataSource;
        foreach (var connectionString in connectionStrings)
        {
          var builder = new SqlConnectionStringBuilder(connectionString);
          if (!string.Equals(ServerName, builder.DataSource, StringComparison.InvariantCultureIgnoreCase))
          {
            throw new ConfigurationErrorsException("All connection strings must have the same datasource!");
          }
        }
      }
    }

    /// <summary>
    /// Uses the SqlDataSourceEnumerator network enumeration; rows without a server name are
    /// dropped, and DBNull columns become null through the as casts.
    /// </summary>
    private void LoadSqlServersViaUdp()
    {
      var sqlEnumerator = SqlDataSourceEnumerator.Instance;
      var data = sqlEnumerator.GetDataSources();
      var udpServers = data.Rows.Cast<DataRow>()
          .Select(it => new ExistingServer(it["ServerName"] as string, it["InstanceName"] as string, it["Version"] as string))
          .Where(it => !string.IsNullOrEmpty(it.ServerName))
          .ToList();

      OrderedInsert(udpServers);
    }

    /// <summary>
    /// Finds local engine services through WMI, one per instanceID property row, and labels each
    /// with this machine's host name and a version read by a second query per service.
    /// </summary>
    private void LoadSqlServersViaWmi()
    {
      var wmiNamespace = GetCorrectWmiNameSpace();
      if (string.IsNullOrEmpty(wmiNamespace))
      {
        return;
      }

      var scope = new ManagementScope(wmiNamespace);
      var wmiObject = new WqlObjectQuery("select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = 'instanceID'");
      var answer = new ManagementObjectSearcher(scope, wmiObject);
      var wmiServers = new List<ExistingServer>();
      foreach (ManagementObject wmiService in answer.Get())
      {
        var serviceName = wmiService["ServiceName"].ToString();
        var instanceName = GetInstanceNameFromServiceName(serviceName);
        var version = GetWmiPropertyValueForEngineService(serviceName, wmiNamespace, "Version");
        wmiServers.Add(new ExistingServer(Dns.GetHostName(), instanceName, version));
      }

      OrderedInsert(wmiServers);
    }

    /// <summary>
    /// With testing on, Save runs on a pool task that owns a BusyIndicator as its state, and only a
    /// fault schedules OnSaveFinished; with testing off Save runs inline and no indicator is
    /// created.
    /// </summary>
    private void OnNext(object obj)
    {
      if (testConnection)
      {
        // FromCurrentSynchronizationContext needs OnNext to run on the UI thread, as command
        // execution does.
        Task.Factory.StartNew(Save, new BusyIndicator())
            .ContinueWith(OnSaveFinished, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
      }
      else
      {
        Save(null);
      }
    }

    /// <summary>
    /// Rethrows a save failure on the UI thread: a single inner exception is thrown through the
    /// captured dispatcher so it surfaces unwrapped, while several are thrown together as the
    /// AggregateException.
    /// </summary>
    private void OnSaveFinished(Task task)
    {
      if (task.Exception != null)
      {
        if (task.Exception.InnerExceptions.Count == 1)
        {
          dispatcher.Invoke(new Action(() => { throw task.Exception.InnerExceptions[0]; }));
        }
        else
        {
          throw task.Exception;
        }
      }
    }

    public string Description
    {
      get
      {
        return description;
      }

      set
      {
        description = value;
        RaisePropertyChanged(() => Description);
      }
    }

    /// <summary>
    /// Writes the Express flag, then on the non-Express path captures original variable values
    /// once, fills each existing connection string with the chosen server and credentials and
    /// writes it back. Only the first string is tested; once one connects, the rest are written
    /// untested. Validation or connection failure returns early after raising an error, with no
    /// transition, and the Express flag written at the start stays written.
    /// </summary>
    private void Save(object state)
    {
      var indicator = state as IDisposable;
      IsBusy = true;
      try
      {
        ClearAllErrors();
        if (!string.IsNullOrEmpty(installSqlExpressVariable))
        {
          variablesProvider.StringVariables[installSqlExpressVariable] = UseSqlExpress ? "yes" : "no";
        }

        if (!UseSqlExpress)
        {
          SaveOriginalValues();
          var atLeastOne = false;
          // If names are configured but none exists in the bootstrapper, nothing is tested and
          // only the separate variables below are written.
          if (connectionStringVariables != null && connectionStringVariables.Any())
          {
            foreach (var connectionStringVariableName in connectionStringVariables)
            {
              if (variablesProvider.StringVariables.Contains(connectionStringVariableName))
              {
                // Starting from the stored string keeps its other keywords, such as the database
                // name; server and credentials are replaced by FillValues.
                var builder = new SqlConnectionStringBuilder(variablesProvider.StringVariables[connectionStringVariableName])
                {
                  DataSource = ServerName
                };

                if (!FillValues(builder))
                {
                  return;
                }

                if (atLeastOne || CheckAvailability(builder.ConnectionString))
                {
                  atLeastOne = true;
                  variablesProvider.StringVariables[connectionStringVariableName] = builder.ConnectionString;
                }
                else
                {
                  return;
                }
              }
            }
          }
          else
          {
            // With no connection-string variables the settings are still built and tested, but
            // only the separate variables below receive them.
            var builder = new SqlConnectionStringBuilder();
            if (!FillValues(builder))
            {
              return;
            }

            if (!CheckAvailability(builder.ConnectionString))
            {
              return;
            }
          }

          // Null clears the user and password variables when the credentials don't apply, and
          // ServerName is split into server and instance for the last two variables.
          SetVariableValue(userNameVariable, AreUserCredentialsNeeded ? UserName : null);
          SetVariableValue(passwordVariable, IsUserPasswordNeeded ? UserPassword : null);
          var serverNameInfos = GetServerNameParts();
          SetVariableValue(serverNameVariable, serverNameInfos.Item1);
          SetVariableValue(instanceVariable, serverNameInfos.Item2);
        }
        else
        {
          // Choosing Express undoes an earlier non-Express save by restoring the captured values.
          LoadOriginalValues();
        }

        // Cleared so that a later save keeps the builder's stored password unless a new one is
        // assigned.
        isPasswordChanged = false;
        // Cleared before the transition so Next can run again; the finally block repeats it for
        // early returns and exceptions.
        IsBusy = false;
        RequestMaskTransition("Next");
      }
      finally
      {
        if (indicator != null)
        {
          // The indicator was created on the UI thread and is disposed there, because Save may be
          // running on a pool thread.
          Application.Current.Dispatcher.Invoke(new Action(indicator.Dispose));
        }

        IsBusy = false;
      }
    }

    /// <summary>
    /// Splits at the first backslash only: DB01\SALES gives (DB01, SALES), DB01 gives (DB01, null),
    /// and .\SALES gives (., SALES).
    /// </summary>
    private Tuple<string, string> GetServerNameParts()
    {
      if (string.IsNullOrEmpty(ServerName))
      {
        return new Tuple<string, string>(null, null);
      }

      var parts = ServerName.Split(new[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
      return parts.Length == 2 ?
          Tuple.Create(parts[0], parts[1]) :
          Tuple.Create(parts[0], (string)null);
    }

    /// <summary>
    /// Skips unconfigured variables; the return value tells whether a write happened, and a null
    /// value is written as given.
    /// </summary>
    private bool SetVariableValue(string variableName, string variableValue)
    {
      if (!string.IsNullOrEmpty(variableName))
      {
        variablesProvider.StringVariables[variableName] = variableValue;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Applies the page's server and authentication choice to the builder. For SQL authentication a
    /// missing user name raises a validation error on UserName and returns false; the password is
    /// replaced only when it changed since the last successful save, otherwise the stored one
    /// stays. Windows authentication blanks both credentials.
    /// </summary>
    private bool FillValues(SqlConnectionStringBuilder builder)
    {
      builder.DataSource = ServerName;
      builder.IntegratedSecurity = SelectedAuthenticationType == SqlServerAuthenticationType.WindowsAuthentication;
      if (!builder.IntegratedSecurity)
      {
        if (string.IsNullOrEmpty(UserName))
        {
          ActivateError("UserName", Resources.Resources.SqlServerUserNameRequiredOnSqlAuthentication);
          return false;
        }

        builder.UserID = UserName;
        if (isPasswordChanged)
        {
          builder.Password = UserPassword;
        }
      }
      else
      {
        builder.UserID = string.Empty;
        builder.Password = string.Empty;
      }

      return true;
    }

    /// <summary>
    /// Reverses SaveOriginalValues: connection-string variables that didn't exist at capture time
    /// are set to null, and each separate variable is restored only when a value was captured for
    /// it.
    /// </summary>
    private void LoadOriginalValues()
    {
      if (originalConnectionStrings != null && connectionStringVariables != null)
      {
        foreach (var connectionStringVariableName in connectionStringVariables)
        {
          if (originalConnectionStrings.ContainsKey(connectionStringVariableName))
          {
            variablesProvider.StringVariables[connectionStringVariableName] = originalConnectionStrings[connectionStringVariableName];
          }
          else
          {
            variablesProvider.StringVariables[connectionStringVariableName] = null;
          }
        }
      }

      if (originalInstance != null && !string.IsNullOrEmpty(instanceVariable))
      {
        variablesProvider.StringVariables[instanceVariable] = originalInstance;
      }

      if (originalPass != null && !string.IsNullOrEmpty(passwordVariable))
      {
        variablesProvider.StringVariables[passwordVariable] = originalPass;
      }

      if (originalServer != null && !string.IsNullOrEmpty(serverNameVariable))
      {
        variablesProvider.StringVariables[serverNameVariable] = originalServer;
      }

      if (originalUser != null && !string.IsNullOrEmpty(userNameVariable))
      {
        variablesProvider.StringVariables[userNameVariable] = originalUser;
      }
    }

    /// <summary>
    /// Captures each value only while its field is still null, so repeated saves keep the values
    /// present before the first one; a variable that didn't exist stays uncaptured and is tried
    /// again on the next save.
    /// </summary>
    private void SaveOriginalValues()
    {
      if (originalConnectionStrings == null && connectionStringVariables != null)
      {
        originalConnectionStrings = connectionStringVariables.Where(it => variablesProvider.StringVariables.Contains(it))
                                                             .ToDictionary(it => it, it => variablesProvider.StringVariables[it]);
      }

      if (originalUser == null && !string.IsNullOrEmpty(userNameVariable) && variablesProvider.StringVariables.Contains(userNameVariable))
      {
        originalUser = variablesProvider.StringVariables[userNameVariable];
      }

      if (originalPass == null && !string.IsNullOrEmpty(passwordVariable) && variablesProvider.StringVariables.Contains(passwordVariable))
      {
        originalPass = variablesProvider.StringVariables[passwordVariable];
      }

      if (originalServer == null & !string.IsNullOrEmpty(serverNameVariable) && variablesProvider.StringVariables.Contains(serverNameVariable))
      {
        originalServer = variablesProvider.StringVariables[serverNameVariable];
      }

      if (originalInstance == null && !string.IsNullOrEmpty(instanceVariable) && variablesProvider.StringVariables.Contains(instanceVariable))
      {
        originalInstance = variablesProvider.StringVariables[instanceVariable];
      }
    }

    /// <summary>
    /// Opens and closes a connection with the initial catalog blanked, so only the server and login
    /// are checked, not whether the database exists. A SqlException marks ServerName with an error
    /// and returns false; other exceptions reach the caller.
    /// </summary>
    private bool CheckAvailability(string connectionString)
    {
      if (!testConnection)
      {
        return true;
      }

      var builder = new SqlConnectionStringBuilder(connectionString)
      {
        InitialCatalog = string.Empty
      };

      try
      {
        using (var connection = new SqlConnection(builder.ConnectionString))
        {
          connection.Open();
          connection.Close();
        }

        return true;
      }
      catch (SqlException e)
      {
        ActivateError("ServerName", Resources.Resources.SqlServerNotAccessible);
        if (bootstrapperApplication != null)
        {
          // The logged copy has its password replaced by asterisks; the builder used for
          // connecting is left as is.
          var logBuilder = new SqlConnectionStringBuilder(builder.ConnectionString);
          if (!string.IsNullOrEmpty(logBuilder.Password))
          {
            logBuilder.Password = "*****";
          }

          bootstrapperApplication.Engine.Log(LogLevel.Standard, string.Format("Connection '{0}' is not available\r\n\t{1}", logBuilder.ConnectionString, e.Message));
        }

        return false;
      }
    }

    /// <summary>
    /// Merges the new servers with those already listed on the dispatcher thread: entries equal by
    /// server, instance and version collapse, the result is sorted through
    /// ExistingServer.CompareTo, and any plain strings in the list are kept after the servers. The
    /// lock keeps the WMI and UDP tasks from merging at once, and Invoke blocks the calling task
    /// until the list is replaced.
    /// </summary>
    private void OrderedInsert(IEnumerable<ExistingServer> servers)
    {
      lock (sync)
      {
        Action action = () =>
        {
          var strings = sqlServers.OfType<string>().ToList();
          var serversOnForm = new ObservableCollection<object>(servers.Union(sqlServers.OfType<ExistingServer>())
            .Distinct()
            .OrderBy(it => it));
          serversOnForm.AddRange(strings);
          SqlServers = serversOnForm;
        };
        dispatcher.Invoke(action);
      }
    }

    private readonly object sync = new object();

    /// <summary>
    /// Runs both discovery methods in parallel and waits for both before clearing the loading flag.
    /// </summary>
    private void ProbeSqlServers()
    {
      IsLoadingServers = true;
      var wmiTask = Task.Factory.StartNew(LoadSqlServersViaWmi);
      var udpTask = Task.Factory.StartNew(LoadSqlServersViaUdp);
      try
      {
        Task.WaitAll(wmiTask, udpTask);
      }
      catch (AggregateException)
      {
        // A failed discovery method leaves only the servers found by the other one.
      }

      IsLoadingServers = false;
    }

    /// <summary>
    /// A discovered server, ordered and compared by server name, then instance, then version, with
    /// culture-sensitive comparison; ToString gives the text shown in the list.
    /// </summary>
    private class ExistingServer : IComparable<ExistingServer>
    {
      public ExistingServer(string serverName, string instanceName, string version)
      {
        ServerName = serverName;
        InstanceName = instanceName;
        Version = version;
      }

      /// <summary>
      /// A null field on this side skips that step, so a null instance name compares equal to any
      /// instance and the version decides.
      /// </summary>
      public int CompareTo(ExistingServer other)
      {
        var result = 0;

        if (ServerName != null)
        {
          result = CultureInfo.CurrentCulture.CompareInfo.Compare(ServerName, other.ServerName);
          if (result != 0)
          {
            return result;
          }
        }

        if (InstanceName != null)
        {
          result = CultureInfo.CurrentCulture.CompareInfo.Compare(InstanceName, other.InstanceName);
          if (result != 0)
          {
            return result;
          }
        }

        if (Version != null)
        {
          result = CultureInfo.CurrentCulture.CompareInfo.Compare(Version, other.Version);
        }

        return result;
      }

      public override bool Equals(object obj)
      {
        var serverIp = obj as ExistingServer;
        if (serverIp == null)
        {
          return false;
        }

        // Equality means CompareTo returns zero, so it follows culture comparison rules rather
        // than ordinal equality.
        return CompareTo(obj as ExistingServer) == 0;
      }

      public override int GetHashCode()
      {
        unchecked
        {
          // Hashes the same three fields that Equals compares, so Union and Distinct can group
          // candidates before calling Equals.
          var hashCode = (ServerName != null ? ServerName.GetHashCode() : 0);
          hashCode = (hashCode * 397) ^ (InstanceName != null ? InstanceName.GetHashCode() : 0);
          hashCode = (hashCode * 397) ^ (Version != null ? Version.GetHashCode() : 0);
          return hashCode;
        }
      }

      /// <summary>
      /// Server alone when there is no instance; otherwise server\instance, with . standing in for
      /// a missing server name, e.g. (null, SQLEXPRESS) gives .\SQLEXPRESS.
      /// </summary>
      public override string ToString()
      {
        var result = ServerName;
        return string.IsNullOrEmpty(InstanceName) ? result : (result ?? ".") + "\\" + InstanceName;
      }

      public string InstanceName { get; private set; }

      public string ServerName { get; private set; }

      public string Version { get; private set; }
    }
  }
}
