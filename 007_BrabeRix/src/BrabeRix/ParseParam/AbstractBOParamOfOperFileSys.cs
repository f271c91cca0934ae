// ReSharper disable InconsistentNaming
#pragma warning disable 169,649
namespace BrabeRix.ParseParam
{
    /// <summary>
    /// File-system checks whose target is addressed relative to the candidate folder.
    /// </summary>
    abstract class AbstractBOParamOfOperFileSys : IFindParseParam
    {
        /// <summary>
        /// 相对路径(为空则为父目录)
        /// </summary>
        public string RelativePath { get; set; }
    }
}
