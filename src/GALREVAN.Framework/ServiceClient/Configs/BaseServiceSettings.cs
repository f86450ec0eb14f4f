/*
 * Base URL and credentials; tests expect BasicAuthKey sent as given, else "Bearer " plus
 * PublicKey.
 */
namespace GALREVAN.Framework.ServiceClient.Configs
{
    public class BaseServiceSettings
    {
        public string ServiceBaseUrl { get; set; }
        public string BasicAuthKey { get; set; }
        public string PublicKey { get; set; }
    }
}
