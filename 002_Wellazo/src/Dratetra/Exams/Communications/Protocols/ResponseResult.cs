using System.ComponentModel;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 服务器对请求的处理结果；客户端以 ToString2() 显示其说明。
    /// </summary>
    public enum ResponseResult
    {
        /// <summary>
        /// Done is 0, so a ResponsePackage whose Result was never set reports success.
        /// </summary>
        [Description("操作成功。")]
        Done,
        [Description("准考证号或姓名不正确，请重新输入。")]
        StudentNotFound,
        [Description("服务器处理失败。")]
        Failed,
    }
}
