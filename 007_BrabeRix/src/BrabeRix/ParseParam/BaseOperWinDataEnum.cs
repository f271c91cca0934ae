namespace BrabeRix.ParseParam
{
    /// <summary>
    /// Windows操作系统数据来源XML节点名称对应的枚举类型
    /// </summary>
    internal enum BOWinOsEnum
    {
        /// <summary>
        /// 不支持的节点名称
        /// </summary>
        NotSupport = 0,

        ////////////////////文件夹///////////////////////////////

        /// <summary>
        /// 文件夹或文件是否存在
        /// </summary>
        FileIsExist = 1,
        /// <summary>
        /// 文件夹或文件是否只读
        /// </summary>
        FileIsReadOnly = 2,
        /// <summary>
        /// 文件夹或文件是否隐藏
        /// </summary>
        FileIsHidden = 3,
        /// <summary>
        /// 文件夹或文件是否存档
        /// </summary>
        FileIsArchive = 4,
        /// <summary>
        /// 快捷文件是否存在
        /// </summary>
        FileShortCutIsExist = 5,
        /// <summary>
        /// 快捷文件名称
        /// </summary>
        FileShortCut = 6,
        /// <summary>
        /// 共享是否存在
        /// </summary>
        ShareIsExist = 7,
        /// <summary>
        /// Windows共享名称
        /// </summary>
        ShareName = 8,
        /// <summary>
        /// Windows共享属性
        /// </summary>
        ShareProperites = 9,
        /// <summary>
        /// 是否打开文件夹选项
        /// </summary>
        IsOpenFolderOptions = 10,
        /// <summary>
        /// 是否显示文件图标而不显示缩略图
        /// </summary>
        DispFileIconAndNeverDispThumbnail = 11,
        /// <summary>
        /// 是否显示文件夹提示中的文件大小信息
        /// </summary>
        DisplayFileSizeInfoInFolderPrompts = 12,
        /// <summary>
        /// 是否在独立窗口中打开文件夹
        /// </summary>
        OpenDFolderInDWindow = 13,
        /// <summary>
        /// 是否隐藏已知文件类型的扩展名
        /// </summary>
        HideExtensions = 14,
        /// <summary>
        /// 是否在标题栏显示完整路径
        /// </summary>
        TitleBarShowsFullPath = 15,
        /// <summary>
        /// 是否显示隐藏的文件,文件夹或驱动器
        /// </summary>
        IsShowHideFolder = 16,
        /// <summary>
        /// 是否显示驱动器盘符
        /// </summary>
        IsShowDriverNumber = 17,
        /// <summary>
        /// 是否显示菜单栏
        /// </summary>
        IsShowMenuBar = 18,
        /// <summary>
        /// 是否显示文件图标,视频任务栏图标,关闭按钮,设置按钮和系统托盘
        /// </summary>
        IsDisplayFileIconOnThumbnail = 19,
        /// <summary>
        /// 鼠标指向驱动器或桌面项显示的提示信息
        /// </summary>
        MousePointDisplayPromptMessage = 20,
        /// <summary>
        /// 隐藏受保护的操作系统文件
        /// </summary>
        HideProtectOperaSysFile = 21,
        /// <summary>
        /// 显示所有文件夹
        /// </summary>
        IsShowAllFolders = 22,
        /// <summary>
        /// 自动键入搜索中自动扩展到当前文件夹
        /// </summary>
        AutoExtendToCurrentFolder = 23,
        /// <summary>
        /// 搜索方式(文件名和内容搜索/始终搜索文件名和内容(可能需要一段时间))
        /// </summary>
        IsSearchFileNameAndContent = 24,
        /// <summary>
        /// 在非索引位置搜索时
        /// </summary>
        IsSearchIncludesSubFolders = 25,
        /// <summary>
        /// 搜索内容时
        /// </summary>
        IsSearchPartMatch = 26,
        /// <summary>
        /// 使用自然语言搜索(例如中国=>查找所有含“中国”的文件)
        /// </summary>
        IsSearchUseNaturalLanguage = 27,
        /// <summary>
        /// 不要使用索引搜索文件夹(搜索速度较慢)
        /// </summary>
        IsSearchNoIndex = 28,
        /// <summary>
        /// 包括系统目录
        /// </summary>
        IsSearchIncludeSystemDir = 29,
        /// <summary>
        /// 包括压缩的(ZIP)文件夹
        /// </summary>
        IsSearchIncludeZipFile = 30,
        /// <summary>
        /// 是否显示详细信息窗格
        /// </summary>
        IsShowDetailsPane = 31,
        /// <summary>
        /// 是否显示预览窗格
        /// </summary>
        IsShowPreviewPane = 32,
        /// <summary>
        /// 是否显示导航窗格
        /// </summary>
        IsShowNavigationPane = 33,
        /// <summary>
        /// 是否显示状态栏
        /// </summary>
        IsShowStatusBar = 34,

        ////////////记事本////////////////////////////////
        /// <summary>
        /// 文件视图
        /// </summary>
        FileView = 35,
        /// <summary>
        /// 是否插入日期和时间
        /// </summary>
        TxtIsInsertDateTime = 36,
        /// <summary>
        /// 是否插入日期
        /// </summary>
        TxtIsInsertDate = 37,
        /// <summary>
        /// 是否插入时间
        /// </summary>
        TxtIsInsertTime = 38,
        /// <summary>
        /// 文件内容
        /// </summary>
        TxtContent = 39,
        /// <summary>
        /// 是否自动换行
        /// </summary>
        TxtWordWrap = 40,
        /// <summary>
        /// 计数结果排序的方式
        /// </summary>
        SortOrder = 41,
        /// <summary>
        /// 计数类型
        /// </summary>
        CaclViewType = 42,
        /// <summary>
        /// 其它信息
        /// </summary>
        ViewOther = 43,
        /// <summary>
        /// 时间计算
        /// </summary>
        DateProcess = 44,
        /// <summary>
        /// 日期计算结果
        /// </summary>
        DateResult = 45,
        ////////////////账户////////////////////////////////////
        /// <summary>
        /// 账户名是否存在
        /// </summary>
        IsExistAccountName = 46,
        /// <summary>
        /// 账户密码
        /// </summary>
        AccountPwd = 47,
        /// <summary>
        /// 账户密码提示
        /// </summary>
        AccountPwdTips = 48,
        /// <summary>
        /// 账户图片索引
        /// </summary>
        AccountPicIndex = 49,
        /// <summary>
        /// 账户类型
        /// </summary>
        AccountType = 50,
        /// <summary>
        /// 家长控制是否开启
        /// </summary>
        IsParentCtrl = 51,
        /// <summary>
        /// 电脑开启时间限制范围
        /// </summary>
        PcTimeControlRange = 52,
        /// <summary>
        /// 是否允许游戏运行
        /// </summary>
        IsAllowPlayGame = 53,
        /// <summary>
        /// 是否允许未分级的游戏
        /// </summary>
        IsUngradedGames = 54,
        /// <summary>
        /// 最高可玩游戏级别
        /// </summary>
        HighestGrade = 55,
        /// <summary>
        /// 阻止被禁止的游戏描述
        /// </summary>
        BlockedGameDesc = 56,
        ////////////主题外观////////////////////////////////////
        /// <summary>
        /// 主题外观类型
        /// </summary>
        ThemeType = 57,
        /// <summary>
        /// 主题名称索引
        /// </summary>
        ThemeNameIndex = 58,
        /// <summary>
        /// 主题
        /// </summary>
        Theme = 59,
        ////////////桌面背景////////////////////////////////////
        /// <summary>
        /// 桌面背景图片索引
        /// </summary>
        SysBgPicIndex = 60,
        /// <summary>
        /// 桌面背景图片位置索引
        /// </summary>
        SysBgImgPosIndex = 61,
        /// <summary>
        /// 桌面背景图片切换时间间隔
        /// </summary>
        SysBgImgTimeInterval = 62,
        /// <summary>
        /// 桌面背景图片是否无序播放
        /// </summary>
        SysBgImgDisorderedPlay = 63,
        ////////////////////计算机名//////////////////////////////
        /// <summary>
        /// 计算机名
        /// </summary>
        ComputerName = 64,
        /// <summary>
        /// 计算机描述
        /// </summary>
        ComputerDesc = 65,
        /// <summary>
        /// 计算机域
        /// </summary>
        ComputerDomain = 66,
        /// <summary>
        /// 计算机工作组
        /// </summary>
        WorkGroup = 67,
        /// <summary>
        /// 是否允许远程帮助
        /// </summary>
        RemoteHelp = 68,
        /// <summary>
        /// 允许就连接远程桌面的用户
        /// </summary>
        RemoteDesktop = 69,
        ////////////////显示和激活///////////////////////////////
        /// <summary>
        /// 显示分辨率
        /// </summary>
        ScreenResolution = 70,
        /// <summary>
        /// 文字缩放
        /// </summary>
        DisplayZoomIndex = 71,
        ////////////////窗口外观//////////////////////////////
        /// <summary>
        /// 窗口颜色
        /// </summary>
        WindowColor = 72,
        /// <summary>
        /// 透明效果
        /// </summary>
        TransparentEffect = 73,
        /// <summary>
        /// 颜色浓度
        /// </summary>
        ColorConcentration = 74,
        ////////////////屏幕保护///////////////////////////////
        /// <summary>
        /// 屏幕保护程序
        /// </summary>
        ScreenSaver = 75,
        /// <summary>
        /// 等待时间(分)
        /// </summary>
        WaitMinute = 76,
        /// <summary>
        /// 从屏幕恢复换起时显示登录界面
        /// </summary>
        ShowLoginScreenWhenRestore = 77,
        /////////////////计算机系统图标///////////////////////////////
        /// <summary>
        /// 文本序列化类型
        /// </summary>
        TextType = 78,
        /// <summary>
        /// 自定义文本
        /// </summary>
        CustomText = 79,
        /// <summary>
        /// 桌面自定义文本字体
        /// </summary>
        CustomTextFont = 80,
        /// <summary>
        /// 桌面自定义文本样式
        /// </summary>
        CustomTextFontStyle = 81,
        /// <summary>
        /// 图片轮换链接
        /// </summary>
        RotateTypeIndex = 82,
        /// <summary>
        /// 文本区域样式
        /// </summary>
        SurfaceStyle = 83,
        /// <summary>
        /// 镜像背景是否高亮显示
        /// </summary>
        ChkMirrorHighlighted = 84,
        ////////////////声音///////////////////////////////
        /// <summary>
        /// 声音方案索引
        /// </summary>
        SoundPlanIndex = 85,
        /// <summary>
        /// 是否播放任务操作系统启动音乐
        /// </summary>
        ChkPlayStartupSound = 86,
        /// <summary>
        /// 其它声音
        /// </summary>
        OtherSound = 87,
        /// <summary>
        /// 声音程序事件
        /// </summary>
        ProgEventSound = 88,
        /// <summary>
        /// 声音减弱类型
        /// </summary>
        ReduceVolType = 89,
        ////////////////桌面：图标///////////////////////////////
        /// <summary>
        /// 桌面是否显示控制面板图标
        /// </summary>
        ControlPanelIcon = 90,
        /// <summary>
        /// 桌面是否显示计算机图标
        /// </summary>
        MyComputeIcon = 91,
        /// <summary>
        /// 桌面是否显示回收站程序图标
        /// </summary>
        RecycleBinIcon = 92,
        /// <summary>
        /// 桌面是否显示主题程序图标
        /// </summary>
        ThemeChangeIcon = 93,
        //////////////键盘 //////////////////////////////
        /// <summary>
        /// 键盘配置
        /// </summary>
        KeyCfg = 94,
        ////鼠标/////////////////////////////////////////////////
        /// <summary>
        /// 双击速度
        /// </summary>
        DoubleClickSpeed = 95,
        /// <summary>
        /// 单击锁定启用
        /// </summary>
        ClickLocked = 96,
        /// <summary>
        /// 鼠标指针主题索引
        /// </summary>
        PointerThemeIndex = 97,
        /// <summary>
        /// 是否阴影
        /// </summary>
        PointerShadow = 98,
        /// <summary>
        /// 是否允许鼠标主题改变
        /// </summary>
        AllowThemeChg = 99,
        /// <summary>
        /// 鼠标指针移动速度
        /// </summary>
        PointerSpeed = 100,
        /// <summary>
        /// 是否增强指针精度
        /// </summary>
        PointerPrecision = 101,
        /// <summary>
        /// 是否自动将指针移动到按钮中(对话框中的)的默认启用值
        /// </summary>
        AutoMoveDefault = 102,
        /// <summary>
        /// 是否显示鼠标轨迹
        /// </summary>
        ShowPointerTrack = 103,
        /// <summary>
        /// 鼠标轨迹值
        /// </summary>
        PointerTrackVal = 104,
        /// <summary>
        /// 是否在键入时隐藏指针
        /// </summary>
        HideWhenTyping = 105,
        /// <summary>
        /// 是否在单击CTRL键时显示鼠标位置启用
        /// </summary>
        ShowPosWhenCtrlPressed = 106,
        /// <summary>
        /// 鼠标滚轮：垂直滚动方式 1隔一行一划 2隔1屏一划
        /// </summary>
        VerticalScrollType = 107,
        /// <summary>
        /// 垂直滚动时滚动的行数
        /// </summary>
        ScrollRow = 108,
        /// <summary>
        /// 鼠标滚轮：水平滚动字符
        /// </summary>
        HorizontalScrollChar = 109,
        //////////////电源管理 //////////////////////////////
        /// <summary>
        /// 选中的电源计划
        /// </summary>
        PowerPlan = 110,
        /// <summary>
        /// 自定义方案
        /// </summary>
        CustomPowerPlan = 111,
        /// <summary>
        /// 所有的计划的状态
        /// </summary>
        PowerPlanSelState = 112,
        /// <summary>
        /// 脱机时关闭显示器
        /// </summary>
        CloseScreenTime = 113,
        /// <summary>
        /// 使计算机进入睡眠
        /// </summary>
        SleepTime = 114,
        /// <summary>
        /// 按电源按扭时
        /// </summary>
        PressPowerButton = 115,
        /// <summary>
        /// 是否启用密码唤醒
        /// </summary>
        IsPassWordWakeUp = 116,
        /////////////键盘 ///////////////////////////////
        /// <summary>
        /// 重复延迟 
        /// </summary>
        RepeatDelay = 117,
        /// <summary>
        /// 重复速度
        /// </summary>
        RepeatSpeed = 118,
        /// <summary>
        /// 光标闪烁速度
        /// </summary>
        TwinkleSpeed = 119,
        /// <summary>
        /// “日期和时间” 独设置时间
        /// </summary>
        UserDateTime = 120,
        /// <summary>
        /// 当前时区索引
        /// </summary>
        DateTimeZoneIndex = 121,
        /// <summary>
        /// 在桌面上显示时钟
        /// </summary>
        IsShowClock = 122,
        /// <summary>
        /// 时钟名称备注
        /// </summary>
        ClockName = 123,
        /// <summary>
        /// 时钟的时区索引
        /// </summary>
        ZoneIndex = 124,
        /// <summary>
        /// 是否同步服务器
        /// </summary>
        IsSyncInternetServer = 125,
        /// <summary>
        /// 时间服务器名称
        /// </summary>
        InternetTimeServerName = 126,
        /// <summary>
        /// 自定义日期和时间的格式索引
        ///  ///////////日期和数字区域设置////////////////////
        /// </summary>
        FormatIndex = 127,
        /// <summary>
        /// 短日期的索引
        /// </summary>
        ShortDateIndex = 128,
        /// <summary>
        /// 长日期的索引
        /// </summary>
        LongDateIndex = 129,
        /// <summary>
        /// 短时间的索引
        /// </summary>
        ShortTimeIndex = 130,
        /// <summary>
        /// 长时间的索引
        /// </summary>
        LongTimeIndex = 131,
        /// <summary>
        /// 一周的第一天的索引
        /// </summary>
        FirstDayOfWeekIndex = 132,
        /// <summary>
        /// 上午时间符号
        /// </summary>
        AMSymbol = 133,
        /// <summary>
        /// 下午时间符号
        /// </summary>
        PMSymbol = 134,
        /// <summary>
        /// 货币符号
        /// </summary>
        CurrencySymbol = 135,
        /// <summary>
        /// 正货币格式的索引
        /// </summary>
        PositiveCurrencyFormatIndex = 136,
        /// <summary>
        /// 负货币格式的索引
        /// </summary>
        MinusCurrencyFormatIndex = 137,
        /// <summary>
        /// 货币的小数位数的索引
        /// </summary>
        DecimalDigitsIndex = 138,
        /// <summary>
        /// 排序顺序的索引
        /// </summary>
        SortMethodIndex = 139,
        /////////////日历 ///////////////////////////////
        /// <summary>
        /// 是否加入日历
        /// </summary>
        IsAddedCalendar = 140,
        /// <summary>
        /// 日历样式
        /// </summary>
        CalendarStyle = 141,
        /// <summary>
        /// 日历瞬时率
        /// </summary>
        CalendarTransparency = 142,
        /// <summary>
        /// 日历前端显示
        /// </summary>
        CalendarFrontDisplay = 143,
        /////////////时钟 ///////////////////////////////
        /// <summary>
        /// 是否添加时钟
        /// </summary>
        IsAddedClock = 144,
        /// <summary>
        /// 桌面时钟名称
        /// </summary>
        DeskTopClockName = 145,
        /// <summary>
        /// “时钟”的时区
        /// </summary>
        ClockTimeZone = 146,
        /// <summary>
        /// 时钟样式
        /// </summary>
        ClockStyle = 147,
        /// <summary>
        /// 是否显示时钟秒
        /// </summary>
        IsShowSecondOfClock = 148,
        /// <summary>
        /// 时钟前端显示
        /// </summary>
        ClockIsFrontDisplay = 149,
        //////////////CPU仪表盘 ///////////////////////////////
        /// <summary>
        /// 是否添加CPU仪表盘
        /// </summary>
        IsAddedCpuDashboard = 150,
        /// <summary>
        /// 仪表盘样式
        /// </summary>
        CpuDashboardStyle = 151,
        /// <summary>
        /// 仪表盘瞬时率
        /// </summary>
        CpuDashboardTransparency = 152,
        /// <summary>
        /// 仪表盘前端显示
        /// </summary>
        CpuDashboardFrontDisplay = 153,
        /////////////幻灯片放映 ///////////////////////////////
        /// <summary>
        /// 是否添加幻灯片放映
        /// </summary>
        IsAddedSlideShow = 154,
        /// <summary>
        /// 幻灯片放映的设置
        /// </summary>
        SlideShowSetting = 155,
        /////////////////设备和打印机///////////////////////////////
        /// <summary>
        /// 打印机设置---默认打印机名称
        /// </summary>
        DefaultPrinter = 156,
        /// <summary>
        /// 打印机设置---是否添加本机打印机
        /// </summary>
        PrinterIsExist = 157,
        /// <summary>
        /// 打印机设置---打印机型号
        /// </summary>
        PrinterModel = 158,
        /// <summary>
        /// 打印机设置---是否共享本打印机
        /// </summary>
        PrinterIsShare = 159,
        /// <summary>
        /// 打印机设置---共享名称
        /// </summary>
        PrinterShareInfo = 160,
        //////////////////任务栏//////////////////////////
        /// <summary>
        /// 锁定任务栏
        /// </summary>
        LockTaskBar = 161,
        /// <summary>
        /// 自动隐藏任务栏
        /// </summary>
        AutoHideTaskBar = 162,
        /// <summary>
        /// 使用小图标
        /// </summary>
        UseSmallIcon = 163,
        /// <summary>
        /// 任务栏在屏幕上的位置
        /// </summary>
        TaskBarPosInScreenIndex = 164,
        /// <summary>
        /// 任务栏按钮
        /// </summary>
        TaskBarBtnIndex = 165,
        /// <summary>
        /// 使用AeroPreek预览
        /// </summary>
        UseAeroPeekDesktop = 166,
        //////////////工具栏//////////////////////////
        /// <summary>
        /// 资源管理工具栏
        /// </summary>
        WindowsResMngIndex = 167,
        /// <summary>
        /// 网络
        /// </summary>
        NetworkIndex = 168,
        /// <summary>
        /// 扬声器
        /// </summary>
        VolumnIndex = 169,
        /// <summary>
        /// 操作中心
        /// </summary>
        OperaCenterIndex = 170,
        /// <summary>
        /// 状态栏工具栏窗口任务状态选项卡加载顺序索引
        /// </summary>
        WindowsTaskMngIndex = 171,
        ///////////////通知区域////////////////////////////
        /// <summary>
        /// 始终在任务栏上显示图标和通知
        /// </summary>
        ChkShowAllIconNotify = 172,
        /// <summary>
        /// 时钟
        /// </summary>
        ClockIndex = 173,
        /// <summary>
        /// 音量
        /// </summary>
        SysVolumnIndex = 174,
        /// <summary>
        /// 网络状态
        /// </summary>
        SysNetworkIndex = 175,
        /// <summary>
        /// 电源
        /// </summary>
        SysPowerIndex = 176,
        /// <summary>
        /// 操作中心
        /// </summary>
        SysOperCenterIndex = 177,
        ///////////////电源按扭和盖的操作////////////////////////////
        /// <summary>
        /// 电源按扭操作索引
        /// </summary>
        PowerBtnOperationIndex = 178,
        ////////////隐私////////////////////////////
        /// <summary>
        /// 存储的程序列表
        /// </summary>
        PrivacyStoreProg = 179,
        /// <summary>
        /// 存储的项目列表
        /// </summary>
        PrivacyStorePjt = 180,
        ////////////开始菜单////////////////////////////
        /// <summary>
        /// 常用程序列表
        /// </summary>
        StartMenuShortCut = 181,
        /// <summary>
        /// 常用程序项目列表
        /// </summary>
        StartMenuShortCutItem = 182,
        /// <summary>
        /// 常用程序列表数量
        /// </summary>
        ProgramNum = 183,
        /// <summary>
        /// 常用程序项目列表数量
        /// </summary>
        ItemNum = 184,
        /// <summary>
        /// 在“开始”菜单中排列和显示常用程序和项目
        /// </summary>
        ChkSortMenuByName = 185,
        /// <summary>
        /// 显示帮助
        /// </summary>
        StartMenuChkHelp = 186,
        /// <summary>
        /// 显示家庭组
        /// </summary>
        StartMenuChkFamilyGroup = 187,
        /// <summary>
        /// 连接到/显示选项
        /// </summary>
        ChkConnectTo = 188,
        /// <summary>
        /// 默认程序/显示选项
        /// </summary>
        ChkDefaultProgram = 189,
        /// <summary>
        /// 启用上下文菜单和拖动导航/
        /// </summary>
        ChkEnableContextMenuAndDragDrop = 190,
        /// <summary>
        /// 设备和打印机选项
        /// </summary>
        ChkDeviceAndPrinter = 191,
        /// <summary>
        /// 是否使用大图标
        /// </summary>
        ChkUseLargeIcon = 192,
        /// <summary>
        /// 鼠标指向暂停打开子菜单
        /// </summary>
        ChkMousePauseOpenSubMenu = 193,
        /// <summary>
        /// 是否开启收藏菜单
        /// </summary>
        ChkFavoritesMenu = 194,
        /// <summary>
        /// 搜索程序和控制面板
        /// </summary>
        ChkSearchProgramAndControlPanel = 195,
        /// <summary>
        /// 开始菜单中新安装的程序
        /// </summary>
        ChkHighlightNewProgram = 196,
        /// <summary>
        /// 网络选项
        /// </summary>
        ChkNetwork = 197,
        /// <summary>
        /// 在开始菜单上显示运行命令
        /// </summary>
        ChkRunCommand = 198,
        /// <summary>
        /// 启用最近使用的项目列表
        /// </summary>
        ChkRecentUseItem = 199,
        /// <summary>
        /// 个人文件夹
        /// </summary>
        PersonalFolder = 200,
        /// <summary>
        /// 计算机
        /// </summary>
        StartMenuCompute = 201,
        /// <summary>
        /// 控制面板
        /// </summary>
        StartMenuControlPanel = 202,
        /// <summary>
        /// 录制的电视
        /// </summary>
        RecTv = 203,
        /// <summary>
        /// 视频
        /// </summary>
        Video = 204,
        /// <summary>
        /// 查找其它文件和库
        /// </summary>
        SearchOtherFileAndLib = 205,
        /// <summary>
        /// 图片
        /// </summary>
        Picture = 206,
        /// <summary>
        /// 文档
        /// </summary>
        Doc = 207,
        /// <summary>
        /// 系统管理工具
        /// </summary>
        SysMngTool = 208,
        /// <summary>
        /// 下载
        /// </summary>
        Download = 209,
        /// <summary>
        /// 音乐
        /// </summary>
        Music = 210,
        /// <summary>
        /// 游戏
        /// </summary>
        Game = 211,
        //////////////////回收站//////////////////////////
        /// <summary>
        /// 文件移动到回收站
        /// </summary>
        IsMoveRecycleBin = 212,
        /// <summary>
        /// 最大容量
        /// </summary>
        MaxCapacity = 213,
        /// <summary>
        /// 显示删除确认对话框
        /// </summary>
        IsShowDelDialog = 214,
        /// <summary>
        /// 回收站为空时状态栏上
        /// </summary>
        IsEmptyRecBin = 215,
        /// <summary>
        /// 回收资源文件夹路径
        /// </summary>
        RecycleResource = 216,
        ////////////区域///////////
        /// <summary>
        /// 桌面通知栏捷径“区域图标”是否已存在
        /// </summary>
        DesktopShortCutIsExist = 217,
        /// <summary>
        /// “区域”图标名称
        /// </summary>
        DesktopShortCut = 218,
        /// <summary>
        /// “区域”的捷径路径是否合法
        /// </summary>
        DesktopShortCutPathIsExist = 219,
        /// <summary>
        /// 桌面“区域”图标名称
        /// </summary>
        DesktopShortCutPathByName = 220,
        /// <summary>
        /// 默认输入语言
        /// </summary>
        DefaultInputLang = 221,
        /// <summary>
        /// 输入语言位置
        /// </summary>
        InputLangPath = 222,
        /// <summary>
        /// 输入语言排序
        /// </summary>
        InputLangSort = 223,
        /// <summary>
        /// 输入语言顺序
        /// </summary>
        InputLangSeq = 224,
        /// <summary>
        /// 语言栏类型
        /// </summary>
        LangBarType = 225,
        /// <summary>
        /// 使用透明任务栏
        /// </summary>
        ShowTransparentTaskBar = 226,
        /// <summary>
        /// 在任务栏延长补丁上显示其它语言图标
        /// </summary>
        ShowOtherLangIcon = 227,
        /// <summary>
        /// 在浮动语言栏上显示文字标签
        /// </summary>
        ShowTextLbl = 228,
        /// <summary>
        /// 关闭CapsLock指示器类型
        /// </summary>
        CloseCapsLockType = 229,
        /////////////////操作"重要更新"///////////////////////////////
        /// <summary>
        /// 操作"重要更新"的索引
        /// </summary>
        ImportantUpdateIndex = 230,
        /// <summary>
        /// 操作"重要更新"的当前日期
        /// </summary>
        UpdateOfTime = 231,
        /// <summary>
        /// 操作"重要更新"的建议类型的更新
        /// </summary>
        ChkRecommdUpdate = 232,
        /// <summary>
        /// 操作"重要更新"的允许非管理员用户安装更新档
        /// </summary>
        ChkWhoUpdate = 233
    }

    /// <summary>
    /// 文件类型
    /// </summary>
    internal enum FileType
    {
        /// <summary>
        /// Values are fixed integers, so a stored or compared number keeps its meaning only while
        /// each member keeps its value; add new types at the end instead of renumbering. Folder is
        /// 0, which makes it the default of an unset FileType field.
        /// </summary>
        Folder = 0,

        TXT = 1,

        Jnt = 2,

        Zip = 3,

        Rar = 4,

        Bmp = 5,

        /// <summary>
        /// The four Office document types sit together as 6 to 9, so code that tests a range of
        /// values relies on this order.
        /// </summary>
        ACCDB = 6,
        DOCX = 7,
        XLSX = 8,
        PPTX = 9,

        Briefcase = 10,
        Disk = 11,

        ////////////为帮助页面及按钮的图片////////////////////////////////

        Favorites = 12,//收藏夹
        /// <summary>
        /// Members 12 to 20 name the pictures for help pages and buttons rather than real file
        /// formats; they share the numbering with the file types, so every value stays unique.
        /// </summary>
        DeskTop = 13,
        DownLoad = 14,
        Video = 15,
        Document = 16,
        Music = 17,
        Picture = 18,
        Computer = 19,
        Other = 20,//以帮助中的其它

        /// <summary>
        /// Later types continue from 21 instead of filling gaps, so the earlier values do not move.
        /// </summary>
        JPG = 21,
        MP3 = 22,
        EXE = 23,
        PDF = 24,

        /// <summary>
        /// MP4 is the highest value; any code that sizes a table from the largest member depends on
        /// it staying last.
        /// </summary>
        MP4 = 25
    }
}
