namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// 原始素材窗口中的一个文件或文件夹。
    /// </summary>
    public class FileDescription
    {
        public string FullName { get; set; }
        public bool IsFolder { get; set; }
        public string ExtName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Size is display text, not a byte count. For folders, Name is the key into RawResource
        /// groups.
        /// </summary>
        public string Size { get; set; }
    }
}
