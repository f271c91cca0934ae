/*
 * Answers file-system checks on a student's folder: file or folder existence, a file's read-only,
 * hidden or archive flag, a shortcut's target, or whether a folder is hidden. GetKsAnswer
 * validates the folder and parses PropKey case-insensitively into BOOperFileSysEnum. It then
 * resolves RelativePath under the folder and dispatches on the key, writing "true"/"false" or a
 * path to KsAnswerTxt and problems to ErrInfo.
 */
using System;
using System.IO;

namespace BrabeRix.Com
{
    class BOParamOfOperFileSys : ParseParam.AbstractBOParamOfOperFileSys
    {
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            KsAnswerOfString RetKsResult = new KsAnswerOfString();
            if (string.IsNullOrWhiteSpace(scoringResourcePath))
            {
                RetKsResult.ErrInfo = "[BOParamOfHttp]目标文件为空，程序返回。";
                return RetKsResult;
            }

            string _sourceFilePath = scoringResourcePath;

			
			if (!Directory.Exists(_sourceFilePath))
			{
				RetKsResult.ErrInfo = "考生文件夹不存在!";
				return RetKsResult;
			}
			ParseParam.BOOperFileSysEnum _BoOperFileSys = ParseParam.BOOperFileSysEnum.NotSupport;
			try
			{
				// A null or unrecognised PropKey throws inside Enum.Parse and is mapped to
				// NotSupport, which is then rejected with one message.
				_BoOperFileSys= (ParseParam.BOOperFileSysEnum)Enum.Parse(typeof(ParseParam.BOOperFileSysEnum), this.PropKey, true);
			}
			catch (Exception )
			{
				_BoOperFileSys = ParseParam.BOOperFileSysEnum.NotSupport;
			}

			if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.NotSupport)
			{
				RetKsResult.ErrInfo = "不支持的属性类型！";
				return RetKsResult;
			}

            // An empty RelativePath targets the folder itself; folder "ks" with RelativePath
            // "a\b.txt" gives "ks\a\b.txt", while a rooted RelativePath replaces the folder, as
            // Path.Combine does.
            string targetPath = _sourceFilePath;
            if (!String.IsNullOrEmpty(this.RelativePath))
            {
                targetPath = System.IO.Path.Combine(_sourceFilePath, this.RelativePath);
            }

            if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.FolderIsExist)
            {
                RetKsResult.KsAnswerTxt = Directory.Exists(targetPath) ? "true" : "false";
                return RetKsResult;
            }

            if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.FileIsExist)
            {
                // With an empty RelativePath the target is the folder itself, which File.Exists
                // reports as "false".
                RetKsResult.KsAnswerTxt = File.Exists(targetPath) ? "true" : "false";
                return RetKsResult;
            }

            if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.FileIsReadOnly ||
                _BoOperFileSys == ParseParam.BOOperFileSysEnum.FileIsHidden ||
                _BoOperFileSys == ParseParam.BOOperFileSysEnum.FileIsArchive)
            {
                if (File.Exists(targetPath))
                {
                    FileInfo fi = new FileInfo(targetPath);
                    switch (_BoOperFileSys)
                    {
                        case ParseParam.BOOperFileSysEnum.FileIsReadOnly:
                            RetKsResult.KsAnswerTxt = fi.IsReadOnly ? "true" : "false";
                            break;
                        case ParseParam.BOOperFileSysEnum.FileIsHidden:
                            // This is a bit test on the attribute flags, so a file that is both
                            // hidden and read-only still counts as hidden.
                            if ((fi.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            {
                                RetKsResult.KsAnswerTxt = "true";
                            }
                            else
                            {
                                RetKsResult.KsAnswerTxt = "false";
                            }
                            break;
                        case ParseParam.BOOperFileSysEnum.FileIsArchive:
                            if ((fi.Attributes & FileAttributes.Archive) == FileAttributes.Archive)
                            {
                                RetKsResult.KsAnswerTxt = "true";
                            }
                            else
                            {
                                RetKsResult.KsAnswerTxt = "false";
                            }
                            break;
                    }
                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件不存在";
                }
                return RetKsResult;
            }

            if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.FileShortCut)
            {
                if (File.Exists(targetPath))
                {
                    // WshShell.CreateShortcut on an existing shortcut path loads it rather than
                    // creating one; the answer is its TargetPath, and it stays unset if the cast
                    // yields null.
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut ws = shell.CreateShortcut(targetPath) as IWshRuntimeLibrary.IWshShortcut;
                    if (ws != null)
                    {
                        RetKsResult.KsAnswerTxt = ws.TargetPath;
                    }
                }
                else
                {
                    RetKsResult.ErrInfo = "快捷方式不存在";
                }
                return RetKsResult;
            }

            if (_BoOperFileSys == ParseParam.BOOperFileSysEnum.FolderIsHidden)
            {
                if (Directory.Exists(targetPath))
                {
                    DirectoryInfo fi = new DirectoryInfo(targetPath);
                    if ((fi.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        RetKsResult.KsAnswerTxt = "true";
                    }
                    else
                    {
                        RetKsResult.KsAnswerTxt = "false";
                    }
                }
                else
                {
                    RetKsResult.ErrInfo = "目标文件夹不存在";
                }
            }

            return RetKsResult;
        }      
    }
}
