using GALREVAN.Framework.ServiceClient.Configs;
using System.Net.Http;
using System.Threading;

namespace GALREVAN.Framework.ServiceClient
{
    public class BaseServiceClient
    {
        // Set per call, so that concurrent calls keep their own headers.
        private readonly AsyncLocal<HttpClient> client = new AsyncLocal<HttpClient>();
        protected readonly HttpMessageHandler Handler = new HttpClientHandler();
        /// <summary>
        /// Each async flow has its own value; one set inside an awaited method is not seen by its
        /// caller.
        /// </summary>
        protected HttpClient Client { get => client.Value; set => client.Value = value; }

        public BaseServiceClient(BaseServiceSettings settings)
        {
        }
    }
}
