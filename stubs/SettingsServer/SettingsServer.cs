/*
 * Stand-in for the GARVEREN settings server, which is not in the repository: a WCF service that
 * implements 005's ISettingService over basicHttpBinding on this machine (localhost) and keeps the
 * settings it is sent in memory, keyed by application, user and setting id.
 * Run it as a program (address as the first argument; the default is the SettingService endpoint of
 * Powertools' App.config) or host it in-process with SettingsHost, as the tests do.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Settings;

namespace SettingsServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SettingService : ISettingService
    {
        private readonly ConcurrentDictionary<string, SettingInfo> settings = new ConcurrentDictionary<string, SettingInfo>();

        public int Count
        {
            get { return this.settings.Count; }
        }

        public DataResponse Save(SettingInfo settingInfo)
        {
            this.settings[Key(settingInfo)] = settingInfo;
            return new DataResponse();
        }

        public DataResponse<SettingInfo> Read(SettingInfo settingInfo)
        {
            SettingInfo stored;
            this.settings.TryGetValue(Key(settingInfo), out stored);
            return new DataResponse<SettingInfo> { Data = stored };
        }

        public DataResponse Delete(SettingInfo settingInfo)
        {
            SettingInfo removed;
            this.settings.TryRemove(Key(settingInfo), out removed);
            return new DataResponse();
        }

        private static string Key(SettingInfo settingInfo)
        {
            if (settingInfo == null || string.IsNullOrEmpty(settingInfo.SettingID))
            {
                throw new FaultException("A setting needs an id.");
            }

            return settingInfo.Application + "\n" + settingInfo.User + "\n" + settingInfo.SettingID;
        }
    }

    /// <summary>
    /// Hosts one SettingService at the given address until disposed.
    /// </summary>
    public sealed class SettingsHost : IDisposable
    {
        public const string DefaultAddress = "http://localhost:8732/Ixtera.GARVEREN/SettingService";

        private readonly ServiceHost host;

        public SettingsHost(string address)
        {
            Service = new SettingService();
            this.host = new ServiceHost(Service, new Uri(address));
            this.host.AddServiceEndpoint(typeof(ISettingService), new BasicHttpBinding(), string.Empty);
            this.host.Open();
        }

        public SettingService Service { get; }

        public void Dispose()
        {
            this.host.Close();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : SettingsHost.DefaultAddress;
            using (new SettingsHost(address))
            {
                Console.WriteLine("Settings server listening on " + address + "; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
