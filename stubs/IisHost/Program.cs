// Stands in for IIS: starts Lesson8 as ASP.NET does and serves each of its ServiceRoutes until it is killed.
using System;
using System.Reflection;
using System.ServiceModel.Activation;
using System.Threading;
using System.Web.Routing;

namespace IisHost
{
    class Program
    {
        static void Main()
        {
            typeof(Lesson8.Global).GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Lesson8.Global(), new object[] { null, EventArgs.Empty });
            Uri address = new Uri("http://localhost:10843/CompanyServices/");
            foreach (ServiceRoute route in RouteTable.Routes)
            {
                route.Open(address);
            }
            Console.WriteLine(address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
