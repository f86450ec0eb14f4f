/*
 * Registers the contact and partner clients with dependency injection, binding one settings object
 * from the BaseContactServiceSettings section.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.BaseContact.Client.Configs;

namespace GALREVAN.BaseContact.Client
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterBaseContactClient(this IServiceCollection services, IConfiguration configuration)
        {
            var setting = configuration.GetSection("BaseContactServiceSettings").Get<BaseContactServiceSettings>();
            services.AddSingleton(typeof(BaseContactServiceSettings), setting);
            // As singletons, each client is created once and uses the bound settings as its
            // fallback for every application.
            services.AddSingleton<IBaseContactClient, BaseContactClient>();
            services.AddSingleton<IBasePartnerClient, BasePartnerClient>();
            return services;
        }
    }
}
