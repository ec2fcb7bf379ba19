/*
 * Checks the host's two redirects: default.aspx goes to the home page, and LogOff.aspx ends the
 * Site's sign-in and then goes home.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    public class HostTests
    {
        [Fact]
        public async Task DefaultRedirectsToHome()
        {
            var response = await new Site().Get("default.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/MJDefault.aspx", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task LogOffEndsTheSignInAndGoesHome()
        {
            var site = new Site();
            await site.LogIn("petr", "petr456");
            // The name in the header shows the sign-in took effect before logging off.
            Assert.Contains("petr <a href=\"./LogOff.aspx\">", await site.Text("MJDefault.aspx"));

            var response = await site.Get("LogOff.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/MJDefault.aspx", response.Headers.Location.OriginalString);
            // After log-off the same Site no longer sees the name.
            Assert.DoesNotContain("petr <a href=\"./LogOff.aspx\">", await site.Text("MJDefault.aspx"));
        }
    }
}
