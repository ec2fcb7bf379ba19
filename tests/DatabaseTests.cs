/*
 * Calls the wrapper-app registration (osatka.aspx), the app check (srv.aspx), the ad click counter
 * and the landing-term pages, and checks each status code and short text answer. Registering a
 * number for an app with test=1 also clears the IMEIs already bound to it, so tests that count
 * bindings register first. The check answers 1 for yes and 0 for no, or 3 with BadRequest when the
 * app or the IMEI is missing.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    // Wrapper app check, ad click counter and landing terms, over the SQL Server stand-in.
    public class DatabaseTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh Site.
        /// </summary>
        readonly Site site = new Site();

        /// <summary>
        /// Returns the status and the body together, so a single tuple assertion can check both.
        /// </summary>
        async Task<(HttpStatusCode Status, string Text)> Call(string path)
        {
            var response = await site.Get(path);
            return (response.StatusCode, await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Runs the app check and keeps only its body; the status is not looked at.
        /// </summary>
        async Task<string> Check(string query) => (await Call("srv.aspx?" + query)).Text;

        [Fact]
        public async Task WrapperAppIsRegisteredAndItsImeiBound()
        {
            // Registration answers 200 with body 1.
            Assert.Equal((HttpStatusCode.OK, "1"), await Call("osatka.aspx?MSISDN=%2B420777100001&app=Player&test=1"));
            // A check carrying number, app and IMEI binds that IMEI and answers 1.
            Assert.Equal("1", await Check("m=%2B420777100001&a=player&i=351111111111111"));
            // Once the IMEI is bound, it passes on its own without the number.
            Assert.Equal("1", await Check("a=player&i=351111111111111"));
        }

        [Theory]
        [InlineData("%2B420777100002")]
        [InlineData("420777100002")]
        [InlineData("777100002")]
        [InlineData("777 100 002")]
        public async Task MsisdnFormsMeanTheSameNumber(string msisdn)
        {
            // Every spelling registers the same number, since the check that uses the full
            // international form then finds it.
            Assert.Equal((HttpStatusCode.OK, "1"), await Call("osatka.aspx?MSISDN=" + msisdn + "&app=form&test=1"));
            Assert.Equal("1", await Check("m=%2B420777100002&a=form&i=352222222222222"));
        }

        [Fact]
        public async Task MsisdnOfAnotherFormIsRefused()
        {
            // Numbers of five or ten digits are refused, and so is a valid nine-digit number sent
            // without an app.
            Assert.Equal(HttpStatusCode.BadRequest, (await Call("osatka.aspx?MSISDN=12345&app=Player")).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await Call("osatka.aspx?MSISDN=7771000030&app=Player")).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await Call("osatka.aspx?MSISDN=777100003")).Status);
        }

        [Fact]
        public async Task CheckNeedsTheAppAndTheImei()
        {
            // Leaving out either the IMEI or the app gives 400 with body 3.
            Assert.Equal((HttpStatusCode.BadRequest, "3"), await Call("srv.aspx?m=777100001&a=player"));
            Assert.Equal((HttpStatusCode.BadRequest, "3"), await Call("srv.aspx?m=777100001&i=351111111111111"));
        }

        [Fact]
        public async Task CheckOfAnUnknownNumberOrImeiIsNo()
        {
            // An unregistered number answers 0 rather than an error.
            Assert.Equal("0", await Check("m=777100099&a=player&i=359999999999999"));
            Assert.Equal("0", await Check("a=player&i=359999999999998"));
        }

        [Fact]
        public async Task NewImeiIsBoundFourTimesThenRefusedUntilTheTestReset()
        {
            // Registering with test=1 starts the app with no bound IMEIs.
            await Call("osatka.aspx?MSISDN=777100004&app=limit&test=1");
            // Four new IMEIs are each accepted, and checking the same IMEI again is accepted
            // without using up another place.
            for (int i = 1; i <= 4; i++)
            {
                Assert.Equal("1", await Check("m=777100004&a=limit&i=35000000000000" + i));
                Assert.Equal("1", await Check("m=777100004&a=limit&i=35000000000000" + i));
            }
            // A fifth distinct IMEI is refused, while one already bound still passes.
            Assert.Equal("0", await Check("m=777100004&a=limit&i=350000000000005"));
            Assert.Equal("1", await Check("m=777100004&a=limit&i=350000000000004"));

            // Registering again with test=1 clears the bindings, so the fifth IMEI is now
            // accepted.
            await Call("osatka.aspx?MSISDN=777100004&app=limit&test=1");
            Assert.Equal("1", await Check("m=777100004&a=limit&i=350000000000005"));
        }

        [Fact]
        public async Task ImeiWithCapitalsStaysBound()
        {
            await Call("osatka.aspx?MSISDN=777100005&app=case&test=1");
            // All five checks of the same mixed-case IMEI pass; if each one counted as a new IMEI,
            // the fifth would be refused by the four-IMEI limit.
            for (int i = 0; i < 5; i++)
                Assert.Equal("1", await Check("m=777100005&a=case&i=A1000000000000B"));
        }

        [Fact]
        public async Task AdClickIsCountedAndRedirected()
        {
            var response = await site.Get("AdCounter.aspx?link=http%3A%2F%2Fshop.example%2Fakce&uid=Ua1b2c3d4e5f6g7h8i9j0k");
            // The click answers 302 to the link, percent-decoded.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("http://shop.example/akce", response.Headers.Location.OriginalString);
            // Leaving out either the link or the uid gives 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await site.Get("AdCounter.aspx?uid=Ua1b2c3d4e5f6g7h8i9j0k")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await site.Get("AdCounter.aspx?link=http%3A%2F%2Fshop.example%2F")).StatusCode);
        }

        [Fact]
        public async Task LandingTermLeadsToItsLink()
        {
            // A known term puts the link it stands for into the og:url meta tag.
            string page = await site.Text("LandingPage.aspx?term=novinky");
            Assert.Contains("<meta property=\"og:url\" content=\"http://portal.example/LandingPage.aspx?link=velnetra:playlist:xZanzHnYmmxCWo8Pjim1uk\" />", page);
            Assert.Contains(">Sdílení playlistu</span>", page);
            // An unknown term leaves out the landing content block.
            Assert.DoesNotContain("contentLanding", await site.Text("LandingPage.aspx?term=nic"));
        }

        [Fact]
        public async Task OlderLandingTermIsLookedUpWithTheWindowsLogin()
        {
            string page = await site.Text("MJLandingPage.aspx?term=sezony");
            // The older page shows the item found for the term in its own markup, with ó
            // HTML-encoded as &#243;.
            Assert.Contains("<span id=\"LabelNadpis\">Sdílení alba</span>", page);
            Assert.Contains("<h3>Sez&#243;ny</h3> <p>Mig 21</p>", page);
            // For an unknown term the heading span is still written, but empty.
            Assert.Contains("<span id=\"LabelNadpis\"></span>", await site.Text("MJLandingPage.aspx?term=nic"));
        }
    }
}
