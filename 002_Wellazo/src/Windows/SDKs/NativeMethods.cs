using System.Runtime.InteropServices;
using System.Text;

namespace Wellazo.Windows.SDKs
{
    /// <summary>
    /// Win32 调用（user32）。
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// SystemParametersInfo 的操作。同一个值有两种写法（SPI_GETWORKAREA 与 GET_WORK_AREA 等）。
        /// </summary>
        public enum SPI : uint
        {
            /// <summary>
            /// 设置桌面墙纸。
            /// </summary>
            SET_DESKTOP_WALLPAPER = 0x0014,
            /// <summary>
            /// 设置工作区（桌面去掉任务栏的部分）。
            /// </summary>
            SPI_SETWORKAREA = 0x002F,
            /// <summary>
            /// Same value as SPI_SETWORKAREA; ToString on this value may give either name.
            /// </summary>
            SET_WORK_AREA = SPI_SETWORKAREA,
            /// <summary>
            /// 读取工作区。
            /// </summary>
            SPI_GETWORKAREA = 0x0030,
            GET_WORK_AREA = SPI_GETWORKAREA,
            /// <summary>
            /// 读取桌面墙纸的文件名。
            /// </summary>
            GET_DESKTOP_WALLPAPER = 0x0073,
        }

        /// <summary>
        /// Four sequential ints, matching the Win32 RECT passed by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// For actions whose pvParam is a RECT, such as the work area. SetLastError lets
        /// Marshal.GetLastWin32Error give the cause when false is returned.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, ref RECT pvParam, uint fWinIni);

        /// <summary>
        /// For string actions. For GET_DESKTOP_WALLPAPER, uiParam is the buffer length in
        /// characters.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);
    }
}
