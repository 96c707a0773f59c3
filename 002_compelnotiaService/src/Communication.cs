using System.IO;
using System.Text;


namespace com.pelnotia.Service
{
    /// <summary>
    /// The services' configuration file (UpdateService\olservice.dat under the install folder): the
    /// XML that names the service URLs, which ConfigLoad hands out as text. The file is kept as plain
    /// XML, read as it stands.
    /// </summary>
    public class Communication
    {
        public string ConfigLoad(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
