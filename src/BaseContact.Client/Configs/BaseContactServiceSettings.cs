/*
 * This settings type is bound from configuration; the URL and credential values that BaseClient
 * reads come from BaseServiceSettings.
 */
using GALREVAN.Framework.ServiceClient.Configs;
using Microsoft.Extensions.Configuration;
using GALREVAN.Framework.Configuration;

namespace GALREVAN.BaseContact.Client.Configs
{
    public class BaseContactServiceSettings : BaseServiceSettings
    {

        public BaseContactServiceSettings(): base()
        {
          
        }

    }
}
