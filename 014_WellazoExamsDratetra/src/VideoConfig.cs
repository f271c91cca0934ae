/*
 * XML layout of the online demo list, with root "videos", then "exam", "subject" and "video"
 * elements. OnlineFileName matches exam id to the current SubjectId, subject name to the question
 * type name, and qno to the question's SourceNo.
 */
using System.Xml.Serialization;

namespace Wellazo.Exams.Dratetra
{
    [XmlRoot("videos")]
    public class VideoConfig
    {
        /// <summary>
        /// When no child element is present, the array is left null; OnlineFileName's null-checked
        /// lookup then returns null.
        /// </summary>
        [XmlElement(ElementName = "exam")]
        public Exam[] Exams { get; set; }
        /// <summary>
        /// 科目考试
        /// </summary>
        public class Exam
        {
            /// <summary>
            /// 套题唯一业务Id
            /// </summary>
            [XmlAttribute(AttributeName = "id")]
            public string id { get; set; }
            /// <summary>
            /// 在线演示文件下载
            /// </summary>
            [XmlAttribute("url")]
            public string DownloadUrl { get; set; }

            [XmlElement(ElementName = "subject")]
            public Subject[] Subjects { get; set; }


            /// <summary>
            /// 试题类型演示
            /// </summary>
            public class Subject
            {
                [XmlAttribute(AttributeName = "name")]
                public string Name { get; set; }

                [XmlElement(ElementName = "video")]
                public Video[] Videos { get; set; }


                /// <summary>
                /// 每个试题的演示动画
                /// </summary>
                public class Video
                {
                    /// <summary>
                    /// The XML attribute is named "uri" but fills Url; it must be an absolute http
                    /// or https address for PlayOnline to open it.
                    /// </summary>
                    [XmlAttribute(AttributeName = "uri")]
                    public string Url { get; set; }

                    [XmlAttribute(AttributeName = "qno")]
                    public string QuestionNo { get; set; }
                }
            }
        }
    }
}
