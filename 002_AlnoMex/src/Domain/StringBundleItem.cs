using System;
using System.Xml.Serialization;

namespace AlnoMex.Domain
{
    /// <summary>
    /// Both fields serialize as XML attributes; nothing enforces unique ids.
    /// </summary>
    [Serializable]
    public class StringBundleItem
    {
        /// <summary>
        /// 唯一标识符
        /// </summary>
        [XmlAttribute]
        public string id;

        /// <summary>
        /// 与 id 关联的值
        /// </summary>
        [XmlAttribute]
        public string value;
    }
}
