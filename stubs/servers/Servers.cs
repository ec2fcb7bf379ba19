// The stand-ins that are servers of their own (see README.md, "Stand-ins"): SQL Server (Tds.cs)
// and SMTP (Smtp.cs). Arguments: the mail folder, then the SQL files the database starts with.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class Servers
{
    public static void Main(string[] args)
    {
        Listen(1433, new Tds(args.Skip(1).ToArray()).Serve);
        Tds.ListenBrowser(1434, 1433);
        Listen(25, new Smtp(args[0], "mail.example", "musicservice.example").Serve);
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:1433, SMTP stand-in on 127.0.0.1:25");
        Thread.Sleep(Timeout.Infinite);
    }

    // Accepts connections on 127.0.0.1:port, each served on a thread of its own.
    static void Listen(int port, Action<TcpClient> serve)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }
}
