using GALREVAN.Framework.ServiceClient.Configs;

namespace GALREVAN.BaseContact.Client.Configs
{
    public class BaseContactServiceSettings : BaseServiceSettings
    {

        public BaseContactServiceSettings(): base()
        {
          
        }

    }
}
