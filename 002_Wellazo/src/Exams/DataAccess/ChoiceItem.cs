using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 选择题的选项，存在试题的 SourceAttach 中：UTF-8 编码的 JSON 字符串数组，依次为各选项的内容（RTF），
    /// 如 ["{\\rtf1 选项A}","{\\rtf1 选项B}"]。
    /// </summary>
    public class ChoiceItem
    {
        public List<ChoiceItemEntry> Items { get; } = new List<ChoiceItemEntry>();

        /// <summary>
        /// 没有内容（null）时返回 null。
        /// </summary>
        public static ChoiceItem ParseFrom(byte[] sourceAttach)
        {
            if (sourceAttach == null)
                return null;
            var item = new ChoiceItem();
            item.Items.AddRange(JsonConvert.DeserializeObject<string[]>(Encoding.UTF8.GetString(sourceAttach)).Select(o => new ChoiceItemEntry { Content = o }));
            return item;
        }
    }

    /// <summary>
    /// 一个选项。
    /// </summary>
    public class ChoiceItemEntry
    {
        /// <summary>
        /// 选项内容（RTF）。
        /// </summary>
        public string Content { get; set; }
    }
}
