/*
 * Sets up Web API routing. Attribute routes such as TestApiController's api/Test routes are mapped
 * first. A conventional route follows, with controller and action defaulting to Test and
 * Reorganize when the URL omits them.
 */
using System.Web;
using System.Web.Http;

namespace TechnicalTest
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}",
                defaults: new { controller = "Test", action = "Reorganize" }
            );
        }
    }
}
