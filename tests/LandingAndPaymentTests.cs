/*
 * Fetches the share landing pages for each kind of shared item and for each channel, and follows a
 * card payment from the order form to the gateway and back. The payment path runs from
 * ccplatba.aspx, which writes a self-submitting form to CCPStart.aspx; on success CCPStart
 * redirects to the gateway, and otherwise it writes a form that posts the reason to
 * CPPStatus.aspx. The gateway page links back to CCPLanding.aspx with the order number. One test
 * changes the secret held by a helper service on a local port and puts it back in a finally block.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    // Share landing pages and card payment, over the back-end and payment-gateway stand-ins.
    public class LandingAndPaymentTests
    {
        [Theory]
        [InlineData("track:T11", "Sdílení skladby", "music.song", "Noční tramvaj", "<a href=\"velnetra:participant:A03\">Lenka Dusilová, Jana Kirschner</a>")]
        [InlineData("product:P05", "Sdílení alba", "music.album", "Sezóny", "<span class=\"popis\">Album:</span> <a href=\"velnetra:album:P05\">Sezóny</a>")]
        [InlineData("participant:A05", "Sdílení interpreta", "profile", "Mig 21", "<span class=\"bold\">4 skladeb</span>")]
        [InlineData("playlist:PLjanaRock", "Sdílení playlistu", "music.playlist", "Rock na cesty", "od uživatele  <a href=\"velnetra:user:Ua1b2c3d4e5f6g7h8i9j0k\">jana</a>")]
        [InlineData("user:Ua1b2c3d4e5f6g7h8i9j0k", "Sdílení uživatele", "profile", "jana", "<span class=\"popis\">Uživatel:</span> <a href=\"velnetra:user:Ua1b2c3d4e5f6g7h8i9j0k\">jana</a>")]
        public async Task LandingPageShowsTheSharedItem(string link, string heading, string ogType, string ogTitle, string text)
        {
            // The link is passed unencoded; its kind chooses the heading, og:type, og:title and
            // one line that differs by kind.
            string page = await new Site().Text("LandingPage.aspx?link=velnetra:" + link);
            Assert.Contains(">" + heading + "</span>", page);
            Assert.Contains("<meta property=\"og:type\" content=\"" + ogType + "\" />", page);
            Assert.Contains("<meta property=\"og:title\" content=\"" + ogTitle + "\" />", page);
            Assert.Contains(text, page);
            // Every kind gets the same app button.
            Assert.Contains("class=\"btn-blue\">Mám VelneTra</a>", page);
        }

        [Fact]
        public async Task LandingPageSpeaksSlovakOnTheOrangeskChannel()
        {
            // The channel parameter switches the page to Slovak text, a partner download link and
            // a shorter title, and drops the log-on element.
            string page = await new Site().Text("LandingPage.aspx?link=velnetra:playlist:PLjanaRock&channel=orangesk");
            Assert.Matches("<title>\\s*o hudbe - VelneTra\\s*</title>", page);
            Assert.Contains(">Zdieľanie playlistu</span>", page);
            Assert.Contains("od užívateľa  <a href=\"velnetra:user:Ua1b2c3d4e5f6g7h8i9j0k\">jana</a>", page);
            Assert.Contains("<a href=\"http://www.partnerportal.example/app/download\">tejto adresy</a>", page);
            Assert.DoesNotContain("LogOnMJ", page);
        }

        [Fact]
        public async Task LandingPageShowsAnActionPageAndNothingForAnUnknownOne()
        {
            var site = new Site();
            // action names a page of content that is shown inside contentAction.
            string page = await site.Text("LandingPage.aspx?action=Vanoce");
            Assert.Contains("<div id=\"ctl00_mainContent_contentAction\"><h1>Vánoce s VelneTra</h1>", page);
            Assert.Contains("<a href=\"./registrace.aspx?t=naplno\">", page);
            // An unknown name gives an empty block.
            Assert.Contains("<div id=\"ctl00_mainContent_contentAction\"></div>", await site.Text("LandingPage.aspx?action=nic"));
            // A value containing a path step such as x/../vanoce also gives an empty block.
            Assert.Contains("<div id=\"ctl00_mainContent_contentAction\"></div>", await site.Text("LandingPage.aspx?action=x/../vanoce"));
        }

        [Fact]
        public async Task LandingPagesOfferOnlyAVelnetraLinkEncoded()
        {
            var site = new Site();
            // A link outside the app's scheme produces no landing content at all.
            Assert.DoesNotContain("contentLanding", await site.Text("LandingPage.aspx?link=https://www.portal.example/"));
            // The & in the id is HTML-encoded in the button's href.
            Assert.Contains("<a href=\"velnetra:user:a&amp;b\" class=\"btn-blue\">", await site.Text("LandingPage.aspx?link=velnetra:user:a%26b"));
            // The older page likewise does not write out a web address passed as the link.
            Assert.DoesNotContain("href=\"https://www.portal.example/\"", await site.Text("MJLandingPage.aspx?link=https%3a%2f%2fwww.portal.example%2f"));
        }

        [Fact]
        public async Task OlderLandingPageShowsTheSharedItem()
        {
            string page = await new Site().Text("MJLandingPage.aspx?link=velnetra%3aparticipant%3aA05");
            Assert.Contains("<title>VelneTra.cz &ndash; Vaše oblíbená hudba vždy s Vámi!</title>", page);
            Assert.Contains("<span id=\"LabelNadpis\">Sdílení interpreta</span>", page);
            // The performer's heading and track count appear in the older page's own markup.
            Assert.Contains("<h3>Mig 21</h3> <p>4 skladeb</p>", page);
            Assert.Contains("pokračujte kliknutím <a href=\"velnetra:participant:A05\">sem</a>", page);
        }

        [Fact]
        public async Task OlderLandingPageSpeaksSlovakOnTheEvsaviaChannel()
        {
            // The evsavia channel chooses Slovak text and its own partner download link.
            string page = await new Site().Text("MJLandingPage.aspx?link=velnetra:playlist:PLjanaRock&channel=evsavia");
            Assert.Contains("<title>o hudbe - VelneTra</title>", page);
            Assert.Contains("<span id=\"LabelNadpis\">Zdieľanie playlistu</span>", page);
            // í is written as &#237; while ľ is left as it is.
            Assert.Contains("<p>od už&#237;vateľa jana</p>", page);
            Assert.Contains("<a href=\"http://www.partner.example/velnetra/download\">adresy</a>", page);
        }

        /// <summary>
        /// Posts the fields straight to CCPStart.aspx from a fresh Site and returns the body.
        /// </summary>
        static async Task<string> StartPayment(Dictionary<string, string> fields) =>
            await (await new Site().Post("CCPStart.aspx", fields)).Content.ReadAsStringAsync();

        /// <summary>
        /// Pulls the HTML-decoded value of the status form's hidden err field; if there is no such
        /// field, the result is an empty string.
        /// </summary>
        static string Error(string page) => WebUtility.HtmlDecode(Regex.Match(page, "<input type=hidden name=\"err\" value=\"([^\"]*)\">").Groups[1].Value);

        [Fact]
        public async Task CardPaymentGoesToTheGatewayAndBackToTheLandingPage()
        {
            var site = new Site();
            // The order form's u, heslo and v fields are written back as hidden fields posting to
            // CCPStart, in the order v, u, heslo.
            var order = await site.PostBack("ccplatba.aspx", ("u", "jana"), ("heslo", "jana123"), ("v", "start"), ("ctl00$mainContent$ButtonZaplatit", "Zaplatit"));
            Assert.StartsWith("<body onload=document.forms[0].submit();><form name=\"Form\" method=post action=\"http://www.portal.example/CCPStart.aspx\"><input type=hidden name=\"v\" value=\"start\"><input type=hidden name=\"u\" value=\"jana\"><input type=hidden name=\"heslo\" value=\"jana123\"></form></body>",
                await order.Content.ReadAsStringAsync());

            // Posting the same fields directly answers 302 to the gateway.
            var response = await site.Post("CCPStart.aspx", new Dictionary<string, string> { ["u"] = "jana", ["heslo"] = "jana123", ["v"] = "start" });
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // The gateway page is fetched with a separate HttpClient from the absolute Location.
            string gatewayPage = await new HttpClient().GetStringAsync(response.Headers.Location);
            // The gateway shows the order text and the price for the start tier.
            Assert.Contains("VelneTra predplatne START, 75.00 CZK", gatewayPage);

            // Captures the uq and r values of the back link, where & is written as &amp;, so they
            // can be replayed against the landing page.
            var back = Regex.Match(gatewayPage, "href=\"http://player.portal.example/download/CCPLanding.aspx\\?uq=(\\d+)&amp;r=(\\d+)\"");
            Assert.True(back.Success);
            string landing = await site.Text("CCPLanding.aspx?uq=" + back.Groups[1].Value + "&r=" + back.Groups[2].Value);
            // The landing page names the order number, the user and the tier, and with this answer
            // reports that the payment was not made.
            Assert.Contains("Objedn&#225;vka " + back.Groups[1].Value + " jana (start): platba nebyla provedena", landing);
            // An order number the site does not know gets its own message.
            Assert.Contains("<p>Nezn&#225;m&#225; objedn&#225;vka 1</p>", await site.Text("CCPLanding.aspx?uq=1&r=0"));
        }

        [Fact]
        public async Task CardPaymentWithAnEmptyFieldWritesNoForm()
        {
            // An empty password means the hand-off form is never written.
            var response = await new Site().PostBack("ccplatba.aspx", ("u", "jana"), ("heslo", ""), ("v", "start"), ("ctl00$mainContent$ButtonZaplatit", "Zaplatit"));
            Assert.DoesNotContain("<form name=\"Form\"", await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("", "jana123", "", "Jméno nesmí být prázdné")]
        [InlineData("jana", "", "", "Heslo nesmí být prázdné")]
        [InlineData("jana", "wrong", "", "Nesprávné jméno nebo heslo")]
        [InlineData("jana", "", "s", "Heslo nesmí být prázdné")]
        [InlineData("nikdo", "", "sysalin-ccpstart", "Neznámý uživatel")]
        public async Task CardPaymentStartRefusesWithAReason(string name, string password, string secret, string error)
        {
            // Every refusal is a form posting to CPPStatus.aspx whose err field carries the
            // reason; an empty name or password is refused before the password is compared.
            string page = await StartPayment(new Dictionary<string, string> { ["u"] = name, ["heslo"] = password, ["v"] = "naplno", ["secret"] = secret });
            Assert.StartsWith("<body onload=document.forms[0].submit();><form name=\"Form\" method=post action=\"http://www.portal.example/CPPStatus.aspx\">", page);
            Assert.Equal(error, Error(page));
        }

        [Fact]
        public async Task CardPaymentStartRefusesAGatewayAnswerWithAWrongSignature()
        {
            var stubs = new HttpClient();
            // Gives the helper a different secret, so the answer CCPStart receives carries a
            // signature it rejects.
            await stubs.PostAsync("http://127.0.0.1:8081/RenvoZaSecret.ashx", new FormUrlEncodedContent(new Dictionary<string, string> { ["secret"] = "another" }));
            try
            {
                string page = await StartPayment(new Dictionary<string, string> { ["u"] = "jana", ["heslo"] = "jana123", ["v"] = "naplno" });
                Assert.Equal("Neplatná odpověď platebního systému", Error(page));
            }
            finally
            {
                // Puts the helper's secret back even if the assertion failed, so later payment
                // tests see the usual answer.
                await stubs.PostAsync("http://127.0.0.1:8081/RenvoZaSecret.ashx", new FormUrlEncodedContent(new Dictionary<string, string> { ["secret"] = "" }));
            }
        }

        [Fact]
        public async Task PaymentStatusShowsThePostedError()
        {
            // CPPStatus takes the name and the error from the posted form.
            var response = await new Site().Post("CPPStatus.aspx", new Dictionary<string, string> { ["jmeno"] = "jana", ["err"] = "Heslo nesmí být prázdné" });
            string page = await response.Content.ReadAsStringAsync();
            Assert.Contains("<p>jana</p>", page);
            // The error is written HTML-encoded.
            Assert.Contains("<p>Heslo nesm&#237; b&#253;t pr&#225;zdn&#233;</p>", page);
        }
    }
}
