/*
 * Static helpers for the updater. One runs an XSLT stylesheet over an XML file and writes an
 * indented UTF-8 file; the other unpacks a CAB into a folder with a Windows tool. Unpacking tries
 * extrac32.exe first and falls back to expand.exe only when that attempt returns false. Only the
 * fallback throws on failure.
 */
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Diagnostics;
using System;
using System.Net;
using System.IO;

namespace com.pelnotia.Update
{
    public class Utility
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so callers use only the
        /// static methods.
        /// </summary>
        private Utility()
        {
        }

        /// <summary>
        /// 进行XSL转换
        /// </summary>
        /// <param name="inputFilePath">需要转换的XML文件</param>
        /// <param name="xslFilePath">XSL文件</param>
        /// <param name="outputFilePath">转换后的文件</param>
        public static void DoXslTransform(string inputFilePath, string xslFilePath, string outputFilePath)
        {
            XmlTextWriter writer = null;

            try
            {
                // The input is loaded into a read-only XPath document before the output file is
                // opened, so a bad input path fails without creating the output.
                XPathDocument doc = new XPathDocument(inputFilePath);

                // FileMode.Create truncates any existing output. Closing the writer in finally
                // also closes this FileStream.
                writer = new XmlTextWriter(new FileStream(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8); 
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                XsltSettings settings = XsltSettings.Default;
                settings.EnableDocumentFunction = true;

                XslCompiledTransform xslt = new XslCompiledTransform();

                // The first argument enables the XSLT document() function, and the second keeps
                // embedded script blocks disabled.
                XsltSettings xsltSettings = new XsltSettings(true, false);

                // The resolver fetches the stylesheet and any imports or includes with the current
                // user's default credentials.
                XmlResolver resolver = new XmlUrlResolver();

                resolver.Credentials = CredentialCache.DefaultCredentials;
                xslt.Load(xslFilePath, xsltSettings, resolver);

                xslt.Transform(doc, writer);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// 解压缩CAB文件
        /// </summary>
        /// <param name="cabFilePath">Cab文件路径（含文件名）</param>
        /// <param name="outFolderPath">解压缩后的文件存放路径</param>
        public static void DoUncompress(string cabFilePath, string outFolderPath)
        {
            // A false result from extrac32 covers both a missing tool and a nonzero exit code, so
            // either case retries with expand.
            if (!DoUncompressByExtrac32(cabFilePath, outFolderPath))
            {
                DoUncompressByExpand(cabFilePath, outFolderPath);
            }
        }

        /// <summary>
        /// 使用Windows自带Extrac32.exe解压缩CAB
        /// </summary>
        /// <param name="cabFilePath">Cab文件路径（含文件名）</param>
        /// <param name="outFolderPath">解压缩后的文件存放路径，若不存在会自动创建</param>
        /// <returns>true：解压成功 false：解压失败</returns>
        private static bool DoUncompressByExtrac32(string cabFilePath, string outFolderPath)
        {
            DirectoryInfo outFolder = new DirectoryInfo(outFolderPath);

            if (!outFolder.Exists)
            {
                outFolder.Create();//确保目标目录存在
            }
            // Refresh reloads the cached directory state after the directory may have been
            // created.
            outFolder.Refresh();

            ProcessStartInfo startInfo = new ProcessStartInfo();
            
            string systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string exePath = Path.Combine(systemPath, "extrac32.exe");
            // This check comes after the output folder has been created, so a missing tool still
            // leaves the folder behind.
            if (!File.Exists(exePath)) return false; // 若程序不存在则返回失败

            startInfo.FileName = exePath;
            // Both paths are quoted so that spaces survive. After /L the output folder comes first
            // and the CAB comes last.
            startInfo.Arguments = "/Y /E /L \"" + outFolder.FullName + "\" \"" + cabFilePath + "\"";
            startInfo.RedirectStandardError = true;//读取标准错误输出
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;

            Process p = Process.Start(startInfo);
            // Standard error is read to the end before waiting, so a full pipe cannot block the
            // tool while this thread waits for it to exit.
            StringReader errorReader = new StringReader(p.StandardError.ReadToEnd());
            p.WaitForExit();

            if (p.ExitCode != 0)
            {
                StringBuilder result = new StringBuilder();

                string line = "";

                while ((line = errorReader.ReadLine()) != null)
                    result.AppendLine(line);

                return false;
            }
            return true;
        }

        /// <summary>
        /// 使用Windows自带Expand.exe解压缩CAB
        /// </summary>
        /// <param name="cabFilePath">CAB文件路径（含文件名）</param>
        /// <param name="outFolderPath">解压缩后的文件存放路径，若不存在会自动创建</param>
        private static void DoUncompressByExpand(string cabFilePath, string outFolderPath)
        {
            DirectoryInfo outFolder = new DirectoryInfo(outFolderPath);

            if (!outFolder.Exists)
            {
                outFolder.Create();//确保目标目录存在
            }
            outFolder.Refresh();

            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.RedirectStandardError = true;//读取标准错误输出
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;

            startInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\expand.exe";
            // Here the CAB comes before the output folder, the reverse of the extrac32 call, and
            // -F:* selects every file inside it.
            startInfo.Arguments = "-F:* \"" + cabFilePath + "\" \"" + outFolder.FullName + "\"";

            Process p = Process.Start(startInfo);

            StringReader errorReader = new StringReader(p.StandardError.ReadToEnd());
            p.WaitForExit();

            if (p.ExitCode != 0)
            {
                StringBuilder result = new StringBuilder();

                string line = "";

                while ((line = errorReader.ReadLine()) != null)
                    result.AppendLine(line);

                // The collected error output becomes the exception message, so the caller sees the
                // tool's own text.
                throw new InvalidOperationException(result.ToString());
            }
        }     
      
    }
}
