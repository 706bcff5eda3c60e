/*
 * Integration tests that reach the running site over HTTP. SiteFixture is shared by the whole
 * class, so the site starts once. xUnit builds a new class instance per test, so each test gets a
 * fresh client with empty cookies. API tests post JSON and read the JSON or error body. Form tests
 * post fields to Test/Test and search the returned HTML.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace TechnicalTest.Tests
{
    public class SiteTests : IClassFixture<SiteFixture>
    {
        private readonly HttpClient _client;

        public SiteTests(SiteFixture site)
        {
            _client = site.CreateClient();
        }

        /// <summary>
        /// Sends the JSON text unchanged as a UTF-8 body labelled application/json.
        /// </summary>
        private Task<HttpResponseMessage> PostJson(string path, string json)
        {
            return _client.PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// Field names match the model properties. The number goes as a string, so values such as
        /// "0" reach validation. The body is returned whatever the status code.
        /// </summary>
        private async Task<string> PostForm(string text, string numberOfCharacters)
        {
            var form = new Dictionary<string, string> { ["Text"] = text, ["NumberOfCharacters"] = numberOfCharacters };

            var response = await _client.PostAsync("Test/Test", new FormUrlEncodedContent(form));

            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Both routes must give the same answer. WarningType is serialized as its number, so 0
        /// here is the semantic warning with code 1.
        /// </summary>
        [Theory]
        [InlineData("api/Test/Reorganize")]
        [InlineData("api/Test")]
        public async Task ApiReorganizesTheText(string path)
        {
            // The escaped \r\n in the JSON reaches the service as CRLF, yet the returned text
            // contains only \n.
            var response = await PostJson(path, "{\"Text\": \"hola\\r\\nsubliminalmente\", \"NumberOfCharacters\": 10}");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("{\"Text\":\"hola\\nsublimi-\\nnalmente\",\"Warnings\":[{\"Word\":\"SUBLIMINALMENTE\",\"Contexts\":[{\"Syllable\":\"\",\"WarningType\":0,\"Numbers\":[1]}]}]}", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ApiAnswersBadRequestWithTheValidationMessages()
        {
            // Empty text and zero width each fail their own rule, and the response carries both
            // messages together.
            var response = await PostJson("api/Test/Reorganize", "{\"Text\": \"\", \"NumberOfCharacters\": 0}");
            var body = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("Some text are required.", body);
            Assert.Contains("Number of characters per line has to be greater zero.", body);
        }

        [Theory]
        [InlineData("", "<h1>Technical Test</h1>")]
        [InlineData("Home/About", "<h1>About</h1>")]
        [InlineData("Help/Help", "<h1>How to use the form</h1>")]
        [InlineData("Help/Api", "POST api/Test/Reorganize")]
        [InlineData("Test/Test", "<textarea")]
        public async Task PagesOpen(string path, string content)
        {
            Assert.Contains(content, await _client.GetStringAsync(path));
        }

        [Fact]
        public async Task FormShowsTheResultWithItsWarningsAndTheDownloadServesIt()
        {
            var page = await PostForm("hola subliminalmente", "10");
            // The download must follow the post within the same test, because only this test's
            // client holds the cookies from that post.
            var download = await _client.GetAsync("Test/Download");

            // The textarea content begins after a newline. Apostrophes in the warning text arrive
            // HTML-encoded as &#39;.
            Assert.Contains(">\nhola\nsublimi-\nnalmente</textarea>", page);
            Assert.Contains("Warnings with &#39;SUBLIMINALMENTE&#39;:", page);
            Assert.Contains("semantic abilities are needed", page);
            Assert.Contains("Some combinations like &#39;bl&#39; or &#39;tr&#39; must be together", page);
            Assert.Contains("href=\"/Test/Download\"", page);
            Assert.Equal("text/plain", download.Content.Headers.ContentType.MediaType);
            // The header may quote the file name, so the quotes are trimmed before comparing.
            Assert.Equal("Test result", download.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal("hola\nsublimi-\nnalmente", await download.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task FormShowsTheValidationMessagesAndNoResult()
        {
            var page = await PostForm("", "0");

            Assert.Contains("Some text are required.", page);
            Assert.Contains("Number of characters per line has to be greater zero.", page);
            // With failed validation no result is shown, so the page has no Download link.
            Assert.DoesNotContain("Download", page);
        }
    }
}
