// Stand-in for the PCLAppConfig package: reads the appSettings of an App.config stream.
using System.Collections.Specialized;
using System.IO;
using System.Xml.Linq;

namespace PCLAppConfig
{
    public static class ConfigurationManager
    {
        /// <summary>
        /// Null until Initialise has read a configuration.
        /// </summary>
        public static NameValueCollection AppSettings { get; private set; }

        public static void Initialise(Stream configStream)
        {
            var settings = new NameValueCollection();
            foreach (var add in XDocument.Load(configStream).Root.Element("appSettings").Elements("add"))
            {
                settings[(string)add.Attribute("key")] = (string)add.Attribute("value");
            }
            AppSettings = settings;
        }
    }
}
