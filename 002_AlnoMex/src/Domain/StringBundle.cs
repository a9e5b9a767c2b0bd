/*
 * Holds id and value entries, serialized as repeated Item elements directly under the root.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlnoMex.Domain
{
    [Serializable]
    public class StringBundle
    {
        /// <summary>
        /// 条目列表
        /// </summary>
        [XmlElement("Item")]
        public List<StringBundleItem> list;
    }
}
