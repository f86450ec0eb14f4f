using GALREVAN.Framework.ServiceClient.Configs;
using System.Net.Http;

namespace GALREVAN.Framework.ServiceClient
{
    public class BaseServiceClient
    {
        protected HttpClient Client { get; }

        public BaseServiceClient(BaseServiceSettings settings)
        {
            Client = new HttpClient();
        }
    }
}
