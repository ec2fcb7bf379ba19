/*
 * Tests the mailing pages by posting to them over HTTP and then reading the stored messages from
 * run/mail to check the headers and both body parts. Each test puts a fresh GUID into the subject
 * or text so that one stored message matches it, even when earlier messages are still in the
 * folder. The last test writes input files to disk first and then checks that WebForm1.aspx sends
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace SysaLin.Tests
{
    // Mailing pages, over the SMTP stand-in, which stores each message in run/mail/.
    public class MailingTests
    {
        /// <summary>
        /// Walks up from the test binary folder until it finds the one holding start.sh, then uses
        /// its run subfolder; if no folder up to the root has start.sh, GetDirectoryName returns
        /// null and Path.Combine throws.
        /// </summary>
        static readonly string Run = Path.Combine(FindRepository(AppContext.BaseDirectory), "run");

        static string FindRepository(string folder) =>
            File.Exists(Path.Combine(folder, "start.sh")) ? folder : FindRepository(Path.GetDirectoryName(folder));

        /// <summary>
        /// Single throws when no stored message, or more than one, contains the text, so callers
        /// pass a string made unique by a GUID.
        /// </summary>
        static string Message(string text) =>
            Directory.GetFiles(Path.Combine(Run, "mail")).Select(File.ReadAllText).Single(m => m.Contains(text));

        [Fact]
        public async Task MailingSendsThePostedMessage()
        {
            // The "N" format gives 32 hex digits without hyphens, so the subject matches this
            // run's message only.
            string id = Guid.NewGuid().ToString("N");
            var response = await new Site().Post("MJMailing.aspx", new Dictionary<string, string>
            {
                ["subject"] = "Novinky " + id,
                ["mailTo"] = "jana@mail.example",
                ["plainText"] = "Nova alba tohoto tydne",
                ["htmlText"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("<h1>Nova alba</h1>")),
            });
            // The page answers with a bare status text rather than a page, "1 - send" on success.
            Assert.Equal("1 - send", await response.Content.ReadAsStringAsync());

            string message = Message("Subject: Novinky " + id);
            Assert.Contains("To: jana@mail.example", message);
            Assert.Contains("From: info@musicservice.example", message);
            // Without RegexOptions.Singleline the dot stops at line breaks, so .* spans exactly
            // one header line between the content-type and the blank line before the body.
            Assert.Matches("content-type: text/plain; charset=utf-8\r\n.*\r\n\r\nNova alba tohoto tydne\r\n", message);
            Assert.Matches("content-type: text/html; charset=utf-8\r\n.*\r\n\r\n<h1>Nova alba</h1>\r\n", message);
        }

        [Fact]
        public async Task MailingSaysWhenTheServerRefusesTheMessage()
        {
            // A recipient the server refuses and an empty recipient both produce the same failure
            // text, not an error status.
            var response = await new Site().Post("MJMailing.aspx", new Dictionary<string, string>
            {
                ["subject"] = "Novinky",
                ["mailTo"] = "jana@elsewhere.example",
                ["plainText"] = "Nova alba",
            });
            Assert.Equal("0 - mail not send", await response.Content.ReadAsStringAsync());

            response = await new Site().Post("MJMailing.aspx", new Dictionary<string, string> { ["subject"] = "Novinky", ["mailTo"] = "", ["plainText"] = "Nova alba" });
            Assert.Equal("0 - mail not send", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TestFormPostsItsFilesToTheMailingAndShowsTheAnswer()
        {
            string id = Guid.NewGuid().ToString("N");
            // The page reads its input from a Windows-style path, which under run is laid out as
            // the folders c:/tmp/!MJ/!web/test_m.
            string input = Path.Combine(Run, "c:", "tmp", "!MJ", "!web", "test_m");
            Directory.CreateDirectory(input);
            File.WriteAllText(Path.Combine(input, "012.txt"), "Text " + id + "\n");
            File.WriteAllText(Path.Combine(input, "012.html"), "<p>" + id + "</p>");

            // A plain GET of WebForm1.aspx sends 012.txt as the text part and 012.html as the HTML
            // part to a fixed recipient with the subject "test".
            Assert.Contains("1 - send", await new Site().Text("WebForm1.aspx"));
            string message = Message("Text " + id);
            Assert.Contains("To: user@mail.example", message);
            Assert.Contains("Subject: test", message);
            Assert.Contains("<p>" + id + "</p>", message);
        }
    }
}
