/*
 * Serves mail on loopback: Dovecot answers POP3 and IMAP, and an aiosmtpd SMTP server accepts
 * mail, both over one Maildir in a fresh temporary folder. Tests can therefore drop files straight
 * into the mailbox and read them through any protocol. The constructor creates the Maildir
 * folders, a users file and a Dovecot config naming two free ports. It then starts Dovecot, waits
 * for POP3, and starts SMTP. Dispose stops Dovecot with its own command before disposing both
 * processes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Helpers
{
    /// <summary>
    /// A mail server on 127.0.0.1 for the mail tests: Dovecot answers POP3 and IMAP for the user
    /// "dss" (password "secret"), aiosmtpd takes mail over SMTP; both keep it in one Maildir.
    /// </summary>
    public sealed class MailServers : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string config;
        readonly LocalServer dovecot;
        readonly LocalServer smtp;

        public string Maildir { get; }
        /// <summary>
        /// Picked in the initializer, so the port is known before the constructor writes it into
        /// the config; ImapPort is picked in the constructor for the same reason.
        /// </summary>
        public int PopPort { get; } = LocalServer.FreePort();
        public int ImapPort { get; }
        public int SmtpPort => smtp.Port;

        public MailServers()
        {
            Maildir = Path.Combine(folder, "Maildir");
            foreach (string sub in new[] { "new", "cur", "tmp" })
            {
                Directory.CreateDirectory(Path.Combine(Maildir, sub));
            }
            // Dovecot reads the mail as "nobody"; the SMTP server and the tests write it.
            Run("chmod", "-R 0777 " + Maildir);
            File.WriteAllText(Path.Combine(folder, "users"), "dss:{PLAIN}secret\n");
            ImapPort = LocalServer.FreePort();
            config = Path.Combine(folder, "dovecot.conf");
            File.WriteAllText(config, string.Join("\n",
                "base_dir = " + folder + "/run",
                "state_dir = " + folder + "/run",
                "log_path = " + folder + "/dovecot.log",
                "protocols = imap pop3",
                "listen = 127.0.0.1",
                "ssl = no",
                "disable_plaintext_auth = no",
                "auth_failure_delay = 0",
                "mail_location = maildir:" + Maildir,
                "pop3_uidl_format = %08Xu%08Xv",
                "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN username_format=%u " + folder + "/users", "}",
                "userdb {", "  driver = static", "  args = uid=65534 gid=65534 home=" + folder, "}",
                "service imap-login {", "  inet_listener imap {", "    port = " + ImapPort, "  }", "}",
                "service pop3-login {", "  inet_listener pop3 {", "    port = " + PopPort, "  }", "}", ""));
            // The config already fixes both ports, so the lambda ignores its port argument; POP3
            // is waited for on the next line.
            dovecot = new LocalServer("dovecot", port => "-F -c " + config, ImapPort);
            LocalServer.WaitForPort(PopPort);
            // SMTP delivers into the same Maildir that Dovecot serves, so mail sent by a test can
            // be read back over POP3 or IMAP.
            smtp = new LocalServer("/usr/bin/python3", port => $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox {Maildir}");
        }

        /// <summary>Puts a mail into the mailbox, as delivered.</summary>
        public void Deliver(string name, string mime)
        {
            // First every CRLF becomes LF, then every LF becomes CRLF, so mixed input ends as pure
            // CRLF without doubled CRs.
            File.WriteAllText(Path.Combine(Maildir, "new", name), mime.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        }

        /// <summary>The files of the mails in the mailbox.</summary>
        public string[] Mails()
        {
            // Lists both new and cur, since a mail moves from new to cur once a client has seen
            // it.
            var files = new System.Collections.Generic.List<string>(Directory.GetFiles(Path.Combine(Maildir, "new")));
            files.AddRange(Directory.GetFiles(Path.Combine(Maildir, "cur")));
            return files.ToArray();
        }

        static void Run(string program, string arguments)
        {
            // Waits for the command to exit, so permissions or the stop take effect before the
            // caller goes on.
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            // Dovecot is stopped through its own stop command with the same config before the
            // process handles are disposed.
            Run("dovecot", "-c " + config + " stop");
            dovecot.Dispose();
            smtp.Dispose();
        }
    }
}
