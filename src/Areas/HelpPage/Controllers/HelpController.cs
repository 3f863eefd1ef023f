/*
 * Serves MVC help pages for the Web API. Index renders every ApiDescription that the API explorer
 * reports. Api looks one description up by its friendly id and returns 404 when none matches;
 * otherwise it passes the shared sample dictionary through ViewBag alongside the description.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Mvc;

namespace FirstAPI.Areas.HelpPage.Controllers
{
    public class HelpController : Controller
    {
        public ActionResult Index()
        {
            return View(GlobalConfiguration.Configuration.Services.GetApiExplorer().ApiDescriptions);
        }

        public ActionResult Api(string apiId)
        {
            ApiDescription description = GlobalConfiguration.Configuration.Services.GetApiExplorer()
                .ApiDescriptions.FirstOrDefault(api => api.GetFriendlyId() == apiId);
            if (description == null)
            {
                return HttpNotFound();
            }
            ViewBag.Samples = GlobalConfiguration.Configuration.GetSamples();
            return View(description);
        }
    }
}
