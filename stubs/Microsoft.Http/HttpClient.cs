// Stands in for Microsoft.Http of the WCF REST Starter Kit: sends requests with HttpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Http.Headers;

namespace Microsoft.Http
{
    public class HttpClient : IDisposable
    {
        private readonly Uri baseAddress;

        public HttpClient(string baseAddress) {
            this.baseAddress = new Uri(baseAddress);
        }

        public HttpResponseMessage Send(HttpRequestMessage request) {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(baseAddress, request.Uri));
            webRequest.Method = request.Method;
            webRequest.Accept = string.Join(", ", request.Headers.Accept);
            using (WebResponse webResponse = webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream())) {
                // Only the body is kept, read whole as a string; the status code and headers are
                // dropped, unlike the library's response message, which exposes them.
                return new HttpResponseMessage(reader.ReadToEnd());
            }
        }

        public void Dispose() {
        }
    }

    public class HttpRequestMessage : IDisposable
    {
        public HttpRequestMessage(string method, string uri) {
            Method = method;
            Uri = uri;
        }

        public string Method { get; }
        public string Uri { get; }
        public RequestHeaders Headers { get; } = new RequestHeaders();

        public void Dispose() {
        }
    }

    public class HttpResponseMessage : IDisposable
    {
        public HttpResponseMessage(string body) {
            Content = new HttpContent(body);
        }

        public HttpContent Content { get; }

        public void Dispose() {
        }
    }

    public class HttpContent
    {
        private readonly string body;

        public HttpContent(string body) {
            this.body = body;
        }

        public string ReadAsString() {
            return body;
        }
    }
}

namespace Microsoft.Http.Headers
{
    public class RequestHeaders
    {
        public List<StringWithOptionalQuality> Accept { get; } = new List<StringWithOptionalQuality>();
    }

    public class StringWithOptionalQuality
    {
        private readonly string value;

        public StringWithOptionalQuality(string value) {
            this.value = value;
        }

        public static explicit operator StringWithOptionalQuality(string value) {
            return new StringWithOptionalQuality(value);
        }

        public override string ToString() {
            return value;
        }
    }
}
