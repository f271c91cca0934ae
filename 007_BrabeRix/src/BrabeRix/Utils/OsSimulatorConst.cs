using System;

namespace BrabeRix.Utils
{
    /// <summary>
    /// Names of the sections and settings in the simulated system's data file. Only the string
    /// values are stored, so renaming a field is harmless. Changing a value makes data already
    /// saved under the old key unreachable, and the code that reads the file and the code that
    /// writes it must use the same constant.
    /// </summary>
    class OsSimulatorConst
    {
        /// <summary>
        /// 操作系统模拟文件名称
        /// </summary>
        public const string KsFileName = "OsFile.data";

        /// <summary>
        /// 操作系统模拟文件全路径名
        /// </summary>
        private static string bs;
        /// <summary>
        /// Full path of the simulated system's data file. It is a process-wide static with no
        /// initial value, so it is null until a caller assigns it. Every reader sees the last value
        /// set, and nothing checks the path on assignment.
        /// </summary>
        public static string OsSimultFullPathFile
        {
            get { return bs; }
            set { bs = value; }
        }

        /// <summary>
        /// Win7操作系统
        /// </summary>
        public const string WINOS = "WinOs";
        /// <summary>
        /// 桌面小工具
        /// </summary>
        public const string DESKTOPLTTOOLS = "DesktopLtTools";
        /// <summary>
        /// 时钟
        /// </summary>
        public const string CLOCK = "Clock";
        /// <summary>
        /// 日历
        /// </summary>
        public const string CALENDAR = "Calendar";
        /// <summary>
        /// CPU监视器
        /// </summary>
        public const string CpuDashboard = "CpuDashboard";
        /// <summary>
        /// 幻灯片
        /// </summary>
        public const string SlideShow = "SlideShow";
        /// <summary>
        /// 内部ID
        /// </summary>
        public const string SID = "SID";
        /// <summary>
        /// 名称
        /// </summary>
        public const string NAME = "Name";
        /// <summary>
        /// 是否存在桌面
        /// </summary>
        public const string ISONDESKTOP = "IsOnDesktop";

        #region 时钟属性
        /// <summary>
        /// \个性化\桌面小
        /// 选择时钟样式
        /// </summary>
        public const string STYLEINDEX = "StyleIndex";
        /// <summary>
        /// 是否显示秒针
        /// </summary>
        public const string ISSHOWSECOND = "IsShowSecond";
        #endregion

        #region 图片显示
        /// <summary>
        /// 选择图片位置
        /// </summary>
        public const string PICTUREINDEX = "PictureIndex";
        #endregion

        /// <summary>
        /// 个性化-->主题
        /// </summary>
        public const string SYSTHEME = "SysTheme";
        /// <summary>
        /// 显示个性化-->窗口颜色并外观
        /// </summary>
        public const string CTRLPNLPERSONAL = "CtrlPnlPersonal";
        public const string WindowColor = "WindowColor";
        /// <summary>
        /// 个性化-->屏幕保护程序
        /// </summary>
        public const string ScreenSaver = "ScreenSaver";
        public const string ScreenSaverThreeDimText = "ScreenSaverThreeDimText";
        public const string WindowsSound = "WindowsSound";
        public const string ProgEventSound = "ProgEventSound";
        public const string WindowsSoundComm = "WindowsSoundComm";
        public const string DesktopIcon = "DesktopIcon";
        /// <summary>
        /// 计算器
        /// </summary>
        public const string CACL = "Cacl";
        /// <summary>
        /// These values carry no Cacl prefix, unlike their field names. CACLVIEWTYPE is stored as
        /// "ViewType", so searches of the data file must use the value, not the field name.
        /// </summary>
        public const string CACLVIEWTYPE = "ViewType";
        public const string CACLNUMBERGROUP = "NumberGroup";
        public const string CACLVIEWOTHER = "ViewOther";
        public const string CACLDATERESULT = "DateResult";
        public const string RESULT = "Result";
        public const string CACLDATEPROCESS = "DateProcess";

        public const string SYSDESKTOPBGIMG = "SysDesktopBgImg";
        /// <summary>
        /// 操作系统用户管理
        /// </summary>
        public const string ADMINISTRATOR = "Administrator";
        /// <summary>
        /// 操作系统用户账号管理
        /// </summary>
        public const string USERACCOUNTMNG = "UserAccountMng";
        /// <summary>
        /// 操作系统用户账号
        /// </summary>
        public const string USERACCOUNT = "UserAccount";
        /// <summary>
        /// 用户本地桌面快捷方式默认布局
        /// </summary>
        public const string DESKTOPUSERITEMS = "DesktopUserItems";       
       
        /// <summary>
        /// 桌面用户文件项
        /// </summary>
        public const string DTUSERITEM = "DtUserItem";
        /// <summary>
        /// 项文本
        /// </summary>
        public const string ITEMTEXT = "ItemText";
        
        public const string DESKTOPSTARTMENUSHORTCUTITEMS = "DesktopStartMenuShortCutItems";
        public const string DSMSCITEM = "DsmscItem";
       
        /// <summary>
        /// 资源管理器
        /// </summary>
        public const string ResourceManager = "ResourceManager";
        /// <summary>
        /// 资源
        /// </summary>
        public const string Resource = "Resource";
        /// <summary>
        /// 资源名称
        /// </summary>
        public const string ResourceName = "ResourceName";
        /// <summary>
        /// 类型
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// 存储
        /// </summary>
        public const string Persist = "Persist";
        /// <summary>
        /// 更新日期
        /// </summary>
        public const string UpdateDate = "UpdateDate";
        /// <summary>
        /// 查看
        /// </summary>
        public const string View = "View";
        /// <summary>
        /// 显示状态栏
        /// </summary>
        public const string IsShowStatusBar = "IsShowStatusBar";
        /// <summary>
        /// 快捷方式-->目标
        /// </summary>
        public const string LinkTarget = "LinkTarget";
        /// <summary>
        /// 快捷方式-->属性
        /// </summary>
        public const string Properites = "Properites";
        /// <summary>
        /// 资源管理器共享
        /// </summary>
        public const string Share = "Share";
        /// <summary>
        /// Joins a resource name and its share details into one stored value, as the example shows.
        /// A name that itself contains this marker would split at the wrong place.
        /// </summary>
        public const string ShareSeparator = "####Share####";//如果共享： aaaa####Share####镜像iso格式
        /// <summary>
        /// 图标标尺对齐---->按修改时间
        /// </summary>
        public const string IsInsertDate = "IsInsertDate";
        /// <summary>
        /// 隐藏已知文件扩展名
        /// </summary>
        public const string HideExtensions = "HideExtensions";
        /// <summary>
        /// 标题栏显示完整路径
        /// </summary>
        public const string TitleBarShowsFullPath = "TitleBarShowsFullPath";
        /// <summary>
        /// 显示隐藏的文件、文件夹和驱动器
        /// </summary>
        public const string IsShowHideFolder = "IsShowHideFolder";
        /// <summary>
        /// 隐藏文件夹选项
        /// </summary>
        public const string IsShowDriverNumber = "IsShowDriverNumber";
        /// <summary>
        /// 打开文件夹选项
        /// </summary>
        public const string IsOpenFolderOptions = "IsOpenFolderOptions";
        /// <summary>
        /// 在缩略图上显示文件图标(G)
        /// </summary>
        public const string IsDisplayFileIconOnThumbnail = "IsDisplayFileIconOnThumbnail";
        /// <summary>
        /// 显示文件图标-->显示文件图标并且从不显示缩略图:1
        /// </summary>
        public const string DispFileIconAndNeverDispThumbnail = "DispFileIconAndNeverDispThumbnail";
        /// <summary>
        /// 在文件夹提示中显示文件大小信息
        /// </summary>
        public const string DisplayFileSizeInfoInFolderPrompts = "DisplayFileSizeInfoInFolderPrompts";
        /// <summary>
        /// 鼠标指向文件夹和桌面项时显示提示信息
        /// </summary>
        public const string MousePointDisplayPromptMessage = "MousePointDisplayPromptMessage";
        /// <summary>
        /// 隐藏受保护的操作系统文件
        /// </summary>
        public const string HideProtectOperaSysFile = "HideProtectOperaSysFile";
        /// <summary>
        /// 在单独的窗口-->打开文件夹
        /// </summary>
        public const string OpenDFolderInDWindow = "OpenDFolderInDWindow";
        /// <summary>
        /// 点击数据库项目可直接打开
        /// </summary>
        public const string ClickOpenProject = "ClickOpenProject";
        /// <summary>
        /// 文件导航<-->显示所有文件夹
        /// </summary>
        public const string IsShowAllFolders = "IsShowAllFolders";

        /*-----进入搜索属性赋值:begin------*/
        /// <summary>
        /// 搜索-->搜索文件名和内容
        /// </summary>
        public const string IsSearchFileNameAndContent = "IsSearchFileNameAndContent";
        /// <summary>
        /// 搜索-->搜索包含子目录
        /// </summary>
        public const string IsSearchIncludesSubFolders = "IsSearchIncludesSubFolders";
        /// <summary>
        /// 搜索-->搜索启用部分匹配
        /// </summary>
        public const string IsSearchPartMatch = "IsSearchPartMatch";
        /// <summary>
        /// 搜索-->搜索添加to搜索使用自然语言
        /// </summary>
        public const string IsSearchUseNaturalLanguage = "IsSearchUseNaturalLanguage";
        /// <summary>
        /// 搜索-->搜索忽略索引仅搜索文件名和内容
        /// </summary>
        public const string IsSearchNoIndex = "IsSearchNoIndex";
        /// <summary>
        /// 搜索-->添加to搜索查看结果
        /// </summary>
        public const string IsSearchIncludeSystemDir = "IsSearchIncludeSystemDir";
        /// <summary>
        /// 搜索-->搜索在结果中包括压缩文件
        /// </summary>
        public const string IsSearchIncludeZipFile = "IsSearchIncludeZipFile";
        /*-----进入搜索属性赋值:end------*/

        /// <summary>
        /// 查看-->菜单栏
        /// </summary>
        public const string IsShowMenuBar = "IsShowMenuBar";
        /// <summary>
        /// 查看-->详细信息窗格
        /// </summary>
        public const string IsShowDetailsPane = "IsShowDetailsPane";
        /// <summary>
        /// 查看-->预览窗格
        /// </summary>
        public const string IsShowPreviewPane = "IsShowPreviewPane";
        /// <summary>
        /// 查看-->导航窗格
        /// </summary>
        public const string IsShowNavigationPane = "IsShowNavigationPane";

        #region 记事本属性
        /// <summary>
        /// 文本 自动换行        
        /// </summary>
        public const string TXTWordWrap = "TxtWordWrap";
        #endregion
       

        /// <summary>
        /// 功能要点信息： 记事本保存文件时个性化设置部分
        /// </summary>
        public static string QuestContent = "";
        /// <summary>
        /// This is a mutable static field, not a const like its neighbours. It can be reassigned at
        /// run time, and callers read whatever value it holds at that moment.
        /// </summary>
        public static string AutoExtendToCurrentFolder = "AutoExtendToCurrentFolder";

        #region 控制面板通常功能设置属性

        /// <summary>
        /// 打印机管理
        /// </summary>
        public const string PrintManager = "PrintManager";
        /// <summary>
        /// 默认打印机
        /// </summary>
        public const string DefaultPrinterSID = "DefaultPrinterSID";
        /// <summary>
        /// 打印机模拟项属性
        /// </summary>
        public const string PrintItem = "PrintItem";
        /// <summary>
        /// 型号
        /// </summary>
        public const string Model = "Model";

        /// <summary>
        /// 打印机-->是否共享
        /// </summary>
        public const string IsShare = "IsShare";
        /// <summary>
        /// 共享信息
        /// </summary>
        public const string ShareInfo = "ShareInfo";
        /// <summary>
        /// "####" also occurs inside ShareSeparator. Text containing the resource share marker
        /// would therefore split into extra pieces when split on this separator.
        /// </summary>
        public const string PrintShareSeparator = "####";

        /// <summary>
        /// 打印机-->设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";
        /// <summary>
        /// 主机名或IP地址
        /// </summary>
        public const string HostNameOrIPAddress = "HostNameOrIPAddress";
        /// <summary>
        /// 端口号
        /// </summary>
        public const string PortNumber = "PortNumber";


        /// <summary>
        /// 属性面板-->计算机名称-->组件
        /// </summary>
        public const string SysPropCmptName = "SysPropCmptName";
        /// <summary>
        /// 属性面板-->计算机名称-->远程
        /// </summary>
        public const string SysPropRemote = "SysPropRemote";

        /// <summary>
        /// 控制面板-->电源选项
        /// </summary>
        public const string CtrlPnlPower = "CtrlPnlPower";
        /// <summary>
        /// 电源选项
        /// </summary>
        public const string PowerPlanSetting = "PowerPlanSetting";
        /// <summary>
        /// 更改高级电源设置
        /// </summary>
        public const string PowerAdvancedSet = "PowerAdvancedSet";

        /// <summary>
        /// 显示选项-->屏幕分辨率
        /// </summary>
        public const string ScreenResln = "ScreenResln";

        /// <summary>
        /// 鼠标属性
        /// </summary>
        public const string CtrlPnlMouse = "CtrlPnlMouse";
        /// <summary>
        /// 鼠标按钮
        /// </summary>
        public const string MouseKey = "MouseKey";
        /// <summary>
        /// 指针
        /// </summary>
        public const string MousePointer = "MousePointer";
        /// <summary>
        /// 指针选项
        /// </summary>
        public const string MousePointerOpt = "MousePointerOpt";
        /// <summary>
        /// 滚轮
        /// </summary>
        public const string MousePulley = "MousePulley";
        /// <summary>
        /// 键盘
        /// </summary>
        public const string CtrlPnlKeyboard = "CtrlPnlKeyboard";
        /// <summary>
        /// 速度
        /// </summary>
        public const string KeyboardSpeed = "KeyboardSpeed";
        /// <summary>
        /// 日期和时间
        /// </summary>
        public const string CtrlPnlDateAndTime = "CtrlPnlDateAndTime";
        /// <summary>
        /// 日期和时间
        /// </summary>
        public const string DateAndTime = "DateAndTime";
        /// <summary>
        /// 附加时钟
        /// </summary>
        public const string AdditionalClock = "AdditionalClock";
        /// <summary>
        /// Internet时间
        /// </summary>
        public const string InternetTime = "InternetTime";

        /// <summary>
        /// 区域和语言
        /// </summary>
        public const string CustomFormatNumber = "CustomFormatNumber";
        public const string CustomFormatCurrency = "CustomFormatCurrency";
        public const string CustomFormatSort = "CustomFormatSort";
        public const string CustomFormatTime = "CustomFormatTime";
        public const string RegionLangFormat = "RegionLangFormat";
        public const string RegionLangPosition = "RegionLangPosition";

        /// <summary>
        /// 属性-->开始菜单(任务栏)
        /// </summary>
        public const string TaskBarStartMenu = "TaskBarStartMenu";
        /// <summary>
        /// 任务栏
        /// </summary>
        public const string TaskBarProp = "TaskBarProp";
        /// <summary>
        /// 任务栏属性-->自定义按钮
        /// </summary>
        public const string TaskBarCustomProp = "TaskBarCustomProp";
        /// <summary>
        ///  任务栏属性-->通知区域-->选择哪些图标显示在任务栏上
        /// </summary> 
        public const string TaskBarSysIcon = "TaskBarSysIcon";
        /// <summary>
        /// 属性-->开始菜单(普通)
        /// </summary>
        public const string StartMenuProp = "StartMenuProp";
        /// <summary>
        /// 属性-->开始菜单-->自定义
        /// </summary>
        public const string StartMenuCustomProp = "StartMenuCustomProp";
        /// <summary>
        /// 显示任务栏上的内容
        /// </summary>
        public const string ToolBarProp = "ToolBarProp";
        /// <summary>
        /// 回收站管理
        /// </summary>
        public const string RecycleBinMng = "RecycleBinMng";
        /// <summary>
        /// 回收站
        /// </summary>
        public const string RecycleBin = "RecycleBin";
        /// <summary>
        /// 回收站资源管理
        /// </summary>
        public const string RecycleResourceMng = "RecycleResourceMng";
        /// <summary>
        /// 回收站资源
        /// </summary>
        public const string RecResource = "RecResource";

        /// <summary>
        /// 我的电脑
        /// </summary>
        public const string MyComputeText = "我的电脑";
        /// <summary>
        /// Each of these desktop items has a Chinese label (Text), which is what is displayed, and
        /// a language-neutral identifier (Tag).
        /// </summary>
        public const string MyComputeTag = "MyCompute";
        /// <summary>
        /// 回收站
        /// </summary>
        public const string RecycleBinText = "回收站";
        /// <summary>
        /// This is the same string as the RecycleBin key above, so the two constants cannot be told
        /// apart by value.
        /// </summary>
        public const string RecycleBinTag = "RecycleBin";
        /// <summary>
        /// 控制面板
        /// </summary>
        public const string ControlPanelText = "控制面板";
        public const string ControlPanelTag = "ControlPanel";


        /// <summary>
        /// 控制面板-->语言和输入法
        /// </summary>
        public const string InputLang = "InputLang";       
        /// <summary>
        /// 语言栏属性
        /// </summary>
        public const string TextServiceInputLangGeneral = "TextServiceInputLangGeneral";
        /// <summary>
        /// 输入法高级键设置
        /// </summary>
        public const string TextServiceInputLangBar = "TextServiceInputLangBar";
        /// <summary>
        /// 语言栏设置
        /// </summary>
        public const string TextServiceInputLangAdvKey = "TextServiceInputLangAdvKey";
        /// <summary>
        /// 安装的文件语言
        /// </summary>
        public const string InstalledInputLang = "InstalledInputLang";

        /// <summary>
        /// 属性-->相关设置
        /// </summary>
        public const string SystemRelateds = "SystemRelateds";

        /// <summary>
        /// 快捷方式-->windows 更新样式 0: 手动 1: 自动检查l. 2: download. 3: autoinstall. 4: scheduled install
        /// </summary>
        public const string WindowsUpdateStyle = "WindowsUpdateStyle";

        #endregion
    }
}
