using System.Collections.Generic;

namespace Wellazo.Dratetra.Exams.UI
{
    public static class Switcher
    {
        /// <summary>
        /// 在两个值之间切换：当前为 <paramref name="a"/> 时返回 <paramref name="b"/>，否则返回 <paramref name="a"/>。
        /// </summary>
        public static T Switch<T>(T current, T a, T b)
        {
            return EqualityComparer<T>.Default.Equals(current, a) ? b : a;
        }
    }
}
