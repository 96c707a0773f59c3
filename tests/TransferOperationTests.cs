using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.TransferOperationLib;
using MimeKit;
using OptionManagement;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;

namespace Tests
{
    /// <summary>
    /// 018 TransferOperationLib in the dictation module: a dictation reserved for mail or FTP is sent by
    /// TransferOperationExec, through 006's SOLLATRAMail (SMTP) and 033's RalroVel, to the servers the
    /// tests start on 127.0.0.1, and received back from them (POP3, IMAP, FTP) into the documents folder;
    /// received mails are kept in mailrecv.xml, received FTP files in ftpidx.xml.
    /// </summary>
    [Collection("FileOperation")]
    public class TransferOperationTests
    {
        private readonly FileOperationHost host;
        /// <summary>
        /// A random temp folder where the generated DSS files are written before import.
        /// </summary>
        private readonly string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public TransferOperationTests(FileOperationHost host)
        {
            this.host = host;
            Directory.CreateDirectory(this.source);
        }

        private string FolderPath(FolderType type)
        {
            FolderReference folder = null;
            // The engine call runs through host.Invoke, and the out value is captured in folder
            // inside the lambda.
            this.host.Invoke(() => this.host.Engine.GetFolder(out folder, type));
            return folder.TargetPath.PathIs;
        }

        /// <summary>A recorder's dictation imported into Folder A, reserved for sending as the send dialogs reserve it.</summary>
        private void Reserve(string name, Delivery delivery, bool mail)
        {
            FolderReference folder = null;
            this.host.Invoke(() => this.host.Engine.GetFolder(out folder, FolderType.FolderA));
            // Builds a DSS file under source with author AUTH1 and imports it into Folder A.
            string file = FileOperationTests.NewDss(this.source, name, "AUTH1");
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { file }, folder, false, out spec)).ResultCode);
            List<DictationReference> dictations = null;
            this.host.Invoke(() => this.host.Engine.GetAllDictations(folder, null, out dictations));
            // Single throws unless exactly one dictation in Folder A has this file name, which is
            // why each test uses a name of its own.
            DictationReference dictation = dictations.Single(d => d.FileName == name);
            dictation.SendReservationInfo = delivery;
            CommandSpecification reserved;
            // The mail reservation takes the profile named in the delivery's mail data, while the
            // FTP reservation needs only the delivery already set on the dictation.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => mail
                ? this.host.Engine.ReservationOfEMail(folder, new List<DictationReference> { dictation }, delivery.EMail.Profile, out reserved)
                : this.host.Engine.ReservationOfFTP(folder, new List<DictationReference> { dictation }, out reserved)));
            // A successful reservation leaves the file in the mail or FTP outbox folder.
            Assert.True(File.Exists(Path.Combine(FolderPath(mail ? FolderType.DictationEmail : FolderType.DictationFTP), name)));
        }

        /// <summary>A send or receive as the module's send/receive command starts it; whether all of it succeeded.</summary>
        private bool Transfer(TransferMode mode)
        {
            TransferOperation transfer = new TransferOperation(this.host.Options);
            TransferOperationExec exec;
            // Initialize must succeed before StartTransferOperation, since it is what supplies the
            // exec that reports progress.
            Assert.Equal(TransferResult.Success, transfer.Initialize(OptionManagement.ModuleType.DM, SystemType.StandaloneSystem, this.host.Options, out exec));
            bool success = false;
            ManualResetEventSlim completed = new ManualResetEventSlim();
            // The handler is attached before the transfer starts, so the completion event cannot
            // be missed; only the completion status sets success and releases the wait.
            exec.ChangeStatusbarSetting += (sender, e) =>
            {
                if (e.changeStatus == TransferStatusId.MailFtpTransfer_TransferCompleted)
                {
                    success = e.IsAllSuccess;
                    completed.Set();
                }
            };
            Assert.Equal(TransferResult.Success, transfer.StartTransferOperation(mode));
            // Waits up to 60 seconds for completion, then Terminate ends the transfer for the same
            // mode.
            Assert.True(completed.Wait(60000), "the transfer did not end");
            transfer.Terminate(mode);
            return success;
        }

        [Theory]
        [InlineData(Protocol.POP3SMTP)]
        [InlineData(Protocol.IMAP)]
        public void ADictationSentByMailIsReceivedFromTheMailServer(Protocol protocol)
        {
            // The protocol's integer value is part of the file name, so the two theory cases never
            // import the same name.
            string name = "MAIL" + (int)protocol + ".dss";
            CfgMfEmailProfile profile;
            using (MailServers servers = new MailServers())
            {
                Assert.Equal(Return.retSuccess, this.host.Options.CreateCfgMfEmailProfile(out profile));
                profile.strProfileName = "Local";
                profile.uiProfileDefault = (uint)ProfileDefaultSetting.PROFILE_DEFAULT_ON;
                profile.uiProtocol = (uint)protocol;
                profile.strAddress = "dss@example.com";
                profile.strServerInformationIncomming = profile.strServerInformationOutgoing = "127.0.0.1";
                profile.strAccountName = "dss";
                profile.strPassword = "secret";
                CfgMfEmailProfileDetail detail = profile.clsDetail;
                // The local SMTP server takes mail without a log-in.
                detail.uiOutgoingServerValue = 0;
                detail.uiPortSettingSMTPPort = (uint)servers.SmtpPort;
                // For IMAP, the IMAP port goes into the POP port field, because the profile has
                // only that one incoming port field.
                detail.uiPortSettingPOPPort = (uint)(protocol == Protocol.IMAP ? servers.ImapPort : servers.PopPort);
                // The detail is copied back into the profile after editing, so the changes it
                // holds are not lost.
                profile.clsDetail = detail;
                Assert.Equal(Return.retSuccess, this.host.Options.AddCfgMfEmailProfile(profile));
                try
                {
                    EMailData mail = new EMailData { Profile = "Local", Subject = "Letter", Body = "Please type." };
                    mail.To = new EMailAddressList(new List<string> { "typist@example.com" });
                    Reserve(name, new Delivery { EMail = mail }, true);

                    Assert.True(Transfer(TransferMode.Send));
                    // Exactly one mail must have reached the SMTP server.
                    MimeMessage sent = MimeMessage.Load(Assert.Single(servers.Mails()));
                    Assert.Equal("Letter", sent.Subject);
                    Assert.Equal("dss@example.com", sent.From.Mailboxes.Single().Address);
                    Assert.Equal("typist@example.com", sent.To.Mailboxes.Single().Address);
                    // The dictation goes with its manage file, and leaves the outbox for Sent Items.
                    Assert.Equal(new[] { name, name + ".xml" }, sent.Attachments.OfType<MimePart>().Select(a => a.FileName));
                    // After a successful send, the dictation has left the mail outbox and is in
                    // Sent Items.
                    Assert.False(File.Exists(Path.Combine(FolderPath(FolderType.DictationEmail), name)));
                    Assert.True(File.Exists(Path.Combine(FolderPath(FolderType.SentItem), name)));

                    Assert.True(Transfer(TransferMode.Recv));
                    string received = Path.Combine(FolderPath(FolderType.MyDocument), name);
                    Assert.True(File.Exists(received));
                    Assert.Contains("typist@example.com", File.ReadAllText(received + ".xml"));
                    // The profile keeps no copy on the server; the received mail is kept in mailrecv.xml.
                    Assert.Empty(servers.Mails());
                    // Counter "0" and the profile id tie the kept record to this profile's
                    // received mail.
                    XElement check = XDocument.Load(OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM") + "mailrecv.xml").Descendants("RecvMailCheck").Single();
                    Assert.Equal(profile.uiProfileId.ToString(), check.Element("Profile").Value);
                    Assert.Equal("Letter", check.Element("Subject").Value);
                    Assert.Equal("0", check.Element("Counter").Value);
                }
                finally
                {
                    // Removed even if an assertion fails, so no local profile is left for the next
                    // test.
                    this.host.Options.RemoveCfgMfEmailProfile(profile.uiProfileId);
                }
            }
        }

        [Fact]
        public void ADictationSentByFtpIsReceivedFromTheFtpServerOnce()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "dss"));
            CfgMfFTPProfile profile;
            using (LocalServer server = new LocalServer("/usr/bin/python3", port => $"-m pyftpdlib -i 127.0.0.1 -p {port} -u dss -P secret -w -d {root}"))
            {
                Assert.Equal(Return.retSuccess, this.host.Options.CreateCfgMfFTPProfile(out profile));
                profile.strProfileName = "LocalFtp";
                profile.strServerInformationAddress = "127.0.0.1";
                profile.uiServerInformationPort = (uint)server.Port;
                profile.strLoginID = "dss";
                profile.strPassword = "secret";
                // Passive mode is on.
                profile.uiDetailPassiveMode = 1;
                // Dictations are sent to, and documents received from, the same folder.
                profile.strDirectryForDictation = profile.strDirectryForDocument = "/dss";
                Assert.Equal(Return.retSuccess, this.host.Options.AddCfgMfFTPProfile(profile));
                try
                {
                    FTPData ftp = new FTPData();
                    ftp.Profiles.Add(new FTPProfile(profile.uiProfileId, profile.strProfileName));
                    Reserve("FTP1.dss", new Delivery { FTP = ftp }, false);

                    Assert.True(Transfer(TransferMode.Send));
                    // The dictation and its .xml manage file both land in the server's dss folder.
                    Assert.Equal(new[] { "FTP1.dss", "FTP1.dss.xml" }, Directory.GetFiles(Path.Combine(root, "dss")).Select(Path.GetFileName).OrderBy(f => f));
                    Assert.True(File.Exists(Path.Combine(FolderPath(FolderType.SentItem), "FTP1.dss")));

                    Assert.True(Transfer(TransferMode.Recv));
                    string documents = FolderPath(FolderType.MyDocument);
                    Assert.True(File.Exists(Path.Combine(documents, "FTP1.dss")));
                    // ftpidx.xml records received files per server, and the port picks this test's
                    // server entry.
                    XElement history = XDocument.Load(ReceivedFileHistory.FilePath).Descendants("server").Single(s => s.Attribute("port").Value == server.Port.ToString());
                    Assert.Equal(new[] { "FTP1.dss", "FTP1.dss.xml" }, history.Elements("file").Select(f => f.Attribute("name").Value).OrderBy(f => f));

                    // The files stay on the server (the profile does not delete them), but ftpidx.xml
                    // keeps them from being received again.
                    Assert.True(Transfer(TransferMode.Recv));
                    // The second receive adds nothing, so there are still only the two FTP1 files.
                    Assert.Equal(2, Directory.GetFiles(documents, "FTP1*").Length);
                }
                finally
                {
                    this.host.Options.RemoveCfgMfFTPProfile(profile.uiProfileId);
                }
            }
        }
    }
}
