// The stand-ins that are servers of their own (see README.md, "Stand-ins"): SQL Server (Tds.cs)
// and SMTP (Smtp.cs). Arguments: the mail folder, then the SQL files the database starts with.
using System;
using System.Linq;
using System.Threading;

public static class Servers
{
    public static void Main(string[] args)
    {
        new Tds(args.Skip(1).ToArray()).Listen(1433);
        Tds.ListenBrowser(1434, 1433);
        new Smtp(args[0], "mail.example", "musicservice.example").Listen(25);
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:1433, SMTP stand-in on 127.0.0.1:25");
        Thread.Sleep(Timeout.Infinite);
    }
}
