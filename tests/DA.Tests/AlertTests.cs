/*
 * Checks when the plug-in raises its Alert event and when it sends mail. Each test builds a Main
 * whose configuration XML holds only Actions, as "address;host;port", and Keywords, as
 * ';'-separated member names. It writes face snapshots into plugins/fdata through the base class,
 * feeds blank frames and counts alerts. A loopback SMTP server records each mail body, so the test
 * can check that one alert sends one mail with a JPEG and that an empty address sends none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Plugins;
using Xunit;

public class AlertTests : DATest
{
    /// <summary>A mail server on 127.0.0.1 that keeps each mail it receives.</summary>
    class SmtpServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; Port reads the chosen one back from the
        /// endpoint once Start has run in the constructor.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Filled on the server thread and read by the test; Serve adds to it under a lock on the
        /// list itself.
        /// </summary>
        public readonly List<string> Mails = new List<string>();

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpServer()
        {
            listener.Start();
            // A background thread, so the blocking accept loop cannot keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Plays a minimal SMTP server: a 220 greeting, 250 for each command, 354 for DATA and then
        /// every line up to a lone "." collected as one mail, and 221 on QUIT. Any exception, such
        /// as the one Dispose causes in the blocked accept, ends the thread silently.
        /// </summary>
        void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream());
                        StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                        writer.WriteLine("220 ready");
                        // Also stops when the client closes the connection, because ReadLine then
                        // gives null.
                        for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                        {
                            if (line.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                StringBuilder mail = new StringBuilder();
                                for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                                    mail.AppendLine(line);
                                lock (Mails)
                                    Mails.Add(mail.ToString());
                            }
                            // After DATA this 250 acknowledges the end of the mail; otherwise it
                            // acknowledges the command just read.
                            writer.WriteLine("250 ok");
                        }
                        writer.WriteLine("221 bye");
                    }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes the pending AcceptTcpClient throw, which the catch in
            // Serve absorbs.
            listener.Stop();
        }
    }

    static Main Plugin(string actions, string keywords)
    {
        Main main = new Main();
        // Only Actions and Keywords are set, so every other setting is absent from this
        // configuration.
        main.Configuration = new XElement("config", new XElement("Actions", actions), new XElement("Keywords", keywords)).ToString();
        return main;
    }

    [Fact]
    public void ANewSnapshotOfAKeywordMemberRaisesOneAlert()
    {
        Main main = Plugin("", "alice;carol");
        int alerts = 0;
        main.Alert += (sender, e) => alerts++;

        // The snapshot is written before the first frame, so that frame already finds it.
        Snapshot(1, Member("alice"));
        main.ProcessFrame(Frame(64, 48, Color.Black));
        // The same snapshot seen on a second frame must not alert again: the expected count stays
        // 1.
        main.ProcessFrame(Frame(64, 48, Color.Black));
        Assert.Equal(1, alerts);

        int id = 1;
        // Ids 2 to 5: a member who is not a keyword, truncated JSON, JSON without a Face entry,
        // and a jpg with no JSON at all. None of them may alert.
        foreach (string json in new[] { Member("bob"), "{ \"Face\": ", Features, null })
        {
            Snapshot(++id, json);
            main.ProcessFrame(Frame(64, 48, Color.Black));
        }
        Assert.Equal(1, alerts);

        // A new id with the second keyword member, so the count goes from 1 to 2.
        Snapshot(6, Member("carol"));
        main.ProcessFrame(Frame(64, 48, Color.Black));
        Assert.Equal(2, alerts);
    }

    [Fact]
    public void TheAlertSendsOneMailWithTheFrameAndNoneWithoutAnAddress()
    {
        using (SmtpServer smtp = new SmtpServer())
        {
            Snapshot(1, Member("alice"));
            int alerts = 0;
            // The address is followed by the loopback host and the port of the local server.
            Main main = Plugin("guard@example.test;127.0.0.1;" + smtp.Port, "alice");
            main.Alert += (sender, e) => alerts++;
            main.ProcessFrame(Frame(64, 48, Color.Black));
            Assert.Single(smtp.Mails);
            // Subject and attachment type are checked as substrings of the raw mail text.
            Assert.Contains("Subject: DA alert", smtp.Mails[0]);
            Assert.Contains("image/jpeg", smtp.Mails[0]);

            // A new Main sees snapshot 1 as new again, so it alerts, and alerts reaches 2. Its
            // empty address must send no mail, so there is still a single mail.
            main = Plugin(";127.0.0.1;" + smtp.Port, "alice");
            main.Alert += (sender, e) => alerts++;
            main.ProcessFrame(Frame(64, 48, Color.Black));
            Assert.Equal(2, alerts);
            Assert.Single(smtp.Mails);
        }
    }
}
