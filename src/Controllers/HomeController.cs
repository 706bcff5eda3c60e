/*
 * Serves the Index and About pages, each rendering its default view with no model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace TechnicalTest.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
