// Stand-in for the SMTP server on 127.0.0.1:25: takes mail for its local domains and stores each
// message as it arrives (headers and MIME body) in a file of its mail folder; mail for other
// domains is refused, as a server that relays for nobody refuses it.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class Smtp
{
    readonly string folder;
    readonly string[] domains;
    int count;

    public Smtp(string folder, params string[] domains)
    {
        this.folder = folder;
        this.domains = domains;
        Directory.CreateDirectory(folder);
    }

    public void Serve(TcpClient client)
    {
        using (client)
        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
        using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
        {
            writer.WriteLine("220 localhost SMTP stand-in");
            bool sender = false, recipient = false;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.Split(' ')[0].ToUpperInvariant();
                // EHLO gets a one-line reply that offers no extensions, so a client cannot start
                // TLS or authenticate here; a STARTTLS or AUTH command falls through to the 503
                // reply.
                if (command == "EHLO" || command == "HELO")
                    writer.WriteLine("250 localhost");
                else if (command == "MAIL")
                {
                    sender = true;
                    recipient = false;
                    writer.WriteLine("250 OK");
                }
                else if (command == "RCPT" && sender)
                {
                    string address = line.Substring(line.IndexOf(':') + 1).Trim().Trim('<', '>');
                    string domain = address.Substring(address.LastIndexOf('@') + 1);
                    if (domains.Contains(domain, StringComparer.OrdinalIgnoreCase))
                    {
                        recipient = true;
                        writer.WriteLine("250 OK");
                    }
                    else
                        writer.WriteLine("550 Relaying denied for " + address);
                }
                else if (command == "DATA" && recipient)
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder message = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count) + ".eml";
                    // The message is written exactly as received, with no Received trace line
                    // added as RFC 5321 requires of a real server.
                    File.WriteAllText(Path.Combine(folder, name), message.ToString());
                    sender = recipient = false;
                    writer.WriteLine("250 OK stored as " + name);
                }
                else if (command == "RSET" || command == "NOOP")
                {
                    sender = recipient = command == "NOOP" && sender;
                    writer.WriteLine("250 OK");
                }
                else if (command == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                else
                    writer.WriteLine("503 Bad sequence of commands");
            }
        }
    }
}
