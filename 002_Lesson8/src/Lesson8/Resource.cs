/*
 * Describes one discoverable service in the entry listing, with relative request and help URIs.
 */
using System;

namespace Lesson8
{
    public class Resource
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Uri RequestUri { get; set; }
        public Uri HelpUri { get; set; }
    }
}
