namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// WPF 界面打开 WinForms 窗体的入口：程序启动时设置 <see cref="WinFormStarter"/>（客户端为 ClientWinFormStarter）。
    /// </summary>
    public static class WinFormStartHelper
    {
        public static IWinFormStarter WinFormStarter { get; set; }
    }
}
