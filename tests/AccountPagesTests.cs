/*
 * Drives the account pages over HTTP through a Site and checks the HTML or the redirect each one
 * returns. Each test builds its own Site, and a test that needs a signed-in visitor keeps using
 * that one Site, so a sign-in made by LogIn or by the settings form is still in force for the next
 * page it fetches. The password-change test changes the second account's password and then sets it
 * back, so that account ends the test with the password it started with.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    // Home, search, log-in, settings, registration, error page and unsubscribe, over the account
    // service stand-in (users jana/jana123 and petr/petr456).
    public class AccountPagesTests
    {
        [Fact]
        public async Task HomeShowsNewsFromThePlaylistAndItsSearchBoxGoesToSearch()
        {
            // The same Site serves both the page fetch and the post-back below.
            var site = new Site();
            string page = await site.Text("MJDefault.aspx");
            Assert.Contains("<h2 class=\"star\">Novinky</h2>", page);
            // Captures the track id from each news link; the colon-separated link value appears in
            // the href percent-encoded as %3a.
            var items = Regex.Matches(page, "<li><a href=\"LandingPage.aspx\\?link=velnetra%3atrack%3a(T\\d+) ");
            // The news list may hold anywhere from none to seven items, so the test only bounds
            // the count and does not fix which tracks appear.
            Assert.InRange(items.Count, 0, 7);
            // Every captured id must be one of these playlist ids; which of them are shown, and
            // how many, is left open.
            string[] playlist = { "T01", "T07", "T11", "T16", "T19", "T23", "T27", "T35", "T51", "T02", "T08" };
            Assert.All(items, m => Assert.Contains(m.Groups[1].Value, playlist));

            // The .x and .y fields are what a browser posts when an image input is clicked, so
            // they mark the search button as pressed.
            var response = await site.PostBack("MJDefault.aspx", ("ctl00$mainContent$SearchQuery", "Léto"),
                ("ctl00$mainContent$SearchButton.x", "1"), ("ctl00$mainContent$SearchButton.y", "1"));
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // The redirect carries the query UTF-8 percent-encoded with lowercase hex, so é
            // becomes %c3%a9, and it always starts at page 1.
            Assert.EndsWith("/MJSearch.aspx?q=L%c3%a9to&page=1", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task SearchShowsTwentyResultsAPageWithPageLinks()
        {
            string page = await new Site().Text("MJSearch.aspx?q=sm%C4%9Bna&page=1");
            // The query matches 24 tracks, so at twenty a page there are two pages: 20 rows here
            // and 4 on page 2.
            Assert.Contains("Celkem skladeb: 24", page);
            Assert.Equal(20, Regex.Matches(page, "<td class=\"title\">").Count);
            // With nobody signed in, titles link to the landing page; compare the app links in
            // SearchGivesSignedInVisitorsAppLinks.
            Assert.Contains("<a href=\"./LandingPage.aspx?link=velnetra%3atrack%3aT27\">Začátek</a>", page);
            // The current page is written as plain text and every other page as a link, and the
            // query in those links is re-encoded in lowercase hex although it was requested in
            // uppercase.
            Assert.Contains("<th colspan=\"5\" style=\"text-align:center\"> 1 <a href=\"./MJSearch.aspx?q=sm%c4%9bna&page=2\">2</a> </th>", page);
        }

        [Fact]
        public async Task SearchPagePastTheLastIsClampedInThePageLinks()
        {
            string page = await new Site().Text("MJSearch.aspx?q=sm%C4%9Bna&page=9");
            // Page 9 of a two-page result is treated as page 2: page 1 becomes a link and 2 is
            // plain text, the mirror image of the page-1 case above.
            Assert.Contains("<a href=\"./MJSearch.aspx?q=sm%c4%9bna&page=1\">1</a>  2 </th>", page);
        }

        [Fact]
        public async Task SearchGivesSignedInVisitorsAppLinks()
        {
            var site = new Site();
            // Signing in on this Site before searching is what switches the result links to app
            // links.
            await site.LogIn("jana", "jana123");
            // No page parameter is given, and the search still answers.
            string page = await site.Text("MJSearch.aspx?q=L%C3%A9to");
            // The track, the performer and the album each get a scheme link that names their kind
            // and id.
            Assert.Contains("<a href=\"velnetra:track:T19\">Léto</a>", page);
            Assert.Contains("<a href=\"velnetra:participant:A05\">Mig 21</a>", page);
            Assert.Contains("<a href=\"velnetra:product:P05\">Sezóny</a>", page);
        }

        /// <summary>
        /// An empty query and this fixed text are both treated as no query at all.
        /// </summary>
        [Theory]
        [InlineData("MJSearch.aspx?q=")]
        [InlineData("MJSearch.aspx?q=Hledej+skladbu%2c+album%2c+nebo+um%C4%9Blce")]
        public async Task SearchWithoutAQueryAsksForOne(string path)
        {
            string page = await new Site().Text(path);
            Assert.Contains("<div>Zadejte vyraz pro vyhledani</div>", page);
            // With no query, no result count is written.
            Assert.DoesNotContain("Celkem skladeb", page);
        }

        [Fact]
        public async Task LogInGoesToSettingsAndShowsTheName()
        {
            var site = new Site();
            var response = await site.LogIn("jana", "jana123");
            // A successful sign-in answers 302 to settings, marked from=login.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/nastaveni.aspx?from=login", response.Headers.Location.OriginalString);
            // After that the header shows the user name followed by a log-off link.
            Assert.Contains("jana <a href=\"./LogOff.aspx\">", await site.Text("MJDefault.aspx"));
        }

        [Fact]
        public async Task LogInWithAWrongPasswordSignsNobodyIn()
        {
            var site = new Site();
            var response = await site.LogIn("jana", "wrong");
            // A failed sign-in also redirects to settings, but marked from=errlogin.
            Assert.EndsWith("/nastaveni.aspx?from=errlogin", response.Headers.Location.OriginalString);
            // The home page then has no ctl00_LogOnMJ element, which the test takes to mean nobody
            // is signed in.
            Assert.DoesNotContain("ctl00_LogOnMJ", await site.Text("MJDefault.aspx"));
        }

        /// <summary>
        /// Posts the settings page's change-password form with the old and new password and returns
        /// the body, so callers can look for the message it shows; the Site must already be signed
        /// in.
        /// </summary>
        static async Task<string> ChangePassword(Site site, string oldPassword, string newPassword)
        {
            var response = await site.PostBack("nastaveni.aspx", ("ctl00$mainContent$hesloold", oldPassword),
                ("ctl00$mainContent$heslonove", newPassword), ("ctl00$mainContent$ChangePasswordButton", "Změnit heslo"));
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task SettingsLogsInThroughItsFormAndShowsTheAccount()
        {
            var site = new Site();
            // Before sign-in, the settings page carries its own login form.
            Assert.Contains("ctl00_mainContent_loginForm", await site.Text("nastaveni.aspx"));
            var response = await site.PostBack("nastaveni.aspx", ("ctl00$mainContent$jmeno", "jana"),
                ("ctl00$mainContent$heslo", "jana123"), ("ctl00$mainContent$LoginButton", "Přihlásit"));
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);

            // After the redirect the same Site fetches settings again: the form is gone and the
            // account details appear in its place.
            string page = await site.Text("nastaveni.aspx");
            Assert.DoesNotContain("ctl00_mainContent_loginForm", page);
            Assert.Contains("Kanál: velnetra", page);
            Assert.Contains("Typ účtu: 2", page);
            Assert.Contains("Zkušební období: ano", page);
            Assert.Contains("Platnost do: 31. 1. 2027", page);
        }

        [Fact]
        public async Task SettingsChangesThePasswordAndNamesEachRefusal()
        {
            var site = new Site();
            // Uses the second account, whose password the steps below change and then restore.
            await site.LogIn("petr", "petr456");
            // A wrong old password is refused before the new one is looked at.
            Assert.Contains("Nesprávná kombinace jména a hesla", await ChangePassword(site, "wrong", "novy"));
            Assert.Contains("Heslo nesmí být prázdné", await ChangePassword(site, "petr456", ""));
            // 101 characters is the shortest value over the 100-character limit that the message
            // names.
            Assert.Contains("Heslo nesmí být delší než 100 znaků", await ChangePassword(site, "petr456", new string('a', 101)));
            // The old password still works after the three refusals, so none of them changed it.
            Assert.Contains("Povedlo se", await ChangePassword(site, "petr456", "novy"));
            // Reverses the change, leaving the account with its starting password.
            Assert.Contains("Povedlo se", await ChangePassword(site, "novy", "petr456"));
        }

        [Fact]
        public async Task RegistrationWritesASelfPostingFormWithTheFields()
        {
            // The t=start query value reappears in the written form as the objednat field.
            var response = await new Site().PostBack("registrace.aspx?t=start", ("ctl00$mainContent$jmeno", "novak"),
                ("ctl00$mainContent$heslo", "abc"), ("ctl00$mainContent$hesloznova", "abc"), ("ctl00$mainContent$validate", "novak@mail.example"),
                ("ctl00$mainContent$sms", "1234"), ("ctl00$mainContent$sex", "female"), ("ctl00$mainContent$registrovat", "Registrovat"));
            string page = await response.Content.ReadAsStringAsync();
            // On success the response is not a normal page but a body that submits a hidden form
            // as soon as it loads, passing the fields on to the portal.
            Assert.StartsWith("<body onload=document.forms[0].submit();><form name=\"Form\" method=post action=\"http://www.portal.example/DefaultWeb.aspx\">", page);
            // The fields change on the way: the repeated password is dropped, sex is renamed
            // pohlavi, and an empty psc field is added.
            Assert.Contains("<input type=hidden name=\"jmeno\" value=\"novak\"><input type=hidden name=\"heslo\" value=\"abc\"><input type=hidden name=\"pohlavi\" value=\"female\"><input type=hidden name=\"validate\" value=\"novak@mail.example\"><input type=hidden name=\"sms\" value=\"1234\"><input type=hidden name=\"psc\" value=\"\"><input type=hidden name=\"objednat\" value=\"start\">", page);
        }

        [Fact]
        public async Task RegistrationWithUnequalPasswordsWritesNoForm()
        {
            // The two password fields differ by one letter.
            var response = await new Site().PostBack("registrace.aspx", ("ctl00$mainContent$jmeno", "novak"),
                ("ctl00$mainContent$heslo", "abc"), ("ctl00$mainContent$hesloznova", "abd"), ("ctl00$mainContent$registrovat", "Registrovat"));
            // Mismatched passwords mean the hand-off form is never written.
            Assert.DoesNotContain("<form name=\"Form\"", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RegistrationTextsFollowTheOrder()
        {
            var site = new Site();
            // The t value chooses the wording: naplno gives the free-month button text, an order
            // link and the showNaplno element.
            string naplno = await site.Text("registrace.aspx?t=naplno");
            Assert.Contains("value=\"Registrovat a získat měsíc ZDARMA\"", naplno);
            Assert.Contains("class=\"btn-grey\">Objednat</a>", naplno);
            Assert.Contains("ctl00_mainContent_showNaplno", naplno);

            // start gives the plain button text and leaves out the showNaplno element.
            string start = await site.Text("registrace.aspx?t=start");
            Assert.Contains("value=\"Registrovat\"", start);
            Assert.Contains("na měsíc <strong>ZDARMA</strong>", start);
            Assert.DoesNotContain("ctl00_mainContent_showNaplno", start);
        }

        [Theory]
        [InlineData("registrace", "<h1>Registrace</h1>")]
        [InlineData("platba", "<h1>Chyba</h1>")]
        public async Task ErrorPageIsTitledByItsType(string errType, string title)
        {
            // The error arrives in a form post rather than the query string, and errType chooses
            // the heading.
            var response = await new Site().Post("PageEror.aspx", new System.Collections.Generic.Dictionary<string, string> { ["err"] = "Jméno je obsazené", ["errType"] = errType });
            string page = await response.Content.ReadAsStringAsync();
            Assert.Contains(title, page);
            // The error text is written HTML-encoded, with é as &#233;.
            Assert.Contains("<p>Jm&#233;no je obsazen&#233;</p>", page);
        }

        [Fact]
        public async Task ErrorPageShowsThePostedErrorAsText()
        {
            // No errType is sent here.
            var response = await new Site().Post("PageEror.aspx", new System.Collections.Generic.Dictionary<string, string> { ["err"] = "Heslo: 3 < 6 znaku" });
            // The < is written as &lt;, so the posted message is shown as text and never read as
            // markup.
            Assert.Contains("<p>Heslo: 3 &lt; 6 znaku</p>", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task UnsubscribeSaysWhetherItWorked()
        {
            var site = new Site();
            // A known user name gets the success message; an unknown one gets the failure message.
            Assert.Contains("Odhlášení proběhlo", await site.Text("unsubscribe.aspx?jmeno=jana"));
            Assert.Contains("Odhlášení se nezdařilo", await site.Text("unsubscribe.aspx?jmeno=nikdo"));
        }
    }
}
