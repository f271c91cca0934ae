/*
 * Maps an XML document with root element videos onto objects through XmlSerializer: exams carry an
 * id and a download url, and each holds subjects whose videos pair a uri with a question number.
 */
using System.Xml.Serialization;

namespace Wellazo.Exams.Dratetra
{
	[XmlRoot("videos")]
	public class VideoConfig
	{
		/// <summary>
		/// XmlElement on an array reads repeated child elements directly, with no wrapping element.
		/// </summary>
		[XmlElement( ElementName = "exam" )]
		public Exam[] Exams { get; set; }

		public class Exam
		{
			/// <summary>
			/// 和 ExamInfo 中的 ID 一致
			/// </summary>
			[XmlAttribute( AttributeName = "id" )]
			public string id { get; set; }

			[XmlAttribute( "url" )]
			public string DownloadUrl { get; set; }

			[XmlElement( ElementName = "subject" )]
			public Subject[] Subjects { get; set; }

			public class Subject
			{
				[XmlAttribute( AttributeName = "name" )]
				public string Name { get; set; }

				[XmlElement( ElementName = "video" )]
				public Video[] Videos { get; set; }

				public class Video
				{
					[XmlAttribute( AttributeName = "uri" )]
					public string Url { get; set; }

					[XmlAttribute( AttributeName = "qno" )]
					public string QuestionNo { get; set; }
				}
			}
		}
	}
}
