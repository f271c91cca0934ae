namespace Wellazo.Net.Web.Server
{
    /// <summary>
    /// 本机网页服务（echarts 等页面）。
    /// </summary>
    public partial class HttpServer
    {
    }
}
