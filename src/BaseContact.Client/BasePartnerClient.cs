/*
 * Reuses the settings lookup and HTTP setup of BaseClient for partner calls, declaring only a
 * route field and a constructor.
 */
using Microsoft.Extensions.Configuration;
using GALREVAN.BaseContact.Client.Configs;
using GALREVAN.Framework.ServiceClient;

namespace GALREVAN.BaseContact.Client
{
    public class BasePartnerClient : BaseClient, IBasePartnerClient
    {
        private string baseUrl = "/v1/res-partner";
        public BasePartnerClient(IConfiguration configuration, BaseContactServiceSettings settings) : base(configuration, settings)
        {

        }
    }

}
