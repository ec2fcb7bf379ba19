// Stand-in for the company's back end (backend.portal.example, data.portal.example): landing
// data of a velnetra: link, and the card payment orders, over the stand-in data of StubData.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

public static class BackEnd
{
    const string ImageUrl = "http://images.portal.example/default.aspx?res=240&img=";
    static long lastOrder = 100000;
    static readonly Dictionary<long, string> orders = new Dictionary<long, string>();

    static string A(XElement e, string name)
    {
        return e == null ? "" : (string)e.Attribute(name) ?? "";
    }

    // Several names stand in one attribute split by '|', which the answer uses between its fields.
    static string Names(string names)
    {
        return names.Replace("|", "~#~");
    }

    // The 13 fields of data.portal.example/LandingData.aspx: type, track title and ID, album title
    // and ID, artist title and ID, playlist title and ID, user name and ID, image, count; all
    // empty for an unknown link.
    public static string[] LandingData(string link)
    {
        string[] parts = (link ?? "").Split(':');
        string id = parts.Length == 3 && parts[0] == "velnetra" ? parts[2] : null;
        lock (StubData.Sync)
        {
            XElement[] tracks = StubData.Tracks().ToArray();
            switch (id == null ? "" : parts[1])
            {
                case "track":
                    XElement track = StubData.Track(id);
                    if (track != null)
                        return Fields("track", track, track.Parent, track.Parent, null, null, track.Parent, null);
                    break;
                case "product":
                    XElement[] ofProduct = tracks.Where(t => A(t.Parent, "ClassID") == id).ToArray();
                    if (ofProduct.Length > 0)
                        return Fields("product", null, ofProduct[0].Parent, ofProduct[0].Parent, null, null, ofProduct[0].Parent, ofProduct.Length);
                    break;
                case "participant":
                    XElement[] ofArtist = tracks.Where(t => A(t.Parent, "ParticipantClassID") == id).ToArray();
                    if (ofArtist.Length > 0)
                        return Fields("participant", null, null, ofArtist[0].Parent, null, null, ofArtist[0].Parent, ofArtist.Length);
                    break;
                case "playlist":
                    XElement playlist = StubData.Playlist(id);
                    if (playlist != null)
                    {
                        XElement[] listed = StubData.PlaylistTracks(playlist).ToArray();
                        return Fields("playlist", null, null, null, playlist, StubData.UserByClassID(A(playlist, "UserClassID")),
                            listed.Length > 0 ? listed[0].Parent : null, listed.Length);
                    }
                    break;
                case "user":
                    XElement user = StubData.UserByClassID(id);
                    if (user != null)
                        return Fields("user", null, null, null, null, user, null, null);
                    break;
            }
            return Enumerable.Repeat("", 13).ToArray();
        }
    }

    static string[] Fields(string type, XElement track, XElement album, XElement artist, XElement playlist, XElement user, XElement image, int? count)
    {
        return new[] { type, A(track, "Title"), A(track, "ClassID"), A(album, "Name"), A(album, "ClassID"),
            Names(A(artist, "Participant")), A(artist, "ParticipantClassID"), A(playlist, "Title"), A(playlist, "ClassID"),
            A(user, "Name"), A(user, "ClassID"), image == null ? "" : ImageUrl + A(image, "ImageClassID"), count == null ? "" : count.ToString() };
    }

    // The 4 fields of backend.portal.example/LandingData.aspx: type, title, artist (the owner of a
    // playlist, the track count of a participant), image.
    public static string[] ShortLandingData(string link)
    {
        string[] f = LandingData(link);
        switch (f[0])
        {
            case "track": return new[] { f[0], f[1], f[5], f[11] };
            case "product": return new[] { f[0], f[3], f[5], f[11] };
            case "participant": return new[] { f[0], f[5], f[12], f[11] };
            case "playlist": return new[] { f[0], f[7], f[9], f[11] };
            case "user": return new[] { f[0], f[9], "", f[11] };
            default: return new[] { "", "", "", "" };
        }
    }

    // backend.portal.example/CCPStart.aspx: a new order of a known user.
    public static string StartOrder(string user, string version)
    {
        lock (StubData.Sync)
        {
            if (StubData.User(user) == null)
                return "0|Neznámý uživatel";
            long id = ++lastOrder;
            orders[id] = user + " (" + version + ")";
            return "1|" + id;
        }
    }

    // data.portal.example/CCPLanding.aspx: the reply for an order the gateway has sent the payer
    // back from with result r.
    public static string Reply(string order, string result)
    {
        lock (StubData.Sync)
        {
            long id;
            string what;
            if (!long.TryParse(order, out id) || !orders.TryGetValue(id, out what))
                return "Neznámá objednávka " + order;
            return "Objednávka " + id + " " + what + ": platba nebyla provedena (" + result + ")";
        }
    }
}
