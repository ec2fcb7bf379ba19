/*
 * Search page for songs, albums or artists. The query comes from the posted SearchQuery1 field,
 * else the text box, else the q query-string value; the placeholder hint text counts as no query.
 * Page_Load runs the search through Classes.Functions.Search whenever the form holds no
 * postEventSourceID value. ImageButton1_Click does the same using the text box alone. Both write
 * the HTML result to SearchLabel, asking for 20 results starting from the page parameter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace SysaLin
{
    public partial class MJSearch : System.Web.UI.Page

    {	
        protected Panel Panel1;
        protected TextBox SearchQuery1;
        protected ImageButton SearchButton;
        protected Literal SearchLabel;

        protected void Page_Load(object sender, EventArgs e)

        {
                // Clears the box in the browser on every focus, which also removes the hint text.
                SearchQuery1.Attributes.Add("onfocus", "this.value=''");

                string query = "";

                if (!String.IsNullOrEmpty(Request.Form["SearchQuery1"])) query = Request.Form["SearchQuery1"];
                else if (!String.IsNullOrEmpty(SearchQuery1.Text)) query = SearchQuery1.Text;
                else if (!String.IsNullOrEmpty(Request.QueryString["q"])) query = HttpUtility.UrlDecode(Request.QueryString["q"]);

                // The search runs here only when the form has no value under postEventSourceID.
                if (Request.Form[postEventSourceID] == null)
                {
                    int start = 1;
                    // start defaults to 1, but a page value that is not a number sets it to 0,
                    // because int.TryParse writes 0 on failure.
                    if (Request["page"] != null) int.TryParse(Request["page"], out start);
                    int cnt = 20;

                    // The exact hint text, compared case-sensitively, is treated like an empty
                    // query.
                    if (string.IsNullOrEmpty(query) || string.Equals("Hledej skladbu, album, nebo umělce",query))
                    {
                        SearchLabel.Text = "<div>Zadejte vyraz pro vyhledani</div>";
                    }
                    else
                    {
                            Classes.Functions func = new Classes.Functions();
                            SearchLabel.Text = func.Search(query, start, cnt);
                            // Writing the query back keeps it in the box after the round trip.
                            SearchQuery1.Text = query;
                    }
                }
        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string query = "";

            // query is always empty at this point, so it comes from the text box only; posted
            // fields and q are not consulted here.
            if (String.IsNullOrEmpty(query)) if (!String.IsNullOrEmpty(SearchQuery1.Text)) query = SearchQuery1.Text;

            int start = 1;
            if (Request["page"] != null) int.TryParse(Request["page"], out start);
            int cnt = 20;

            if (string.IsNullOrEmpty(query) || string.Equals("Hledej skladbu, album, nebo umělce", query))
            {
                // Unlike the Page_Load message, this one is not wrapped in a div.
                SearchLabel.Text = "Zadejte vyraz pro vyhledani";
            }
            else  ///mame zadan vyraz
            {
                    Classes.Functions func = new Classes.Functions();
                    SearchLabel.Text = func.Search(query, start, cnt);
                    SearchQuery1.Text = query;
            }
        }

        /// <summary>
        /// Calls the registration web service search and renders its XML answer as HTML lines. The
        /// first line is the total from the NumItems attribute of SearchResult/NumItems. Then there
        /// is one numbered line per row, with image, title, version, length and product name.
        /// </summary>
        public string Search(string query, int start, int cnt)
        {
            string result=null;

            SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB oWS = new SysaLin.cz.velnetraWEB.ws.VelnetraRegistrationWEB();
            result = oWS.Jalvivio_Search(query, start, cnt);

            XmlDocument Doc1 = new XmlDocument();
            
            Doc1.LoadXml(result);

            System.Text.StringBuilder Output = new System.Text.StringBuilder();

            Output.Append("Celkem vysledku: " + Doc1["SearchResult"]["NumItems"].Attributes["NumItems"].Value + "<BR />");
            XmlNodeList Jmena = Doc1.SelectNodes("//SearchResult/row");

            // Numbering starts at start + 1, so with start 1 the first row is numbered 2.
            int cislo = start + 1;

            foreach (XmlNode Jmeno in Jmena)
            {
                string Verze = Jmeno.Attributes["VersionTitle"].Value;

                if (Verze != "")
                {
                    // A non-empty version title is shown in parentheses after the title: "Live"
                    // becomes " (Live) ".
                    Verze = " (" + Verze + ") ";
                }
                Output.Append(String.Format("{0}. <img src=\"http://images.portal.example/default.aspx?res=132&img={5}\"> {1}{2} - {3} - {4}", cislo.ToString(), Jmeno.Attributes["Title"].Value, Verze, Jmeno.Attributes["Length"].Value, Jmeno.Attributes["ProductDisplayName"].Value, Jmeno.Attributes["ImageClassID"].Value));
                cislo++;

                Output.Append("<BR />");
            }
            return Output.ToString();
        }
    }
}
