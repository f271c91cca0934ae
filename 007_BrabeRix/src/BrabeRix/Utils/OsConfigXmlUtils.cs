/*
 * Maps setting identifiers from BOWinOsEnum to names in the OS simulation configuration.
 * GetNodeNameByEnu gives the element grouping a setting, and GetNodeKeyNameByEnu gives the
 * attribute holding its value. Both return an empty string for identifiers they do not cover.
 */
using System;
using System.Collections.Generic;
using BrabeRix.ParseParam;

namespace BrabeRix.Utils
{
    class OsConfigXmlUtils
    {
        /// <summary>
        /// Attribute name per setting. The account entries have names here but fall through to an
        /// empty element name in GetNodeNameByEnu.
        /// </summary>
        private static Dictionary<BOWinOsEnum, string> dicNodeNames = new Dictionary<BOWinOsEnum, string>()
        {
             { BOWinOsEnum.ThemeType,"ThemeType"},
             { BOWinOsEnum.ThemeNameIndex,"ThemeIndex" },
             { BOWinOsEnum.SysBgImgPosIndex,"ImgPositionIndex"},
             { BOWinOsEnum.SysBgImgTimeInterval,"ImgTimeIntervalIndex"},
             { BOWinOsEnum.SysBgImgDisorderedPlay,"Disordered"},
             { BOWinOsEnum.IsAddedClock,"IsOnDesktop"},
             { BOWinOsEnum.DeskTopClockName,"ClockName"},
             { BOWinOsEnum.ClockTimeZone,"ClockTimeZoneIndex"},
             { BOWinOsEnum.ClockStyle,"StyleIndex"},
             { BOWinOsEnum.IsShowSecondOfClock,"IsShowSecond"},
             { BOWinOsEnum.ClockIsFrontDisplay,"FrontDisplay"},
             { BOWinOsEnum.AccountType,"Type"},
             { BOWinOsEnum.AccountPwd,"Pwd"},
             { BOWinOsEnum.AccountPwdTips,"PwdTips"},
             { BOWinOsEnum.AccountPicIndex,"PictureIndex"}
        };

        public static string GetNodeNameByEnu(BOWinOsEnum enu)
        {
            // Theme settings map to SysTheme, the three background-image settings to
            // SysDesktopBgImg, and the six clock settings to Clock; every other value returns
            // empty.
            if(enu == BOWinOsEnum.ThemeType || enu == BOWinOsEnum.ThemeNameIndex)
            {
                return "SysTheme";
            }
            else if (enu == BOWinOsEnum.SysBgImgPosIndex || enu == BOWinOsEnum.SysBgImgTimeInterval
                || enu == BOWinOsEnum.SysBgImgDisorderedPlay)
            {
                return "SysDesktopBgImg";
            }
            else if (enu == BOWinOsEnum.IsAddedClock || enu == BOWinOsEnum.DeskTopClockName
                || enu == BOWinOsEnum.ClockTimeZone ||enu == BOWinOsEnum.ClockStyle
                || enu == BOWinOsEnum.IsShowSecondOfClock || enu == BOWinOsEnum.ClockIsFrontDisplay
                )
            {
                return "Clock";
            }
            return string.Empty;
        }

        public static string GetNodeKeyNameByEnu(BOWinOsEnum enu)
        {
            // The ContainsKey guard makes an unmapped value yield empty instead of a
            // KeyNotFoundException.
            if (dicNodeNames.ContainsKey(enu))
            {
                return dicNodeNames[enu];
            }
            return string.Empty;
        }
    }
}
