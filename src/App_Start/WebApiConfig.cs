/*
 * Maps routes of the form api/{controller}/{id} with id optional, and sends every request through
 * BasicSignInHandler before it reaches a controller.
 */
using System.Web.Http;

namespace EMS.UI
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            config.MessageHandlers.Add(new BasicSignInHandler());
        }
    }
}
