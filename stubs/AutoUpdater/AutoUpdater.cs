// Stand-in for the AutoUpdater library (not to be had here): the local update configuration
// (AutoUpdater.xml) and one entry of the remote file list.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace KnightsWarriorAutoupdater
{
    [XmlRoot("Config")]
    public class UpConfig
    {
        public bool Enabled { get; set; }
        public string ServerUrl { get; set; }
        [XmlArrayItem("LocalFile")]
        public List<LocalFile> UpdateFileList { get; set; }

        public static UpConfig LoadConfig(string path)
        {
            using (StreamReader reader = new StreamReader(path))
                return (UpConfig)new XmlSerializer(typeof(UpConfig)).Deserialize(reader);
        }
    }

    public class LocalFile
    {
        [XmlAttribute("path")]
        public string Name { get; set; }
        [XmlAttribute("lastver")]
        public string LastVer { get; set; }
    }
}

namespace AutoUpdater
{
    public class RemoteFile
    {
        public string LastVer { get; }

        public RemoteFile(XmlNode node)
        {
            LastVer = node.Attributes["lastver"].Value;
        }
    }
}
