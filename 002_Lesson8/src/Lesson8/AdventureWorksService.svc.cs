/*
 * Exposes a per-call WCF REST endpoint whose single GET operation, at the relative path Products,
 * returns a fixed list of three products.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace Lesson8
{
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class AdventureWorksService
    {
        [OperationContract]
        [WebGet(UriTemplate = "Products")]
        public List<Product> GetProducts()
        {
            // A new list is built on every call, so no request sees another request's changes to
            // it.
            return new List<Product>()
            {
                new Product() { Id = 1, Name = "Büyüteç", ListPrice = 1.24M },
                new Product() { Id = 2, Name = "Stabilo Pen 68", ListPrice = 2.35M },
                new Product() { Id = 3, Name = "Temizleme Spreyi", ListPrice = 4.19M }
            };
        }
    }
}
