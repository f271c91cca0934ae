/*
 * Abstract IFindParseParam base that only stores five settable values and adds no logic.
 */
namespace BrabeRix.ParseParam
{
    internal abstract class AbstractBOParamOfWinOs : IFindParseParam
    {
        /// <summary>
        /// With no initializers, the strings start null and Count starts at zero.
        /// </summary>
        public string RelativePath { get; set; }
        public string NodeNames { get; set; }
        public string ProKeys { get; set; }
        public string Find { get; set; }
        public int Count { get; set; }
    }
}
