using System;

namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// 带返回值的事件处理：返回 true 表示处理方同意继续。
    /// </summary>
    public delegate bool EventHandlerReturn(object sender, EventArgs e);
}
