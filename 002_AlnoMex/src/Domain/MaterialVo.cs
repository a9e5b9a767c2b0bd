/*
 * Same XML shape for a material list: each MaterialVo becomes an Item element under the root whose
 * marked fields are string attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlnoMex.Domain
{
    [Serializable]
    public class Materials
    {
        [XmlElement("Item")]
        public List<MaterialVo> list;
    }

    [Serializable]
    public class MaterialVo
    {
        [XmlAttribute]
        public String id;
        [XmlAttribute]
        public String name;
        [XmlAttribute]
        public String path;
        [XmlAttribute]
        public String size;
        [XmlAttribute]
        public String type;
        [XmlAttribute]
        public String pages;

        /// <summary>
        /// Without XmlAttribute, XmlSerializer writes status as a child element instead of an
        /// attribute.
        /// </summary>
        public String status;
    }
}
