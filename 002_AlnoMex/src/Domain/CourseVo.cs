/*
 * XML serialization shapes for a course list: Courses writes each CourseVo as a repeated Item
 * element directly under the root, and every CourseVo field, including time and size, is a string
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlnoMex.Domain
{
    [Serializable]
    public class Courses{
        [XmlElement("Item")]
	    public List <CourseVo> list;
    }

    [Serializable]
    public class CourseVo
    {
        [XmlAttribute]
        public String id;
        [XmlAttribute]
        public String name;
        [XmlAttribute]
        public String path;
        [XmlAttribute]
        public String type;
        [XmlAttribute]
        public String time;
        [XmlAttribute]
        public String size;
        [XmlAttribute]
        public String creationTime;
    }
}
