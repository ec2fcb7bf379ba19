using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Net;
using System.IO;
using System.Text;

namespace SysaLin
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a form-encoded POST to the mailing endpoint from a text file and a Base64-encoded
        /// HTML file, then shows the endpoint's response in Literal1.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //The URL that will process the POST request  
            WebRequest request = WebRequest.Create("http://mailing.example/MJMailing.aspx");

            //Send the data as POST so the receiving script processes it as a form
            request.Method = @"POST";

            string subject = "test";
            string toEmail = "user@mail.example";

            // Stays empty if the text file cannot be read; the post still goes out with an empty
            // plainText.
            string plainText = "";

            try
            {
                // Create an instance of StreamReader to read from a file.
                // The using statement also closes the StreamReader.
                using (StreamReader sr = new StreamReader("c:\\tmp\\!MJ\\!web\\test_m\\012.txt"))
                {
                    string line;

                    // Read lines from the file until the end of 
                    // the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        // ReadLine strips line breaks, so each line's break is put back.
                        plainText += line + Environment.NewLine;
                    }
                }
            }
            catch (Exception err)
            {
                // Let the user know what went wrong.
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(err.Message);
            }

            string filePath = "c:\\tmp\\!MJ\\!web\\test_m\\012.html";

            byte[] data1;

            try
            {
                // Unlike the text file, a failure here ends the page early, so nothing is posted
                // without the HTML body.
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                data1 = new byte[fileStream.Length];
                // The whole file is read in one call; the cast to int limits it to files under 2
                // GB.
                fileStream.Read(data1, 0, (int)fileStream.Length);
                fileStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.Message);
                return;
            }

            string htmlText;

            try
            {
                // Base64 keeps the HTML bytes intact through form encoding; 3 bytes become 4
                // characters, so a 300-byte file yields 400 characters.
                htmlText = Convert.ToBase64String(data1, 0, data1.Length);
            }
            catch (ArgumentNullException)
            {
                Console.WriteLine("Binary data array is null.");
                return;
            }

            // Every value is URL-encoded because Base64 output contains '+', '/' and '=', which
            // would otherwise be misread in form data.
            string postData = "subject=" + HttpUtility.UrlEncode(subject) +
                            "&plainText=" + HttpUtility.UrlEncode(plainText) +
                            "&mailTo=" + HttpUtility.UrlEncode(toEmail) +
                            "&htmlText=" + HttpUtility.UrlEncode(htmlText);

            Byte[] byteArray = Encoding.UTF8.GetBytes(postData);

            request.ContentType = @"application/x-www-form-urlencoded";
            // ContentLength must be set from the encoded byte count before GetRequestStream is
            // called.
            request.ContentLength = byteArray.Length;

            //Get the request stream and write the POST data  
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(byteArray, 0, byteArray.Length); //Push it out there
            requestStream.Close();

            //Get the response and display the StatusDescription 
            //(which would be OK if the email was sent :])  
            WebResponse response = request.GetResponse();
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);

            //Get the stream containing the response   
            requestStream = response.GetResponseStream();
            StreamReader responseStreamReader = new StreamReader(requestStream);

            string responseData = responseStreamReader.ReadToEnd();
            // The response text goes into the page unencoded, as raw markup.
            Literal1.Text = responseData;
            //Clean up the streams to be a good developer 
            responseStreamReader.Close();
            requestStream.Close();
            response.Close();
        }
    }
}
