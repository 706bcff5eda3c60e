/*
 * Web API endpoint for reorganizing text. A POST to api/Test or api/Test/Reorganize binds
 * TestOptions from the body and runs the service. It returns the new text with its warnings, or a
 * 400 response carrying the validation errors.
 */
using System.Web;
using System.Web.Http;
using TechnicalTest.Models;
using TechnicalTest.Services.ReorganizeService;

namespace TechnicalTest.Controllers
{
    [RoutePrefix("api/Test")]
    public class TestApiController : ApiController
    {
        private IReorganizeService _service = new ReorganizeService();

        //Methods

        [Route("")]
        [Route("Reorganize")]
        [HttpPost]
        public IHttpActionResult Reorganize([FromBody] TestOptions testOptions)
        {
            // Binding leaves testOptions null when the request has no body, and ModelState alone
            // does not catch that.
            if (ModelState.IsValid && testOptions != null)
            {
                var result = new TestResult(_service.Reorganize(testOptions.Text, testOptions.NumberOfCharacters));

                return Ok(result);
            }

            return BadRequest(ModelState);
        }
    }
}
