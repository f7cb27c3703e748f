/*
 * Backs the settings page where the user either has a new local SQL Server Express instance
 * installed or picks an existing SQL Server, and writes that choice into WiX bootstrapper
 * variables. The constructor reads the default connection string, instance name and Express flag
 * from those variables. Each activation probes for servers in the background, through WMI on this
 * machine and through the network data source enumerator, and merges each result into one sorted
 * list. Validation checks either the instance name or the chosen server and its credentials. A
 * failed connection test in Save marks the server unreachable until the selection, the
 * authentication type or the credentials change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.SAINT.Notification;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
    internal class DatabaseSelectViewModel : DataErrorPageViewModel, ISaintSettingComponent
    {
        /// <summary>
        /// Built lazily by AuthenticationTypes and then reused, so the resource lookups run only
        /// once.
        /// </summary>
        private Dictionary<SqlServerAuthenticationType, string> authenticationTypes;
        private bool isLoadingServers;
        private object selectedDataBaseInstallationType;
        private SqlServerAuthenticationType selectedAuthenticationType;
        private ObservableCollection<object> sqlServers;
        /// <summary>
        /// Accepts 1 to 16 letters, digits, underscores, '#' or '$'; the first character may not be
        /// a digit or underscore and the last may not be an underscore. For example, "SAINT01" and
        /// "A" match, while "1SAINT", "_A" and "SAINT_" do not.
        /// </summary>
        private static readonly Regex sqlInstanceRegex = new Regex(@"^(?![\d_])[\w#\$]{0,15}(?!_)[\w#\$]$");
        private readonly string wixConnectionStringVariableName;
        private readonly string wixInstallSqlExpressVariableName;
        private readonly string wixSqlInstanceVariableName;
        /// <summary>
        /// Set only by a failed connection test in Save. It blocks validation and shows the "not
        /// accessible" error until UpdateIsReachable or the SelectedSqlServer setter clears it.
        /// </summary>
        private bool isServerUnreachable;
        /// <summary>
        /// Captured once in the constructor. RestoreDefaults reads credentials and server from it,
        /// and BuildSqlConnectionString uses it as the base, so keywords the page does not edit are
        /// kept.
        /// </summary>
        private readonly string originalConnectionString;
        /// <summary>
        /// ExistingServer treats this instance name the same as an empty one, so "HOST\MSSQLSERVER"
        /// and "HOST" are one server.
        /// </summary>
        private const string DefaultInstanceName = "MSSQLSERVER";
        private bool showAuthenticationSelection = true;

        public DatabaseSelectViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string wixConnectionStringVariableName, string wixInstallSqlExpressVariableName, string wixSqlInstanceVariableName) :
            base(wizard, bootstrapper)
        {
            this.wixConnectionStringVariableName = wixConnectionStringVariableName;
            this.wixInstallSqlExpressVariableName = wixInstallSqlExpressVariableName;
            this.wixSqlInstanceVariableName = wixSqlInstanceVariableName;

            sqlServers = new ObservableCollection<object>();
            // Must run before RestoreDefaults, which picks items 0 and 1 of DatabaseSelection.
            SetDatabaseSelection();

            // Must be set before RestoreDefaults, which parses it.
            originalConnectionString = GetWixVariableDefaultValue(wixConnectionStringVariableName);

            RestoreDefaults();
        }

        protected override void OnActivate()
        {
            // Every activation starts a new probe. Results are merged by union with what is
            // already listed, so a repeated probe does not duplicate entries.
            BeginSqlServerProbe();

            base.OnActivate();
        }

        private void BeginSqlServerProbe()
        {
            IsLoadingServers = true;
            // The probe runs on a long-running task. The continuation has no options, so it clears
            // the loading flag whether the probe finished or threw.
            Task.Factory.StartNew(ProbeSqlServer, TaskCreationOptions.LongRunning).ContinueWith(x => { IsLoadingServers = false; });
        }

        public bool AreUserCredentialsNeeded
        {
            // Credentials are needed only when the authentication choice is shown (not Express)
            // and SQL Server authentication is selected.
            get { return ShowAuthenticationSelection && SelectedAuthenticationType == SqlServerAuthenticationType.SqlServerAuthentication; }
        }

        public Dictionary<SqlServerAuthenticationType, string> AuthenticationTypes
        {
            get
            {
                // Maps each enum value to the resource named "SqlServer_" plus its name, e.g.
                // "SqlServer_WindowsAuthentication".
                return authenticationTypes ??
                       (authenticationTypes = Enum.GetValues(typeof (SqlServerAuthenticationType))
                                                  .Cast<SqlServerAuthenticationType>()
                                                  .ToDictionary(it => it, it => Resources.Resources.ResourceManager.GetString($"SqlServer_{it}")));
            }
        }

        public IEnumerable<object> DatabaseSelection
        {
            get { return GetValue<IEnumerable<object>>(); }
            private set
            {
                // Any other sequence is copied into a new ObservableCollection, so the bound view
                // always gets a change-notifying collection.
                var newValue = value as ObservableCollection<object> ?? new ObservableCollection<object>(value);
                SetValue(newValue);
            }
        }

        public bool IsLoadingServers
        {
            get { return isLoadingServers; }
            private set
            {
                isLoadingServers = value;
                RaisePropertyChanged(nameof(IsLoadingServers));
            }
        }

        public bool IsNotSqlExpress
        {
            get { return !IsSqlExpress; }
        }

        public bool IsSqlExpress { get; set; }

        /// <summary>
        /// The Express path checks only the instance name. The existing-server path checks the
        /// selection and, when required, both credentials. In both paths a server flagged
        /// unreachable by Save fails validation, and Error is cleared only when every check passes.
        /// </summary>
        protected override bool OnValidate()
        {
            if (IsSqlExpress)
            {
                if (!IsSqlInstanceValid) return false;
            }
            else
            {
                if (!IsSelectSqlServerValid) return false;
                if (AreUserCredentialsNeeded)
                {
                    if (!IsUserNameValid || !IsUserPasswordValid) return false;
                }
            }
            if (isServerUnreachable) return false;
            Error = null;
            return true;
        }

        /// <summary>
        /// Forwards the interface member to the inherited IsVisible.
        /// </summary>
        bool ISaintSettingComponent.IsVisible
        {
            get { return IsVisible; }
        }

        public string NewSqlServer
        {
            // Shows the selection through ExistingServer.ToString, e.g. "HOST\SQL01", or only
            // "HOST" for the default instance.
            get { return SelectedSqlServer?.ToString(); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SelectedSqlServer = null;
                    return;
                }
                // Splits at the first backslash only: "HOST\SQL01" gives server "HOST" and
                // instance "SQL01"; "HOST" gives an empty instance.
                var tempString = value.Split(new[] {'\\'}, 2);
                var tempSqlServer = new ExistingServer(tempString[0], tempString.Length > 1 ? tempString[1] : string.Empty, string.Empty);
                // ExistingServer equality ignores case and maps MSSQLSERVER to empty. Retyping the
                // same server skips the setter, so the unreachable flag it would reset stays set.
                if (!tempSqlServer.Equals(SelectedSqlServer))
                {
                    SelectedSqlServer = tempSqlServer;
                }
            }
        }

        public object SelectedDataBaseInstallationType
        {
            get { return selectedDataBaseInstallationType; }
            set
            {
                selectedDataBaseInstallationType = value;
                // The item's type alone decides Express mode. Any item other than SqlExpress,
                // including ExistingSqlServer, means an existing server.
                IsSqlExpress = selectedDataBaseInstallationType is SqlExpress;
                if (IsSqlExpress)
                {
                    // Hiding the authentication choice also makes AreUserCredentialsNeeded false,
                    // so Express never asks for credentials.
                    ShowAuthenticationSelection = false;
                }
                else
                {
                    ShowAuthenticationSelection = true;
                }

                RaisePropertyChanged(nameof(IsSqlExpress));
                RaisePropertyChanged(nameof(IsNotSqlExpress));
                RaisePropertyChanged(nameof(SelectedDataBaseInstallationType));
                RaisePropertyChanged(nameof(SelectedAuthenticationType));
                RaisePropertyChanged(nameof(AreUserCredentialsNeeded));
                // Clears the unreachable flag and re-raises SelectedSqlServer so its error text is
                // re-evaluated for the new mode.
                UpdateIsReachable();
                RaisePropertyChanged(nameof(NewSqlServer));
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public SqlServerAuthenticationType SelectedAuthenticationType
        {
            get { return selectedAuthenticationType; }
            set
            {
                selectedAuthenticationType = value;
                RaisePropertyChanged(nameof(SelectedAuthenticationType));
                RaisePropertyChanged(nameof(AreUserCredentialsNeeded));
                // A different authentication type may connect where the last one failed, so the
                // unreachable flag is reset.
                UpdateIsReachable();
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public object SelectedSqlServer
        {
            get { return GetValue<object>(); }
            set
            {
                // Every new selection clears the unreachable flag before the value is stored.
                isServerUnreachable = false;
                SetValue(value);
            }
        }

        public bool ShowAuthenticationSelection
        {
            get { return showAuthenticationSelection; }
            set
            {
                showAuthenticationSelection = value;
                RaisePropertyChanged(nameof(ShowAuthenticationSelection));
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public string SqlInstance
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public IEnumerable<object> SqlServers
        {
            get { return sqlServers; }
            private set
            {
                // Same wrapping as DatabaseSelection. The collection is replaced, not modified in
                // place, and IsValid is re-raised.
                var newValue = value as ObservableCollection<object> ?? new ObservableCollection<object>(value);
                sqlServers = newValue;
                RaisePropertyChanged(nameof(SqlServers));
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public string UserName
        {
            get { return GetValue<string>(); }
            set
            {
                // Clears the unreachable flag before storing, because new credentials call for a
                // new connection test.
                UpdateIsReachable();
                SetValue(value);
            }
        }

        public string UserPassword
        {
            get { return GetValue<string>(); }
            set
            {
                UpdateIsReachable();
                SetValue(value);
            }
        }

        /// <summary>
        /// Returns false only when the existing-server connection test fails. The Express path
        /// writes its variables without any test.
        /// </summary>
        public bool Save()
        {
            var builder = BuildSqlConnectionString();
            Dirty(nameof(SelectedSqlServer));

            if (IsSqlExpress)
            {
                SetWixVariableValue(wixInstallSqlExpressVariableName, "yes");
                SetWixVariableValue(wixSqlInstanceVariableName, SqlInstance);

                // Starts from the WiX default connection string when one exists, keeping its other
                // keywords, then overrides the server and security. For example, SqlInstance
                // "SAINT" gives Data Source ".\SAINT" with integrated security.
                var tempBuilder = string.IsNullOrEmpty(GetWixVariableDefaultValue(wixConnectionStringVariableName))
                    ? new SqlConnectionStringBuilder()
                    : new SqlConnectionStringBuilder(GetWixVariableDefaultValue(wixConnectionStringVariableName));

                tempBuilder.DataSource = @".\" + SqlInstance;
                tempBuilder.IntegratedSecurity = true;

                SetWixVariableValue(wixConnectionStringVariableName, tempBuilder.ConnectionString, true);
            }
            else
            {
                // On failure the install-Express variable is not written. The raised notifications
                // make the SelectedSqlServer error show the "not accessible" message. On success,
                // CheckSqlConnectionImplementation has already stored the connection string.
                if (!CheckSqlConnection(builder))
                {
                    isServerUnreachable = true;
                    RaisePropertyChanged(nameof(IsValid));
                    RaisePropertyChanged(nameof(SelectedSqlServer));
                    return false;
                }
                SetWixVariableValue(wixInstallSqlExpressVariableName, "no");
            }
            return true;
        }

        public void RestoreDefaults()
        {
            using (BeginInitialize())
            {
                // Only a case-insensitive "yes" selects Express; any other value, or none, means
                // an existing server.
                IsSqlExpress = "yes".Equals(GetWixVariableDefaultValue(wixInstallSqlExpressVariableName), StringComparison.OrdinalIgnoreCase);
                SqlInstance = GetWixVariableDefaultValue(wixSqlInstanceVariableName);

                // Server and credentials are restored only from a non-empty default connection
                // string; otherwise the current values stay.
                if (!string.IsNullOrEmpty(originalConnectionString))
                {
                    var builder = new SqlConnectionStringBuilder(originalConnectionString);

                    UserName = builder.UserID;
                    UserPassword = builder.Password;
                    // Parsed by the NewSqlServer setter, so "HOST\INST" becomes server "HOST" and
                    // instance "INST".
                    NewSqlServer = builder.DataSource;

                    SelectedAuthenticationType = builder.IntegratedSecurity ? SqlServerAuthenticationType.WindowsAuthentication : SqlServerAuthenticationType.SqlServerAuthentication;
                }

                // Index 0 is the SqlExpress item and index 1 the ExistingSqlServer item, as built
                // by SetDatabaseSelection. Assigning the item recomputes IsSqlExpress and shows or
                // hides the authentication choice.
                SelectedDataBaseInstallationType = IsSqlExpress ? DatabaseSelection.ElementAt(0) : DatabaseSelection.ElementAt(1);
            }
        }
        
        /// <summary>
        /// Marker item for the Express choice; ToString supplies the caption the list displays.
        /// </summary>
        private class SqlExpress
        {
            public string Caption
            {
                get { return Resources.Resources.SqlServerUseExpress; }
            }

            public override string ToString()
            {
                return Caption;
            }
        }

        /// <summary>
        /// Marker item for the existing-server choice. Being anything other than SqlExpress is what
        /// selects the existing-server mode.
        /// </summary>
        private class ExistingSqlServer
        {
            public string Caption
            {
                get { return Resources.Resources.SqlServerUseExisting; }
            }

            public override string ToString()
            {
                return Caption;
            }
        }

        /// <summary>
        /// A discovered or typed server. Identity is the server name plus the instance name,
        /// ignoring case; Version plays no part in equality or ordering.
        /// </summary>
        private class ExistingServer : IComparable<ExistingServer>
        {
            public ExistingServer(string serverName, string instanceName, string version)
            {
                ServerName = serverName;
                InstanceName = instanceName;
                Version = version;
            }

            public string InstanceName { get; }

            public string ServerName { get; }
            public string Version { get; }

            /// <summary>
            /// Orders by server name, then by instance, with null and MSSQLSERVER both compared as
            /// empty. So "HOST\MSSQLSERVER" equals "HOST" and sorts before "HOST\A".
            /// </summary>
            public int CompareTo(ExistingServer other)
            {
                var serverCompare = string.Compare(ServerName, other.ServerName, StringComparison.OrdinalIgnoreCase);
                if (serverCompare != 0) return serverCompare;
                var thisInstance = DefaultInstanceName.Equals(InstanceName, StringComparison.OrdinalIgnoreCase) ? string.Empty : (InstanceName ?? string.Empty);
                var otherInstance = DefaultInstanceName.Equals(other.InstanceName, StringComparison.OrdinalIgnoreCase) ? string.Empty : (other.InstanceName ?? string.Empty);
                serverCompare = string.Compare(thisInstance, otherInstance, StringComparison.OrdinalIgnoreCase);
                return serverCompare;
            }

            public override bool Equals(object obj)
            {
                if (!(obj is ExistingServer)) return false;
                return CompareTo(obj as ExistingServer) == 0;
            }

            public override int GetHashCode()
            {
                var instance = DefaultInstanceName.Equals(InstanceName, StringComparison.OrdinalIgnoreCase) ? string.Empty : (InstanceName ?? string.Empty);
                // Applies the same normalisation as CompareTo (upper-cased names, MSSQLSERVER
                // mapped to empty), so servers that compare equal get equal hashes for Union and
                // Distinct.
                return ((ServerName?.ToUpperInvariant().GetHashCode() ?? 0)*397) ^ instance.ToUpperInvariant().GetHashCode();
            }

            public override string ToString()
            {
                // The default instance shows as the host name alone. A named instance shows as
                // "HOST\INST", or ".\INST" when the server name is null.
                if (string.IsNullOrEmpty(InstanceName) || DefaultInstanceName.Equals(InstanceName, StringComparison.OrdinalIgnoreCase)) return ServerName;
                return ((ServerName ?? ".") + "\\" + InstanceName);
            }
        }

        /// <summary>
        /// Runs the test on a worker task. On a thread with a dispatcher, a nested dispatcher frame
        /// keeps messages flowing, so the busy indicator stays responsive, until the task finishes.
        /// Without a dispatcher, task.Result simply blocks.
        /// </summary>
        private bool CheckSqlConnection(SqlConnectionStringBuilder sqlServer)
        {
            using (new BusyIndicator(Bootstrapper.MainWindow))
            {
                var task = Task<bool>.Factory.StartNew(() => CheckSqlConnectionImplementation(sqlServer));
                if (Dispatcher.FromThread(Thread.CurrentThread) != null)
                {
                    var frame = new DispatcherFrame { Continue = true };
                    // Ending the frame makes PushFrame return, after which Result is already
                    // available.
                    task.ContinueWith(t => frame.Continue = false);
                    Dispatcher.PushFrame(frame);
                }
                return task.Result;
            }
        }

        /// <summary>
        /// Any exception while opening counts as unreachable and is logged. The connection string
        /// variable is written only after a connection has actually opened.
        /// </summary>
        private bool CheckSqlConnectionImplementation(DbConnectionStringBuilder sqlServer)
        {
            try
            {
                using (var sqlConnection = new SqlConnection(sqlServer.ConnectionString))
                {
                    sqlConnection.Open();
                    sqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // The connection string is masked before logging, since it may contain the
                // password.
                var maskedConnectionString = ConnectionStringLoggingHelper.GetMaskedSqlServerConnectionString(sqlServer.ConnectionString);
                Bootstrapper.Engine.Log(LogLevel.Error, $"SQL Server '{maskedConnectionString}' cannot be reached\r\n{ex}");
                return false;
            }
            SetWixVariableValue(wixConnectionStringVariableName, sqlServer.ConnectionString, true);
            return true;
        }

        private void UpdateIsReachable()
        {
            isServerUnreachable = false;
            RaisePropertyChanged(nameof(SelectedSqlServer));
        }

        private bool IsSelectSqlServerValid
        {
            get { return SelectedSqlServer != null; }
        }

        private bool IsSqlInstanceValid
        {
            get
            {
                if (string.IsNullOrEmpty(SqlInstance)) return false;
                // Checked before the pattern match; with the regex this limits names to 16
                // characters.
                if (SqlInstance.Length > 16) return false;
                if (!sqlInstanceRegex.IsMatch(SqlInstance)) return false;
                // These words are rejected even though they match the pattern, ignoring case.
                if (SqlInstance.Equals("DATABASE", StringComparison.CurrentCultureIgnoreCase) ||
                    SqlInstance.Equals("ALTER", StringComparison.CurrentCultureIgnoreCase) ||
                    SqlInstance.Equals("CREATE", StringComparison.CurrentCultureIgnoreCase) ||
                    SqlInstance.Equals("DEFAULT", StringComparison.CurrentCultureIgnoreCase) ||
                    SqlInstance.Equals("SCHEMA", StringComparison.CurrentCultureIgnoreCase))
                    return false;
                return true;
            }
        }

        private bool IsUserNameValid
        {
            get { return !string.IsNullOrEmpty(UserName); }
        }

        private bool IsUserPasswordValid
        {
            get { return !string.IsNullOrEmpty(UserPassword); }
        }

        /// <summary>
        /// Lists the namespaces under root\Microsoft\sqlserver and picks the ComputerManagement one
        /// with the highest numeric suffix. For example, ComputerManagement10 and
        /// ComputerManagement14 give "root\Microsoft\sqlserver\ComputerManagement14". A name
        /// without a number parses as 0. The result is empty when none exist or WMI throws a
        /// ManagementException.
        /// </summary>
        private static string GetCorrectWmiNameSpace()
        {
            var listOfNameSpaces = new List<string>();
            try
            {
                var managementScope = new ManagementScope(@"root\Microsoft\sqlserver");
                var managementClass = new ManagementClass(managementScope, new ManagementPath("__namespace"), null);
                listOfNameSpaces.AddRange(from ManagementObject ns in managementClass.GetInstances() select ns["Name"].ToString());
            }
            catch (ManagementException)
            {
            }
            var nameSpace = string.Empty;
            if (listOfNameSpaces.Count > 0)
            {
                var max = -1;
                foreach (var tempNameSpace in listOfNameSpaces.Where(it => it.StartsWith("ComputerManagement")))
                {
                    var num = 0;
                    int.TryParse(tempNameSpace.Replace("ComputerManagement", string.Empty), out num);
                    if (num > max)
                    {
                        max = num;
                        nameSpace = @"root\Microsoft\sqlserver" + @"\" + tempNameSpace;
                    }
                }
            }
            return nameSpace;
        }

        private static string GetInstanceNameFromServiceName(string serviceName)
        {
            if (!string.IsNullOrEmpty(serviceName))
            {
                if (string.Equals(serviceName, DefaultInstanceName, StringComparison.OrdinalIgnoreCase)) return serviceName;
                // Returns the text after the first '$', e.g. "MSSQL$SAINT" gives "SAINT". With no
                // '$', IndexOf returns -1 and the whole name comes back.
                return serviceName.Substring(serviceName.IndexOf('$') + 1, serviceName.Length - serviceName.IndexOf('$') - 1);
            }
            return string.Empty;
        }

        private static string EscapeWqlString(string value)
        {
            // Doubles backslashes and escapes single quotes so the value stays inside the quoted
            // WQL literal; null becomes empty.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Reads a single advanced property of the named engine service. If several rows match, the
        /// last one wins; with none, the result is empty.
        /// </summary>
        private static string GetWmiPropertyValueForEngineService(string serviceName, string wmiNamespace, string propertyName)
        {
            var propertyValue = string.Empty;
            var query = $"select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = '{EscapeWqlString(propertyName)}' and ServiceName = '{EscapeWqlString(serviceName)}'";
            var searcher = new ManagementObjectSearcher(wmiNamespace, query);
            foreach (var service in searcher.Get())
            {
                propertyValue = service["PropertyStrValue"].ToString();
            }
            return propertyValue;
        }

        /// <summary>
        /// With no selection, the original connection string is returned unchanged. Otherwise only
        /// the data source, the security mode and, for SQL authentication, the credentials are
        /// replaced on top of it.
        /// </summary>
        private SqlConnectionStringBuilder BuildSqlConnectionString()
        {
            if (SelectedSqlServer == null)
            {
                return new SqlConnectionStringBuilder(originalConnectionString);
            }
            var builder = new SqlConnectionStringBuilder(originalConnectionString) { DataSource = $"{(ExistingServer) SelectedSqlServer}"};
            builder.IntegratedSecurity = SelectedAuthenticationType == SqlServerAuthenticationType.WindowsAuthentication;

            // User name and password are copied only for SQL Server authentication.
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = UserName;
                builder.Password = UserPassword;
            }
            return builder;
        }
        
        private IEnumerable<ExistingServer> LoadSqlServersViaUdp()
        {
            // Rows without a server name are dropped, and ToList builds the list inside the
            // background task.
            return SqlDataSourceEnumerator.Instance.GetDataSources().Rows.Cast<DataRow>().Select(it => new ExistingServer(it["ServerName"] as string, it["InstanceName"] as string, it["Version"] as string))
                .Where(it => !string.IsNullOrEmpty(it.ServerName)).ToList();
        }

        /// <summary>
        /// Each engine service that reports an instanceID becomes one entry on this machine's DNS
        /// host name, with its version read by a second query. Without a usable namespace the list
        /// is empty.
        /// </summary>
        private IEnumerable<ExistingServer> LoadSqlServersViaWmi()
        {
            const string queryString = "select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = 'instanceID'";
            var nameSpace = GetCorrectWmiNameSpace();
            if (string.IsNullOrEmpty(nameSpace)) return new List<ExistingServer>();
            var managementScope = new ManagementScope(nameSpace);
            var query = new WqlObjectQuery(queryString);
            var searcher = new ManagementObjectSearcher(managementScope, query);
            var result = new List<ExistingServer>();
            foreach (var service in searcher.Get())
            {
                var serviceName = service["ServiceName"].ToString();
                var instanceName = GetInstanceNameFromServiceName(serviceName);
                var version = GetWmiPropertyValueForEngineService(serviceName, nameSpace, "Version");
                result.Add(new ExistingServer(Dns.GetHostName(), instanceName, version));
            }

            return result;
        }

        /// <summary>
        /// Merges new servers with the ExistingServer entries already listed, drops duplicates by
        /// Equals and GetHashCode, sorts by CompareTo, and appends any string entries after them.
        /// </summary>
        private void OrderedInsert(IEnumerable<ExistingServer> servers)
        {
            var currentServers = sqlServers;
            var expressServers = currentServers.OfType<string>().ToList();
            var existingServers = new ObservableCollection<object>(servers.Union(currentServers.OfType<ExistingServer>()).Distinct().OrderBy(it => it));
            SqlServers = existingServers.Concat(expressServers);
        }

        private void ProbeSqlServer()
        {
            //  Ordering of async calls to ensure WMI results are shown before UDP
            var wmiResultTask = Task.Factory.StartNew(LoadSqlServersViaWmi);
            var udpResultTask = Task.Factory.StartNew(LoadSqlServersViaUdp);
            // Blocking on the WMI task first puts its entries into the list before any network
            // result is merged.
            InsertProbeResult(wmiResultTask, "WMI");
            InsertProbeResult(udpResultTask, "network");
        }

        /// <summary>
        /// A failing probe surfaces from Result as an AggregateException. It is logged with its
        /// source name, and the list is left as it was.
        /// </summary>
        private void InsertProbeResult(Task<IEnumerable<ExistingServer>> task, string source)
        {
            try
            {
                OrderedInsert(task.Result);
            }
            catch (AggregateException ex)
            {
                Bootstrapper.Engine.Log(LogLevel.Error, $"SQL Server search via {source} failed\r\n{ex}");
            }
        }

        /// <summary>
        /// The order of these two items is what RestoreDefaults relies on when it picks by index.
        /// </summary>
        private void SetDatabaseSelection()
        {
            var availableDatabases = new ObservableCollection<object>
            {
                new SqlExpress(),
                new ExistingSqlServer()
            };

            DatabaseSelection = availableDatabases;
        }

        /// <summary>
        /// Gives per-property messages. Credential errors apply only when credentials are needed.
        /// For SqlInstance, empty gives the "missing" message and any other failure the "not valid"
        /// message.
        /// </summary>
        protected override string OnValidate(string propertyName)
        {
            switch (propertyName)
            {
                case "UserName":
                    if (!IsUserNameValid && AreUserCredentialsNeeded) return Error = Resources.Resources.SqlUserNameMissing;
                    break;
                case "UserPassword":
                    if (!IsUserPasswordValid && AreUserCredentialsNeeded) return Error = Resources.Resources.SqlPasswordMissing;
                    break;
                case "SelectedSqlServer":
                    if (!IsSelectSqlServerValid) return Error = Resources.Resources.SqlServerMissing;
                    if (isServerUnreachable) return Error = Resources.Resources.SqlServerNotAccessible;
                    break;
                case "SqlInstance":
                    if (!IsSqlInstanceValid) return string.IsNullOrEmpty(SqlInstance) ? Resources.Resources.SqlInstanceMissing : Resources.Resources.SqlInstanceNotValid;
                    break;
            }
            return string.Empty;
        }
    }
}
