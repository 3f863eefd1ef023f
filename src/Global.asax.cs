/*
 * Sets up routing once at application start. Areas are registered first, then Web API attribute
 * routes, then the api/{controller}/{id} convention route, and last the MVC route, which falls
 * back to Home/Index.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace FirstAPI
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(config =>
            {
                config.MapHttpAttributeRoutes();
                // Because id is optional, a request to api/X with no trailing id segment still
                // matches this route.
                config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            });
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
