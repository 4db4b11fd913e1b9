// Stand-in for the vendor's update service: hosts the program's own contract, IUpdateService, at the
// address that the program's configuration names, answering from updates.xml in the current folder.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using PatchDownloader.Services;

namespace UpdateServiceStandIn
{
    public static class Program
    {
        public static void Main()
        {
            ServiceHost host = Start(Directory.GetCurrentDirectory());
            Console.WriteLine("Update service stand-in at {0}; press Enter to stop.", host.Description.Endpoints[0].Address);
            Console.ReadLine();
            host.Close();
        }

        /// <summary>
        /// Opens the service on the first client endpoint of PatchDownloader.exe.config, with the
        /// catalog of the given folder.
        /// </summary>
        public static ServiceHost Start(string folder)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(IUpdateService).Assembly.Location);
            ChannelEndpointElement endpoint = ((ClientSection)config.GetSection("system.serviceModel/client")).Endpoints[0];

            ServiceHost host = new ServiceHost(new UpdateService(folder));
            host.AddServiceEndpoint(typeof(IUpdateService), new BasicHttpBinding(), endpoint.Address);
            host.Open();
            return host;
        }
    }
}
