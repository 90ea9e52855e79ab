/*
 * Sends one GET to the service address three times, varying only the Accept header, and prints
 * each response body to compare formats.
 */
using System;
using Microsoft.Http;
using Microsoft.Http.Headers;

namespace ClientApp
{
    class Program
    {
        static void Main(string[] args) {
            using (HttpClient httpClient = new HttpClient("http://localhost:10843/CompanyServices/" )) {
                Execute(httpClient, "application/json");
                Execute(httpClient, "application/atom+xml");
                // Not a media type, so it exercises the service's handling of an unrecognized
                // Accept value.
                Execute(httpClient, "noFormat");
            }
        }

        private static void Execute(HttpClient client, string acceptFormat) {
            // The empty relative URI targets the client's base address itself.
            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage("GET", string.Empty)) {
                httpRequestMessage.Headers.Accept.Add((StringWithOptionalQuality)acceptFormat);
                using (HttpResponseMessage httpResponse = client.Send(httpRequestMessage)) {
                    Console.WriteLine("\n{0}\n", httpResponse.Content.ReadAsString());
                }
            }
        }
    }
}
