using TalleLor.Mail;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// SmtpMail (the e-mail settings page's test mail) against Debian's aiosmtpd on this machine.
    /// </summary>
    public class MailTests
    {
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
            int port = FreshSite.FreePort();
            Assert.False(Mail(port).Send());

            string message = FreshSite.Smtp(port, () => Assert.True(Mail(port).Send()));
            Assert.Contains("buyer@localhost", message);
            Assert.Contains("shop@localhost", message);
            Assert.Contains("Test subject", message);
        }
    }
}
