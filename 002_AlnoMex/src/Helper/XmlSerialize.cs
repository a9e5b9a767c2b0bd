/*
 * Reads and writes whole objects as XML files with XmlSerializer. Writing replaces any existing
 * file at the path, and a missing or malformed file throws on reading.
 */
using System.IO;
using System.Xml.Serialization;

namespace Helper
{
    /// <summary>
    /// XML 文件与对象互转
    /// </summary>
    public static class XmlSerialize
    {
        public static void SerializeXML<T>(T obj, string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        public static T DeserializeXML<T>(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
