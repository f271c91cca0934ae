/*
 * Abstract base that stores three integer positions and a search string in plain read-write
 * properties with no checks, so any value, including zero, negative or null, is kept as given.
 */
namespace FenlaFen.ParseParam
{
    internal abstract class AbstractPptParseParamOfChart : IFindParseParam
    {
        private int slideNum;
        private int chartNum;
        private int seriesIndex;
        /// <summary>
        /// Stays null until Find is assigned.
        /// </summary>
        private string find;

        public int SlideNum
        {
            get => slideNum;
            set => slideNum = value;
        }

        public int ChartNum
        {
            get => chartNum;
            set => chartNum = value;
        }

        public int SeriesIndex
        {
            get => seriesIndex;
            set => seriesIndex = value;
        }

        public string Find
        {
            get => find;
            set => find = value;
        }
    }
}
