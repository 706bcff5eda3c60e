using System.Web.Mvc;
using System.Web.Routing;

namespace TechnicalTest
{
    /// <summary>
    /// Registers the MVC route; no action takes an id.
    /// </summary>
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}",
                defaults: new { controller = "Home", action = "Index" }
            );
        }
    }
}
