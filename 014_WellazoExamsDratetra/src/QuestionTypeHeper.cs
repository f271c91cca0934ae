/*
 * Lists the start buttons of an operation question type as caption and command pairs;
 * non-operation types get none.
 */
using Wellazo.Exams.DataAccess;

using System.Collections.Generic;

namespace Wellazo.Exams.Dratetra
{
    public static class QuestionTypeHeper
    {
        /// <summary>
        /// 获得可以使用的启动按钮或配置按钮 - 例如，文字录入中的打字练习
        /// </summary>
        /// <param name="qt"></param>
        /// <returns></returns>
        public static IList<Wellazo.NamedValuePair<string>> GetExecuteButtons(this QuestionType qt)
        {
            IList<Wellazo.NamedValuePair<string>> list = new List<Wellazo.NamedValuePair<string>>();
            if (qt.IsOperationType)
            {
                // Types numbered 13 and 1413 get two fixed buttons whose commands start with "*".
                // Every other operation type gets one button built from its own caption and
                // executable name.
                if (qt.No == 13 || qt.No == 1413)
                {
                    list.Add(new Wellazo.NamedValuePair<string>("启动 Internet Explorer 仿真", "*IE"));
                    list.Add(new Wellazo.NamedValuePair<string>("启动 Outlook Express 仿真", "*OE"));
                }
                else  list.Add(new Wellazo.NamedValuePair<string>(qt.ExamStartButtomText, qt.ExeFileName));
            }
            return list;
        }
    }
}
