/*
 * Form page for reorganizing text. The GET action shows an empty form. The POST action validates
 * the form, runs the service, writes the result back into the form and keeps it in session as a
 * File. The Download action later sends that File as an attachment.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TechnicalTest.Models;
using TechnicalTest.Services.ReorganizeService;

namespace TechnicalTest.Controllers
{
    public class TestController : Controller
    {
        private IReorganizeService _service = new ReorganizeService();

        //Methods

        [HttpGet]
        public ActionResult Test()
        {
            var options = new TestOptions();

            return View(options);
        }

        /// <summary>
        /// Warnings are excluded from binding, so only the service result fills them.
        /// </summary>
        [HttpPost]
        public ActionResult Test([Bind(Exclude = "Warnings")] TestOptions testOptions)
        {
            if (ModelState.IsValid)
            {
                ViewBag.Tested = true;

                var result = new TestResult(_service.Reorganize(testOptions.Text, testOptions.NumberOfCharacters));

                var file = new File(result.Text);
                // Download reads this session entry, so it always serves the latest result
                // produced in this session.
                HttpContext.Session["File"] = file;

                // Without this, HTML helpers would show the posted Text kept in ModelState instead
                // of the reorganized text.
                ModelState.Remove("Text");
                testOptions.Text = file.Content;
                testOptions.Warnings = result.Warnings;

                return View(testOptions);
            }

            return View();
        }

        [HttpGet]
        public FileResult Download()
        {
            var file = HttpContext.Session["File"] as File;

            if (file == null)
            {
                return null;
            }

            return File(file.GetContentAsBytes(), file.ContentType, file.FileName);
        }
    }
}
