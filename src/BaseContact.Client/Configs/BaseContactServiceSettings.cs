using GALREVAN.Framework.ServiceClient.Configs;

namespace GALREVAN.BaseContact.Client.Configs
{
    public partial class BaseContactServiceSettings : BaseServiceSettings
    {

        public BaseContactServiceSettings(): base()
        {
          
        }

    }
}
