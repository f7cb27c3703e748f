/*
 * Tests ServiceFactory against a self-hosted settings service and a MEF container. Call creates a
 * proxy for the configured endpoint, runs the given action or function and then closes the proxy.
 * Types with no endpoint come from the container. ComposedInstanceProvider hands out the
 * container's shared export and does not dispose it on release. Tests in the SettingsServer
 * collection run one after another, since each host listens on the same default address.
 */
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
using Ixtera.GARVEREN.Wcf;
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
                // The contracts come from the application config, which names the client
                // endpoints.
                var factory = new ServiceFactory(new CompositionContainer(), AppConfigReader.GetDefaultContracts());
                var setting = new SettingInfo(SettingScope.Application) { SettingID = "Theme" };
                setting.SetContent("dark");
                ISettingService proxy = null;

                // The proxy is kept so that its state can be checked after Call returns.
                factory.Call<ISettingService>(service => { proxy = service; service.Save(setting); });
                var read = factory.Call<ISettingService, DataResponse<SettingInfo>>(service => service.Read(setting));

                Assert.Equal("dark", read.Data.GetContent<string>());
                Assert.Equal(1, server.Service.Count);
                // Call has closed the proxy once the action ran.
                Assert.Equal(CommunicationState.Closed, ((ICommunicationObject)proxy).State);
            }
        }

        public interface IGreeter
        {
        }

        [Export(typeof(IGreeter))]
        public sealed class Greeter : IGreeter, IDisposable
        {
            public bool Disposed;

            public void Dispose()
            {
                Disposed = true;
            }
        }

        [Fact]
        public void ReleasedSharedServiceObjectStaysUsable()
        {
            var provider = new ComposedInstanceProvider<IGreeter>(new CompositionContainer(new TypeCatalog(typeof(Greeter))));
            var first = (Greeter)provider.GetInstance(null);
            // Releasing the instance neither disposes it nor drops it: the next GetInstance
            // returns the same shared object.
            provider.ReleaseInstance(null, first);

            Assert.False(first.Disposed);
            Assert.Same(first, provider.GetInstance(null));
        }

        [Fact]
        public void TypesWithoutEndpointComeFromTheContainer()
        {
            var container = new CompositionContainer();
            var logger = new LoggerFacade();
            container.ComposeExportedValue<ILoggerFacade>(logger);
            var factory = new ServiceFactory(container, AppConfigReader.GetDefaultContracts());

            // ILoggerFacade has no endpoint, so GetInstance takes it from the container given to
            // the constructor.
            Assert.Same(logger, factory.GetInstance<ILoggerFacade>());
            // The constructor also stores that container in the static Container property.
            Assert.Same(container, ServiceFactory.Container);
            Assert.True(factory.DoesServiceEndpointExist<ISettingService>("SettingService"));
            Assert.False(factory.DoesServiceEndpointExist<ISettingService>("Other"));
            // An endpoint name that isn't in the config, the same one DoesServiceEndpointExist
            // reports as missing, makes GetInstance throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => factory.GetInstance<ISettingService>("Other"));
        }
    }
}
