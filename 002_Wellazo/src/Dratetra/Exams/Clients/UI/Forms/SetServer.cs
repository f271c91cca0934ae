using System;
using System.Net;
using System.Windows.Forms;
using Wellazo.Dratetra.Exams.Clients.Properties;

namespace Wellazo.Dratetra.Exams.Clients.UI.Forms
{
    /// <summary>
    /// 设置考试服务器的地址和端口，确定后由 <see cref="ServerIpEndPoint"/> 给出。
    /// </summary>
    public partial class SetServer : Form
    {
        public SetServer()
        {
            InitializeComponent();
            // Fields start from the saved settings; this form does not write them back.
            txtIp.Text = Settings.Default.SeverHost;
            txtPort.Text = Settings.Default.SeverPort.ToString();
        }

        /// <summary>
        /// 输入的服务器地址和端口（按“确定”之后）。
        /// </summary>
        public IPEndPoint ServerIpEndPoint { get; private set; }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // 地址须是 IP 地址，端口 1～65535。
            if (!IPAddress.TryParse(txtIp.Text.Trim(), out var address) ||
                !int.TryParse(txtPort.Text.Trim(), out var port) || port < IPEndPoint.MinPort + 1 || port > IPEndPoint.MaxPort)
            {
                MessageBox.Show("请输入正确的IP地址及端口号。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The dialog stays open on bad input so the user can correct it, for example port
                // 0 or 70000.
                return;
            }
            // Only an IP address gets here, because a host name fails IPAddress.TryParse.
            ServerIpEndPoint = new IPEndPoint(address, port);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
