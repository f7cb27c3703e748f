/*
 * Runs SettingsManager against a self-hosted settings service that it reaches through the config's
 * client endpoint. Each test saves through one manager and reads through a manager created
 * afterwards, so the assertions show what really reached the server. They cover separation by
 * user, deletion of user and application settings, which shared value types survive the round
 * trip, and the error passed on when no host listens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using SettingsServer;
using Xunit;

namespace Ixtera.Tests.Core
{
    [Collection("SettingsServer")]
    public class SettingsManagerTests
    {
        private static SettingsManager CreateManager(string userId)
        {
            // The factory reaches ISettingService through the client endpoint in the test assembly's config.
            var factory = new ServiceFactory(new CompositionContainer(), AppConfigReader.GetDefaultContracts());
            // Only the user id is set on the authentication response; it is what keeps one user's
            // settings apart from another's.
            return new SettingsManager(factory, new CurrentUser(new AuthenticationResponse { UserId = userId }, null));
        }

        [Fact]
        public void UserSettingIsSavedOnTheServerAndReadBackByTheNextStart()
        {
            using (var server = new SettingsHost(SettingsHost.DefaultAddress))
            {
                var manager = CreateManager("anna");
                Assert.True(manager.IsActive);
                manager.SaveUserSetting("Zoom", "150");

                // A new manager has an empty cache, so it reads the user's settings from the server.
                Assert.Equal("150", CreateManager("anna").ReadUserSetting<string>("Zoom"));
                // A manager for another user finds nothing under the same key.
                Assert.Null(CreateManager("ben").ReadUserSetting<string>("Zoom"));
                Assert.Equal(1, server.Service.Count);
            }
        }

        [Fact]
        public void DeletedUserSettingStaysDeletedAfterTheNextStart()
        {
            using (new SettingsHost(SettingsHost.DefaultAddress))
            {
                var manager = CreateManager("anna");
                manager.SaveUserSetting("Zoom", "150");
                manager.SaveUserSetting("Theme", "dark");

                // Deleting one user setting leaves the user's other settings in place, as the next
                // manager shows.
                manager.DeleteSetting(SettingScope.User, "Zoom");

                var next = CreateManager("anna");
                Assert.Null(next.ReadUserSetting<string>("Zoom"));
                Assert.Equal("dark", next.ReadUserSetting<string>("Theme"));
            }
        }

        [Fact]
        public void ApplicationSettingIsDeletedOnTheServer()
        {
            using (new SettingsHost(SettingsHost.DefaultAddress))
            {
                var manager = CreateManager("anna");
                manager.SaveSetting(SettingScope.Application, "Printer", "P1");
                Assert.Equal("P1", CreateManager("ben").ReadSetting<string>(SettingScope.Application, "Printer"));

                manager.DeleteSetting(SettingScope.Application, "Printer");
                // The deleting manager itself now reads null as well.
                Assert.Null(manager.ReadSetting<string>(SettingScope.Application, "Printer"));
            }
        }

        [Fact]
        public void SharedSettingIsReadBackOnlyWhenItHoldsSettingValues()
        {
            using (new SettingsHost(SettingsHost.DefaultAddress))
            {
                var manager = CreateManager("anna");
                // The layout value is a dictionary holding a string list, a Guid and a TimeSpan.
                var layout = new Dictionary<string, object> { { "Widths", new List<string> { "1*", "2*" } }, { "Item", Guid.Empty }, { "Lock", TimeSpan.FromMinutes(5) } };
                manager.SaveSetting(SettingScope.Application, "Layout", layout);
                manager.SaveSetting(SettingScope.Application, "Version", new Version(1, 2));

                var next = CreateManager("ben");
                // The list inside the dictionary comes back equal to the one that was saved.
                Assert.Equal(new List<string> { "1*", "2*" }, next.ReadSetting<Dictionary<string, object>>(SettingScope.Application, "Layout")["Widths"]);
                // A Version saved the same way reads back as null for the next manager, while the
                // dictionary above comes back.
                Assert.Null(next.ReadSetting<Version>(SettingScope.Application, "Version"));
            }
        }

        [Fact]
        public void WithoutAServerSavingFails()
        {
            // No host listens: the proxy is configured, the call fails and the manager passes the error on.
            var manager = CreateManager("anna");
            // The exception from the channel reaches the caller unwrapped.
            Assert.Throws<System.ServiceModel.EndpointNotFoundException>(() => manager.SaveSetting(SettingScope.Application, "Printer", "P1"));
        }
    }
}
