// Stand-in data shared by the stand-ins of the account service (VelnetraRegistrationWEB.asmx) and
// of the company's back end (backend/, data/): users, catalogue and playlists from
// App_Data/data.xml, kept in memory, changes included, while the stand-ins' site runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Hosting;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Looks up users, playlists and tracks in App_Data/data.xml, loaded once into memory; user names
/// and user ClassIDs match ignoring case, playlist and track ClassIDs match exactly. Nothing here
/// takes Sync itself: callers such as BackEnd lock it around each use.
/// </summary>
public static class StubData
{
    public static readonly object Sync = new object();
    static readonly XDocument Doc = XDocument.Load(HostingEnvironment.MapPath("~/App_Data/data.xml"));

    public static XElement User(string name)
    {
        return Doc.Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
    }

    public static XElement UserByClassID(string classID)
    {
        return Doc.Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("ClassID"), classID, StringComparison.OrdinalIgnoreCase));
    }

    public static XElement Playlist(string classID)
    {
        return Doc.Root.Elements("Playlist").FirstOrDefault(p => (string)p.Attribute("ClassID") == classID);
    }

    public static IEnumerable<XElement> Tracks()
    {
        return Doc.Root.Elements("Product").Elements("Track");
    }

    public static XElement Track(string classID)
    {
        return Tracks().FirstOrDefault(t => (string)t.Attribute("ClassID") == classID);
    }

    public static IEnumerable<XElement> PlaylistTracks(XElement playlist)
    {
        return ((string)playlist.Attribute("Tracks")).Split(' ').Select(Track).Where(t => t != null);
    }

    // A catalogue row as the service answers it: the track's attributes and its album's.
    public static XElement Row(XElement track)
    {
        XElement product = track.Parent;
        return new XElement("row",
            new XAttribute("TrackClassID", (string)track.Attribute("ClassID")),
            new XAttribute("Title", (string)track.Attribute("Title")),
            new XAttribute("VersionTitle", (string)track.Attribute("VersionTitle")),
            new XAttribute("Length", (string)track.Attribute("Length")),
            new XAttribute("ProductClassID", (string)product.Attribute("ClassID")),
            new XAttribute("ProductDisplayName", (string)product.Attribute("Name")),
            new XAttribute("ParticipantClassID", (string)product.Attribute("ParticipantClassID")),
            new XAttribute("ParticipantDisplayName", (string)product.Attribute("Participant")),
            new XAttribute("ImageClassID", (string)product.Attribute("ImageClassID")),
            new XAttribute("Genre", (string)product.Attribute("Genre")));
    }
}
