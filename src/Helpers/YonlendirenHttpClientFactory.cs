using Google.Apis.Http;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TallaTia.Helpers
{
    /// <summary>
    /// Makes the Firebase SDK's HTTP clients send every request to one address: each request keeps
    /// its path and query, and takes the scheme, host and port of that address.
    /// </summary>
    public class YonlendirenHttpClientFactory : HttpClientFactory
    {
        private readonly Uri _adres;

        public YonlendirenHttpClientFactory(string adres)
        {
            _adres = new Uri(adres);
        }

        protected override HttpMessageHandler CreateHandler(CreateHttpClientArgs args) =>
            new Yonlendirici(_adres, base.CreateHandler(args));

        private class Yonlendirici : DelegatingHandler
        {
            private readonly Uri _adres;

            public Yonlendirici(Uri adres, HttpMessageHandler ic) : base(ic)
            {
                _adres = adres;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                request.RequestUri = new UriBuilder(request.RequestUri)
                {
                    Scheme = _adres.Scheme,
                    Host = _adres.Host,
                    Port = _adres.Port
                }.Uri;
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
