// Stands in for what Mono's WCF lacks of .NET's: ServiceRoute, GetAcceptHeaderElements and CreateXmlResponse.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Mime;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.Web.Routing;

namespace System.ServiceModel.Activation
{
    public class ServiceRoute : Route
    {
        private readonly string routePrefix;
        private readonly ServiceHostFactoryBase serviceHostFactory;
        private readonly Type serviceType;

        public ServiceRoute(string routePrefix, ServiceHostFactoryBase serviceHostFactory, Type serviceType)
            : base(routePrefix, null)
        {
            this.routePrefix = routePrefix;
            this.serviceHostFactory = serviceHostFactory;
            this.serviceType = serviceType;
        }

        public ServiceHostBase Open(Uri applicationAddress)
        {
            MethodInfo create = typeof(ServiceHostFactory).GetMethod("CreateServiceHost", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Type), typeof(Uri[]) }, null);
            ServiceHostBase host = (ServiceHostBase)create.Invoke(serviceHostFactory, new object[] { serviceType, new[] { new Uri(applicationAddress, routePrefix) } });
            host.Open();
            return host;
        }
    }
}

namespace System.ServiceModel.Web
{
    public static class WebOperationContextExtensions
    {
        public static Collection<ContentType> GetAcceptHeaderElements(this IncomingWebRequestContext request)
        {
            var elements = new Collection<ContentType>();
            foreach (string element in (request.Accept ?? string.Empty).Split(','))
            {
                try
                {
                    elements.Add(new ContentType(element.Trim()));
                }
                catch (FormatException)
                {
                }
            }
            return new Collection<ContentType>(elements.OrderByDescending(e => e.Parameters["q"] == null ? 1 : double.Parse(e.Parameters["q"], CultureInfo.InvariantCulture)).ToList());
        }

        public static Message CreateXmlResponse<T>(this WebOperationContext context, T instance)
        {
            return Message.CreateMessage(MessageVersion.None, null, instance, new DataContractSerializer(typeof(T)));
        }
    }
}
