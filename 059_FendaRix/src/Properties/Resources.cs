using System.IO;

namespace FendaRix.Properties
{
    /// <summary>
    /// The profile templates, one for each profile version, embedded from Resources/6401.xml and
    /// Resources/7000.xml.
    /// </summary>
    internal static class Resources
    {
        internal static string _6401
        {
            get { return Read("FendaRix.Resources.6401.xml"); }
        }

        internal static string _7000
        {
            get { return Read("FendaRix.Resources.7000.xml"); }
        }

        private static string Read(string name)
        {
            using (StreamReader reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream(name)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
