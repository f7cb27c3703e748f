using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ServiceModel;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Logging;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using SettingsServer;
using Xunit;

namespace Ixtera.Tests.Core
{
    [Collection("SettingsServer")]
    public class ServiceFactoryTests
    {
        [Fact]
        public void CallReachesTheConfiguredServiceAndClosesTheProxy()
        {
            using (var server = new SettingsHost(SettingsHost.DefaultAddress))
            {
                var factory = new ServiceFactory(new CompositionContainer(), AppConfigReader.GetDefaultContracts());
                var setting = new SettingInfo(SettingScope.Application) { SettingID = "Theme" };
                setting.SetContent("dark");
                ISettingService proxy = null;

                factory.Call<ISettingService>(service => { proxy = service; service.Save(setting); });
                var read = factory.Call<ISettingService, DataResponse<SettingInfo>>(service => service.Read(setting));

                Assert.Equal("dark", read.Data.GetContent<string>());
                Assert.Equal(1, server.Service.Count);
                Assert.Equal(CommunicationState.Closed, ((ICommunicationObject)proxy).State);
            }
        }

        [Fact]
        public void TypesWithoutEndpointComeFromTheContainer()
        {
            var container = new CompositionContainer();
            var logger = new LoggerFacade();
            container.ComposeExportedValue<ILoggerFacade>(logger);
            var factory = new ServiceFactory(container, AppConfigReader.GetDefaultContracts());

            Assert.Same(logger, factory.GetInstance<ILoggerFacade>());
            Assert.Same(container, ServiceFactory.Container);
            Assert.True(factory.DoesServiceEndpointExist<ISettingService>("SettingService"));
            Assert.False(factory.DoesServiceEndpointExist<ISettingService>("Other"));
            Assert.Throws<InvalidOperationException>(() => factory.GetInstance<ISettingService>("Other"));
        }
    }
}
