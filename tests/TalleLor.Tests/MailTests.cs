using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TalleLor.Mail;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// SmtpMail (the e-mail settings page's test mail) against Debian's aiosmtpd on this machine.
    /// </summary>
    public class MailTests
    {
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static SmtpMail Mail(int port)
        {
            var sm = new SmtpMail
            {
                MailDomain = "127.0.0.1", MailDomainPort = port, MailServerUserName = "shop@localhost", MailServerPassWord = "pw",
                From = "shop@localhost", FromName = "shop", RecipientName = "buyer", Subject = "Test subject", Body = "Test body", Html = false
            };
            sm.AddRecipient(new[] { "buyer@localhost" });
            return sm;
        }

        [Fact]
        public void SendDeliversToTheConfiguredServerAndReportsFailure()
        {
            int port = FreePort();
            Assert.False(Mail(port).Send());

            var psi = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process smtp = Process.Start(psi))
            {
                try
                {
                    var output = new System.Text.StringBuilder();
                    smtp.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    smtp.BeginOutputReadLine();
                    for (int i = 0; i < 50; i++)
                    {
                        try { using (new TcpClient("127.0.0.1", port)) break; }
                        catch (SocketException) { Thread.Sleep(100); }
                    }
                    Assert.True(Mail(port).Send());
                    for (int i = 0; i < 50 && !output.ToString().Contains("END MESSAGE"); i++)
                        Thread.Sleep(100);
                    string message;
                    lock (output) message = output.ToString();
                    Assert.Contains("buyer@localhost", message);
                    Assert.Contains("shop@localhost", message);
                    Assert.Contains("Test subject", message);
                }
                finally
                {
                    smtp.Kill();
                }
            }
        }
    }
}
