// Stands in for IIS: starts Lesson8 as ASP.NET does and serves the ServiceRoutes that routing reaches until it is killed.
using System;
using System.Reflection;
using System.ServiceModel.Activation;
using System.Threading;
using System.Web;
using System.Web.Routing;

namespace IisHost
{
    class Program
    {
        static void Main()
        {
            // Application_Start gets a null sender here, whereas ASP.NET passes the application
            // instance.
            typeof(Lesson8.Global).GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Lesson8.Global(), new object[] { null, EventArgs.Empty });
            Uri address = new Uri("http://localhost:10843/CompanyServices/");
            foreach (ServiceRoute route in RouteTable.Routes)
            {
                if (RouteTable.Routes.GetRouteData(new PathContext(route.Url)).Route == route)
                {
                    route.Open(address);
                }
            }
            Console.WriteLine(address);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    class PathContext : HttpContextBase
    {
        private readonly HttpRequestBase request;

        public PathContext(string path)
        {
            request = new PathRequest(path);
        }

        public override HttpRequestBase Request
        {
            get { return request; }
        }
    }

    class PathRequest : HttpRequestBase
    {
        private readonly string path;

        public PathRequest(string path)
        {
            this.path = path;
        }

        public override string AppRelativeCurrentExecutionFilePath
        {
            get { return "~/" + path; }
        }

        public override string PathInfo
        {
            get { return string.Empty; }
        }
    }
}
