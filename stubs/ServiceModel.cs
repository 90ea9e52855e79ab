// Stands in for what Mono's WCF lacks of .NET's: ServiceRoute, GetAcceptHeaderElements, CreateXmlResponse and the JSON and Atom content types.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mime;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Web.Routing;

namespace System.ServiceModel.Activation
{
    public class ServiceRoute : Route
    {
        private readonly string routePrefix;
        private readonly ServiceHostFactoryBase serviceHostFactory;
        private readonly Type serviceType;

        public ServiceRoute(string routePrefix, ServiceHostFactoryBase serviceHostFactory, Type serviceType)
            : base(routePrefix.Length == 0 ? "{*pathInfo}" : routePrefix + "/{*pathInfo}", null)
        {
            this.routePrefix = routePrefix;
            this.serviceHostFactory = serviceHostFactory;
            this.serviceType = serviceType;
        }

        /// <summary>
        /// .NET's ServiceRoute has no Open method and starts its host on the first request routed
        /// to it; this stub creates and opens the host here, immediately.
        /// </summary>
        public ServiceHostBase Open(Uri applicationAddress)
        {
            MethodInfo create = typeof(ServiceHostFactory).GetMethod("CreateServiceHost", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Type), typeof(Uri[]) }, null);
            ServiceHostBase host = (ServiceHostBase)create.Invoke(serviceHostFactory, new object[] { serviceType, new[] { new Uri(applicationAddress, routePrefix) } });
            host.Open();
            foreach (ChannelDispatcher channelDispatcher in host.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new ContentTypeInspector());
                }
            }
            return host;
        }
    }

    public class ContentTypeInspector : IDispatchMessageInspector
    {
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (reply == null || reply.IsEmpty || reply.IsFault)
            {
                return;
            }
            MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
            var body = buffer.CreateMessage().GetReaderAtBodyContents();
            body.MoveToContent();
            bool json = body.LocalName == "root" && body.GetAttribute("type") != null;
            reply = buffer.CreateMessage();
            if (json)
            {
                reply.Properties[WebBodyFormatMessageProperty.Name] = new WebBodyFormatMessageProperty(WebContentFormat.Json);
            }
            if (json || body.LocalName == "feed")
            {
                var response = new HttpResponseMessageProperty();
                response.Headers[HttpResponseHeader.ContentType] = json ? "application/json" : "application/atom+xml";
                reply.Properties[HttpResponseMessageProperty.Name] = response;
            }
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
            // This stub sets no body-format property and no content type on the reply, whereas
            // .NET's CreateXmlResponse marks the reply as XML.
            return Message.CreateMessage(MessageVersion.None, null, instance, new DataContractSerializer(typeof(T)));
        }
    }
}
