/*
 * Wraps an HttpClient for one visitor of the site on local port 8080, keeping cookies and leaving
 * redirects to the caller. PostBack first GETs the page to pick up its hidden ASP.NET state
 * fields, then posts them back with the given fields. The assembly attribute turns off parallel
 * test runs, so tests that share the running site and its mail folder run one after another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SysaLin.Tests
{
    // A visitor of the started site: one session (cookies), redirects not followed.
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        /// <summary>
        /// Each Site has its own cookie container, so session and auth cookies persist across its
        /// calls but are never shared between instances.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });

        public Task<HttpResponseMessage> Get(string path) => client.GetAsync(Root + path);

        public async Task<string> Text(string path) => await (await Get(path)).Content.ReadAsStringAsync();

        public Task<HttpResponseMessage> Post(string path, IDictionary<string, string> fields) =>
            client.PostAsync(Root + path, new FormUrlEncodedContent(fields));

        // Posts the page's form back as a browser does: the hidden fields the page holds, then the given ones.
        public async Task<HttpResponseMessage> PostBack(string path, params (string Name, string Value)[] fields)
        {
            string page = await Text(path);
            // Only hidden inputs named with two underscores and capitals, such as __VIEWSTATE, are
            // matched, and only when type, name, id and value appear in this order; values are
            // HTML-decoded because the page escapes them.
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"__[A-Z]+\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Given fields overwrite any hidden field of the same name.
            foreach (var (name, value) in fields)
                form[name] = value;
            return await Post(path, form);
        }

        /// <summary>
        /// Signs in through the login fields on MJDefault.aspx, posting its submit button with the
        /// value Přihlásit.
        /// </summary>
        public async Task<HttpResponseMessage> LogIn(string name, string password) =>
            await PostBack("MJDefault.aspx", ("ctl00$LoginName", name), ("ctl00$LoginPass", password), ("ctl00$SubmitButton", "Přihlásit"));
    }
}
