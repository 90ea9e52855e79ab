/*
 * Serves a per-call WCF REST endpoint with one GET operation, at the relative path Artists, that
 * returns a hard-coded list of four artists built anew for each request.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace Lesson8
{
    /// <summary>
    /// PerCall creates a fresh service instance for every request; the class keeps no fields, so no
    /// data carries over between requests.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ChinookService
    {        
        [OperationContract]
        [WebGet(UriTemplate = "Artists")]
        public List<Artist> GetArtists()
        {
            // IsGroup separates bands (true) from solo performers (false): here three entries are
            // groups and one is not.
            return new List<Artist>()
            {
                new Artist() { Id = 1, Name = "Ayrosimit", IsGroup = true },
                new Artist() { Id = 2, Name = "Megadet", IsGroup = true },
                new Artist() { Id = 3, Name = "Metalika", IsGroup = true },
                new Artist() { Id = 4, Name = "Co Satriani", IsGroup = false }
            };
        }
    }
}
