using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using PatchDownloader.Services;
using Xunit;

namespace PatchDownloader.Tests
{
    public class UpdateServiceTests
    {
        [Fact]
        public void GetLatestExAnswersTheNewerUpdatesOfTheProductAndBaseInOrder()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(IUpdateService).Assembly.Location);
            ChannelEndpointElement endpoint = ((ClientSection)config.GetSection("system.serviceModel/client")).Endpoints[0];
            // The host and the client below both use BasicHttpBinding, so this guards that the
            // config's binding matches them.
            Assert.Equal("basicHttpBinding", endpoint.Binding);

            // Five levels up from the test output folder, which depends on the build layout, to
            // reach the stub's catalog folder.
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/UpdateService"));
            ServiceHost host = UpdateServiceStandIn.Program.Start(folder);
            try
            {
                UpdateServiceClient client = new UpdateServiceClient(new BasicHttpBinding(), new EndpointAddress(endpoint.Address));
                var updates = client.GetLatestEx(10, 9, "user", "5.3.0", "5.3.0.1", "en-US");
                client.Close();

                Assert.Equal(new[] { "5.3.0.2", "5.3.0.10" }, updates.Select(u => u.Version));
                string patch = new Uri(updates[0].URL).LocalPath;
                Assert.Equal(Path.Combine(folder, "patches", "update-5.3.0.2.msp"), patch);
                Assert.Equal(new FileInfo(patch).Length, updates[0].Size);
            }
            finally
            {
                // Closed in finally, so the endpoint address is freed even when an assertion
                // fails.
                host.Close();
            }
        }
    }
}
