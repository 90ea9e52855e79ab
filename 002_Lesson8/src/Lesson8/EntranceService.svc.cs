/*
 * Serves the site's root entry point: a GET at the empty path lists the available sub-services as
 * Resource entries, in a format chosen from the request's Accept header. Global fills the route
 * table at application start. The AdventureWorks and Chinook prefixes map to their services, and
 * the empty prefix maps to this one. Each Resource carries relative request and help URIs that
 * point at those route prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;

namespace Lesson8
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class EntranceService
    {
        /// <summary>
        /// A static list shared by all requests; readonly fixes only the reference, not the list's
        /// contents.
        /// </summary>
        public static readonly List<Resource> Resources = new List<Resource>()
        {
            new Resource() {
                Name = "Chinook List", 
                Description = "Chinook nesneleri listesi",
                RequestUri = new Uri("Chinook" , UriKind.Relative),
                HelpUri = new Uri("Chinook/help" , UriKind.Relative)
            },
            new Resource() {
                Name = "Adventure Works List", 
                Description = "Adventure Works nesneleri listesi",
                RequestUri = new Uri("AdventureWorks" , UriKind.Relative),
                HelpUri = new Uri("AdventureWorks/help" , UriKind.Relative)
            }
        };

        [OperationContract]
        [WebGet(UriTemplate = "")]
        public System.ServiceModel.Channels.Message GetResources()
        {
            WebOperationContext context = WebOperationContext.Current;
            IncomingWebRequestContext reqCont = context.IncomingRequest;
            string acceptType = string.Empty;
            // Accept elements are checked in the order returned. The first recognized media type
            // decides the format, and unrecognized types are skipped.
            foreach (var accept in reqCont.GetAcceptHeaderElements())
            {
                // Lowercasing lets "Application/JSON" match "application/json".
                acceptType = accept.MediaType.ToLower();
                if (acceptType == "application/xml" || acceptType == "text/xml")
                {
                    return context.CreateXmlResponse(Resources);
                }
                else if (acceptType == "application/json")
                {
                    return context.CreateJsonResponse(Resources);
                }
                else if (acceptType == "application/atom+xml")
                {
                    // Each Resource becomes a feed item with its name as title, its description as
                    // content and its RequestUri as link; HelpUri is left out.
                    return context.CreateAtom10Response(new SyndicationFeed(
                        "Company Services Resources",
                        "Adventure Works & Chinook Kaynakları",
                        new Uri("", UriKind.Relative),
                        Resources.Select(r => new SyndicationItem(r.Name, r.Description, r.RequestUri))
                        ));
                }
            }
            // Reached when the Accept header is missing or lists no recognized type, so "Accept:
            // text/html" yields XML.
            return context.CreateXmlResponse(Resources);
        }
    }

    /// <summary>
    /// The ASP.NET application class; routes must be registered in Application_Start, before any
    /// request is routed.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {

        private void Application_Start(object sender, EventArgs e)
        {
            RegisterRoutes();
        }

        private void RegisterRoutes()
        {
            System.Web.Routing.RouteTable.Routes.Add(new ServiceRoute("AdventureWorks", new WebServiceHostFactory(), typeof(AdventureWorksService)));
            System.Web.Routing.RouteTable.Routes.Add(new ServiceRoute("Chinook", new WebServiceHostFactory(), typeof(ChinookService)));
            // The empty prefix is added last because routes are matched in registration order, so
            // the named prefixes are tried first.
            System.Web.Routing.RouteTable.Routes.Add(new ServiceRoute("", new WebServiceHostFactory(), typeof(EntranceService)));
        }
    }  
    
}
