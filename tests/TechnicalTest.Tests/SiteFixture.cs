/*
 * Starts the site for the integration tests. It finds the repository root from the test binaries,
 * launches the FastCGI server on the src folder, then nginx with the root's config. It then polls
 * the address until the site answers OK or gives up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace TechnicalTest.Tests
{
    /// <summary>
    /// Starts the site as start.sh does, Mono's FastCGI server behind nginx on 127.0.0.1:8080, and
    /// stops both when the tests are done.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const string Address = "http://127.0.0.1:8080/";

        private readonly Process _fastCgi;
        private readonly Process _nginx;

        public SiteFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;

            while (!System.IO.File.Exists(Path.Combine(root, "nginx.conf")))
            {
                // Trimming the trailing slash makes GetDirectoryName step to the parent instead of
                // returning the same folder. If no nginx.conf exists up to the filesystem root,
                // root becomes null and Path.Combine throws.
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }

            var site = Path.Combine(root, "src");

            _fastCgi = Process.Start("fastcgi-mono-server4", $"/applications=/:{site} /socket=tcp:127.0.0.1:9000");
            _nginx = Process.Start("nginx", $"-p {site} -c {Path.Combine(root, "nginx.conf")}");

            using (var client = new HttpClient())
            {
                // 120 tries 500 ms apart give the site about a minute. A refused connection
                // surfaces from .Result as an AggregateException and counts as not ready yet.
                for (var tries = 0; tries < 120; tries++)
                {
                    try
                    {
                        if (client.GetAsync(Address).Result.StatusCode == HttpStatusCode.OK)
                        {
                            return;
                        }
                    }
                    catch (AggregateException)
                    {
                    }

                    Thread.Sleep(500);
                }
            }

            // Kills both started processes before failing, so a start that never answers does not
            // leave them running.
            Dispose();
            throw new InvalidOperationException("The site did not answer.");
        }

        public HttpClient CreateClient()
        {
            // Each client keeps its own cookies, so a later request can reuse what an earlier
            // response set, such as the download after the form post.
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Address) };
        }

        public void Dispose()
        {
            _nginx.Kill();
            _fastCgi.Kill();
        }
    }
}
