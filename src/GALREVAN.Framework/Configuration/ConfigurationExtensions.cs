/*
 * Binds the section at key to T; a missing section gives default(T), e.g. null for a class.
 */
using Microsoft.Extensions.Configuration;

namespace GALREVAN.Framework.Configuration
{
    public static class ConfigurationExtensions
    {
        public static T GetSetting<T>(this IConfiguration configuration, string key)
        {
            var section = configuration.GetSection(key);
            return section.Exists() ? section.Get<T>() : default;
        }
    }
}
