/*
 * Runs the FTP client wrapper end to end against a local FTP server that is started fresh for each
 * test instance. The constructor creates a temporary server root with out and in folders and a
 * local scratch folder, then starts the server with that root. Each test connects through Connect,
 * then uploads, lists, downloads, renames or deletes. It checks both the result codes returned and
 * the files that end up under root on disk. Dispose stops the server.
 */
using System;
using System.IO;
using System.Linq;
using DSS.FTP;
using SOLLATRA.FTP;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 033 SOLLATRA.FTP.RalroVel through DSS.FTP.FtpClient and the csftpv10 stand-in
    /// (bin/libcsftpv10.so), against an FTP server (pyftpdlib) that the test starts on 127.0.0.1.
    /// </summary>
    public class FtpTests : IDisposable
    {
        /// <summary>
        /// Server root: a server path such as /out/b.dss is the file root/out/b.dss, which is why
        /// the tests can check server state with File.Exists.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly LocalServer server;

        public FtpTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "out"));
            Directory.CreateDirectory(Path.Combine(root, "in"));
            Directory.CreateDirectory(local);
            // The argument line is built from the port handed to the lambda, the same port Connect
            // later reads back from server.Port.
            server = new LocalServer("/usr/bin/python3", port => $"-m pyftpdlib -i 127.0.0.1 -p {port} -u dss -P secret -w -d {root}");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Returns the client whatever the outcome, with the Connect result in the out parameter,
        /// so a refused login can still be inspected through the returned object.
        /// </summary>
        RalroVel Connect(string password, out EnumDSSFTPResult result)
        {
            var ftp = new RalroVel();
            // The port is cast to uint for the connection record; passive mode is used throughout.
            var connect = new FtpConnect { hostName = "127.0.0.1", port = (uint)server.Port, userName = "dss", password = password, isPassive = true };
            connect.protocol = FtpConnect.FtpProtocolTypeFtp;
            result = ftp.Connect(connect);
            return ftp;
        }

        string LocalFile(string name, string text)
        {
            string path = Path.Combine(local, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void UploadIsListedUnderItsNameAndDownloads()
        {
            EnumDSSFTPResult result;
            RalroVel ftp = Connect("secret", out result);
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, result);

            // "dictation audio" is 15 characters, which is why the listing below must report
            // dwFileSize 15.
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.Upload(LocalFile("dict.dss", "dictation audio"), "/out/dict.dss"));
            var list = new DirFileList();
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.FileList("/out", ref list));
            // Single passes only if /out holds exactly this one entry, which relies on every test
            // instance getting its own fresh root.
            DirFile file = Assert.Single(list.Cast<DirFile>());
            Assert.Equal("dict.dss", file.szFileName);
            Assert.Equal(15u, file.dwFileSize);
            Assert.False(file.isDirectory);

            string copy = Path.Combine(local, "copy.dss");
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.Download(copy, "/out/dict.dss"));
            Assert.Equal("dictation audio", File.ReadAllText(copy));
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.Disconnect());
        }

        [Fact]
        public void RenameAndDelete()
        {
            EnumDSSFTPResult result;
            RalroVel ftp = Connect("secret", out result);
            ftp.Upload(LocalFile("a.dss", "a"), "/out/a.dss");

            // Checks the rename both by its result code and by which of the two files exists under
            // root.
            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.Rename("/out/a.dss", "/out/b.dss"));
            Assert.True(File.Exists(Path.Combine(root, "out", "b.dss")));
            Assert.False(File.Exists(Path.Combine(root, "out", "a.dss")));
            // A rename is only within one folder.
            Assert.Equal(EnumDSSFTPResult.EFTPPutFileRenameError, ftp.Rename("/out/b.dss", "/in/b.dss"));

            Assert.Equal(EnumDSSFTPResult.EFTPNormal, ftp.Delete("/out/b.dss"));
            Assert.False(File.Exists(Path.Combine(root, "out", "b.dss")));
            // The second delete of the same path must fail with the delete error rather than
            // report success.
            Assert.Equal(EnumDSSFTPResult.EFTPDeleteFileError, ftp.Delete("/out/b.dss"));
            ftp.Disconnect();
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            EnumDSSFTPResult result;
            RalroVel ftp = Connect("wrong", out result);

            Assert.Equal(EnumDSSFTPResult.EFTPConnectError, result);
            // A refused login must leave a nonzero library error code as well as the connect error
            // type in error().
            Assert.NotEqual(0u, ftp.GetLatestLibErrorCode);
            Assert.Equal(EnumDSSFTPResult.EFTPConnectError, ftp.error().ErrType);
        }
    }
}
