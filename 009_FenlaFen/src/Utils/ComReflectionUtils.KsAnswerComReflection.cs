using System;

using FenlaFen.Extension;
using FenlaFen.ParseParam;

namespace FenlaFen.Utils
{
    partial class ComReflectionUtils
    {
        /// <summary>
        /// 设值
        /// </summary>
        /// <param name="ksAnswer"></param>
        /// <param name="func"></param>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <param name="propVal"></param>
        public static void SetKsAnswerWithParam(KsAnswerOfString ksAnswer, Func<object, string, string, object> func, object obj, string prop, string propVal)
        {
            // Convert.ToString turns a null result into an empty string, so a missing value is
            // stored as "".
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop, propVal));
        }

        /// <summary>
        /// 设值
        /// </summary>
        /// <param name="ksAnswer"></param>
        /// <param name="func"></param>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        public static void SetKsAnswer(KsAnswerOfString ksAnswer, Func<object, string, object> func, object obj, string prop)
        {
            // Same storing rule as the parameterised variant: a null result becomes an empty
            // answer text.
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop));
        }
    }
}
