<%@ WebService Language="C#" Class="VelnetraRegistrationWEB" %>
// Stand-in for the VelnetraRegistrationWEB SOAP service (accounts and catalogue): the seven
// methods the site calls, over the stand-in data of App_Code/StubData.cs.
using System;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;

[WebService(Namespace = "http://tempuri.org/")]
public class VelnetraRegistrationWEB : WebService
{
    [WebMethod]
    public string GetAccountInfo(string UserName)
    {
        lock (StubData.Sync)
        {
            XElement info = new XElement("AccountInfo");
            XElement user = StubData.User(UserName);
            if (user != null)
                info.Add(new XElement("row", user.Attributes().Where(a => a.Name != "Password" && a.Name != "Name")));
            return info.ToString();
        }
    }

    [WebMethod]
    public int CheckUserNameAndPassword(string UserName, string Password)
    {
        lock (StubData.Sync)
        {
            XElement user = StubData.User(UserName);
            return user != null && (string)user.Attribute("Password") == Password ? 1 : 0;
        }
    }

    [WebMethod]
    public string Jalvivio_Search(string Query, int Start, int Count)
    {
        lock (StubData.Sync)
        {
            string q = (Query ?? "").Trim();
            XElement[] rows = StubData.Tracks().Select(StubData.Row).Where(r =>
                new[] { "Title", "ParticipantDisplayName", "ProductDisplayName" }.Any(a =>
                    ((string)r.Attribute(a)).IndexOf(q, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToArray();
            return new XElement("SearchResult",
                new XElement("NumItems", new XAttribute("NumItems", rows.Length)),
                rows.Skip(Math.Max(Start, 0)).Take(Math.Max(Count, 0))).ToString();
        }
    }

    [WebMethod]
    public string GetPlaylistContents(string PlaylistClassID, string UserName, string Password)
    {
        lock (StubData.Sync)
        {
            XElement playlist = StubData.Playlist(PlaylistClassID);
            return new XElement("Playlist", playlist == null ? null : StubData.PlaylistTracks(playlist).Select(StubData.Row)).ToString();
        }
    }

    [WebMethod]
    public string GetUserNameFromClassID(string UserClassID)
    {
        lock (StubData.Sync)
        {
            XElement user = StubData.UserByClassID(UserClassID);
            return user == null ? "" : (string)user.Attribute("Name");
        }
    }

    // 1 done, 4 wrong name or password, 5 empty new password, 6 new password over 100 characters.
    [WebMethod]
    public int ChangePassword(string UserName, string OldPassword, string NewPassword)
    {
        lock (StubData.Sync)
        {
            XElement user = StubData.User(UserName);
            if (user == null || (string)user.Attribute("Password") != OldPassword)
                return 4;
            if (string.IsNullOrEmpty(NewPassword))
                return 5;
            if (NewPassword.Length > 100)
                return 6;
            user.SetAttributeValue("Password", NewPassword);
            return 1;
        }
    }

    [WebMethod]
    public int SetCanAdvertise(string UserName, bool CanAdvertise)
    {
        lock (StubData.Sync)
        {
            XElement user = StubData.User(UserName);
            if (user == null)
                return 0;
            user.SetAttributeValue("CanAdvertise", CanAdvertise ? "1" : "0");
            return 1;
        }
    }
}
