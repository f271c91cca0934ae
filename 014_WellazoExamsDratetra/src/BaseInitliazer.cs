using System;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    public class BaseInitliazer : IInitliazer<GlobalVar>
    {
        #region Protected Methods

        protected bool CheckInistallFolder(GlobalVar globalVar)
        {
            // Stores the base directory into globalVar.InstallPath as a side effect, so the value
            // is set even when the check fails.
            var installpath = globalVar.InstallPath = AppDomain.CurrentDomain.BaseDirectory;
            // 判断是不是在根目录
            if (System.IO.Path.GetPathRoot(installpath).ToLower()
                ==
                (System.IO.Path.GetDirectoryName(installpath) ?? System.IO.Path.GetPathRoot(installpath)).ToLower())
            {
                // A root install makes GetDirectoryName return null (for example for "C:\"), which is
                // taken as the root and is the case refused here.
                MessageBox.Show("应用程序安装目录错误，不能安装在根目录下。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
                return true;
        }

        #endregion Protected Methods

        #region Public Methods

        public virtual bool Initliaze(GlobalVar var)
        {
            return CheckInistallFolder(var);
        }
        #endregion Public Methods
    }
}
