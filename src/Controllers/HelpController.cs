/*
 * Serves the Help and Api pages, each rendering its default view with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace TechnicalTest.Controllers
{
    public class HelpController : Controller
    {
        public ActionResult Help()
        {
            return View();
        }

        public ActionResult Api()
        {
            return View();
        }
    }
}
