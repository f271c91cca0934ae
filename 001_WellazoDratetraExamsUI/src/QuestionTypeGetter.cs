using System;
using System.IO;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI
{
    public static class QuestionTypeGetter
    {
        /// <summary>
        /// 题型按钮的图标：程序目录下 ui_images\&lt;题型编号&gt;.png。
        /// </summary>
        public static Uri ImageUri(QuestionType questionType)
        {
            // Rooted at the application folder, not the working directory. For example, type No 3
            // gives ui_images\3.png there.
            return new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ui_images", questionType.No + ".png"));
        }
    }
}
