/*
 * Host of the sign-in stand-in (stands in for the GARVEREN security server): serves SecurityService over
 * basicHttpBinding on this machine until Enter is pressed.
 */
using System;
using System.IO;
using System.ServiceModel;
using Ixtera.GARVEREN.Security;

namespace Ixtera.SecurityService.StandIn
{
    public static class Program
    {
        public const string DefaultAddress = "http://localhost:18732/GARVEREN/SecurityService";

        public static void Main(string[] args)
        {
            var usersFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml");
            var address = args.Length > 1 ? args[1] : DefaultAddress;

            using (var host = new ServiceHost(new SecurityService(usersFile), new Uri(address)))
            {
                host.AddServiceEndpoint(typeof(ISecurityService), new BasicHttpBinding(), string.Empty);
                host.Open();
                Console.WriteLine("Sign-in stand-in: serving {0} at {1}; Enter stops it.", usersFile, address);
                Console.ReadLine();
            }
        }
    }
}
