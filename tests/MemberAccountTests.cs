/*
 * Tests registration, login, password change and the content pages through real form postbacks.
 * Each Site instance keeps its own cookies, so the site that registers or logs in stays signed in
 * for later requests, while new Site() is an anonymous visitor. Redirects are not followed, so a
 * successful sign-in shows as 302 Found and a failed one as 200 OK with the form shown again.
 * Names are random so that each test registers a new member.
 */
using System;
using System.Net.Http;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    // Member accounts (ASP.NET membership on SQLite) and the content pages.
    public class MemberAccountTests
    {
        /// <summary>
        /// These are the name prefixes that ASP.NET gives the controls inside the master page's
        /// MainContent, so the form field names must match them exactly.
        /// </summary>
        const string Wizard = "ctl00$MainContent$RegisterUser$ctl02$";
        const string LoginForm = "ctl00$MainContent$LoginUser$";
        const string ChangeForm = "ctl00$MainContent$ChangeUserPassword$ChangePasswordContainerID$";

        /// <summary>
        /// Posts the wizard's create-user step; the optional ReturnUrl is URL-encoded into the
        /// query string, and the password is always heslo123.
        /// </summary>
        static Task<HttpResponseMessage> Register(Site site, string name, string returnUrl = null) =>
            site.PostBack("Account/Register.aspx" + (returnUrl == null ? "" : "?ReturnUrl=" + WebUtility.UrlEncode(returnUrl)),
                (Wizard + "UserName", name), (Wizard + "Password", "heslo123"), (Wizard + "ConfirmPassword", "heslo123"),
                (Wizard + "Email", name + "@mail.example"),
                ("ctl00$MainContent$RegisterUser$CustomNavigationTemplateContainerID0$StepNextButtonButton", "Create User"));

        static Task<HttpResponseMessage> LogIn(Site site, string name, string password) =>
            site.PostBack("Account/Login.aspx", (LoginForm + "UserName", name), (LoginForm + "Password", password), (LoginForm + "LoginButton", "Log In"));

        /// <summary>
        /// This gives "clen" plus 10 hex digits, 14 characters, unique enough that registrations do
        /// not clash with names already stored.
        /// </summary>
        static string NewName() => "clen" + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public async Task RegisteredMemberIsSignedInAndSentOn()
        {
            var site = new Site();
            string name = NewName();
            // The same site object is reused after registering, so the auth cookie set in the 302
            // reply makes About.aspx show the member's name.
            var response = await Register(site, name, "/About.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/About.aspx", response.Headers.Location.OriginalString);
            Assert.Contains("<span>" + name + "</span>", await site.Text("About.aspx"));
        }

        [Theory]
        [InlineData("//evil.example/x")]
        [InlineData("/\\evil.example/x")]
        [InlineData("http://evil.example/x")]
        public async Task RegistrationSendsOnlyToALocalReturnUrl(string returnUrl)
        {
            // A protocol-relative URL, a backslash variant and an absolute URL all count as not
            // local, and registration redirects to the root instead.
            var response = await Register(new Site(), NewName(), returnUrl);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task MemberLogsInWithItsPasswordOnly()
        {
            string name = NewName();
            await Register(new Site(), name);

            var wrong = await LogIn(new Site(), name, "spatne1");
            Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
            Assert.Contains("Your login attempt was not successful", await wrong.Content.ReadAsStringAsync());

            var site = new Site();
            var right = await LogIn(site, name, "heslo123");
            Assert.Equal(HttpStatusCode.Found, right.StatusCode);
            Assert.Contains("<span>" + name + "</span>", await site.Text("About.aspx"));
        }

        [Fact]
        public async Task MemberChangesItsPassword()
        {
            var site = new Site();
            string name = NewName();
            await Register(site, name);
            // This only works on the site that just registered, because the change form needs the
            // signed-in member.
            var response = await site.PostBack("Account/ChangePassword.aspx", (ChangeForm + "CurrentPassword", "heslo123"),
                (ChangeForm + "NewPassword", "noveheslo"), (ChangeForm + "ConfirmNewPassword", "noveheslo"),
                (ChangeForm + "ChangePasswordPushButton", "Change Password"));
            Assert.Contains("Your password has been changed!", await response.Content.ReadAsStringAsync());

            // After the change, the old password fails (200 with the form again) and the new one
            // signs in (302).
            Assert.Equal(HttpStatusCode.OK, (await LogIn(new Site(), name, "heslo123")).StatusCode);
            Assert.Equal(HttpStatusCode.Found, (await LogIn(new Site(), name, "noveheslo")).StatusCode);
        }

        [Theory]
        [InlineData("About.aspx")]
        [InlineData("faq.aspx")]
        [InlineData("jaktofunguje.aspx")]
        [InlineData("kontakt.aspx")]
        [InlineData("product.aspx")]
        [InlineData("Products1.aspx")]
        [InlineData("platba2.aspx")]
        [InlineData("platby1.aspx")]
        [InlineData("platba_sms1.aspx")]
        [InlineData("sms.aspx")]
        [InlineData("upsl-start.aspx")]
        [InlineData("upsl-naplno.aspx")]
        [InlineData("UpslForm.aspx")]
        [InlineData("VelneTraCZWeb.aspx")]
        [InlineData("WebForm2.aspx")]
        [InlineData("DefaultWeb.aspx")]
        [InlineData("CPPStatus.aspx")]
        [InlineData("Account/Login.aspx")]
        [InlineData("Account/Register.aspx")]
        [InlineData("Account/ChangePasswordSuccess.aspx")]
        public async Task ContentPageAnswers(string path)
        {
            // Any redirect, for example to the login page, would fail this test, since the client
            // does not follow it and the test expects 200.
            Assert.Equal(HttpStatusCode.OK, (await new Site().Get(path)).StatusCode);
        }
    }
}
