/*
 * Scores a Java answer by compiling the submitted source with a configured compiler and then
 * running the produced class with java. GetKsAnswer calls CompileSrcFile, which starts the
 * compiler with CompileOptions and the quoted source path and returns the compiler's exit code. A
 * non-zero code sets the answer text to "false" with a compile-failure description. On success,
 * RunJavaClass starts java on JavaClassFileName in the source file's folder and waits for it. The
 * answer is then returned with no text or description set.
 */
using System.Diagnostics;//编译
using System.IO;
using RalvaLin.ParseParam;
using RalvaLin.Utils;

namespace RalvaLin.Java
{
    class ProgCompileOutputScoringOfJava : IFindParseParam
    {
        /// <summary>
        /// 编译器路径
        /// </summary>
        private string _strCompilerPath;
        /// <summary>
        /// When empty, CompilerExe is started by its name alone.
        /// </summary>
        public string CompilerPath
        {
            get { return _strCompilerPath; }
            set { _strCompilerPath = value; }
        }

        /// <summary>
        /// 编译器可执行文件名
        /// </summary>
        private string _strCompilerExe;
        public string CompilerExe
        {
            get { return _strCompilerExe; }
            set { _strCompilerExe = value; }
        }

        /// <summary>
        /// 编译器选项
        /// </summary>
        private string _strCompileOptions;
        /// <summary>
        /// When not empty, these options are placed before the source path, separated by a space.
        /// </summary>
        public string CompileOptions
        {
            get { return _strCompileOptions; }
            set { _strCompileOptions = value; }
        }

        /// <summary>
        /// 编译结果输出文件
        /// </summary>
        private string _strCompileOutput;
        public string CompileOutput
        {
            get { return _strCompileOutput; }
            set { _strCompileOutput = value; }
        }

        /// <summary>
        /// 编译后输出的class文件的文件名
        /// </summary>
        private string _strJavaClassFileName;
        /// <summary>
        /// Resolved against the folder that holds the source file.
        /// </summary>
        public string JavaClassFileName
        {
            get { return _strJavaClassFileName; }
            set { _strJavaClassFileName = value; }
        }

        /// <summary>
        /// 比较方式
        /// </summary>
        private int _intCompareType;
        public int CompareType
        {
            get { return _intCompareType; }
            set { _intCompareType = value; }
        }


        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            string strSourceFileName = scoringResourcePath.ToString();

            KsAnswerOfString ret = new KsAnswerOfString();
            //编译
            int intCompileRet = CompileSrcFile(strSourceFileName);
            // Only the exit code decides failure. For example, an exit code of 1 yields the answer
            // text "false".
            if (0 != intCompileRet)
            {
                ret.KsAnswerTxt = "false";
                ret.KsAnswerDescription = "编译失败.";
                return ret;
            }

            //执行生成的class文件
            string fileFolder = Path.GetDirectoryName(strSourceFileName);
            string classFile = Path.Combine(fileFolder, this.JavaClassFileName);

            // Nothing from the run is written into ret.
            this.RunJavaClass(Path.Combine(fileFolder, classFile));

            return ret;
        }


        /// <summary>
        /// Describes the compiler path and executable of this rule for display.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "编译器路径为:'" + this.CompilerPath + "'编译可执行文件:'" + this.CompilerExe + "'";
        }

        /// <summary>
        /// 编译
        /// </summary>
        /// <param name="fullFilePath">文件绝对路径</param>
        private int CompileSrcFile(string fullFilePath)
        {
            // UseShellExecute must be false for standard error to be redirected.
            Process process = new Process();
            //配置进程的StartInfo属性
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            string exeName = "";
            if (!string.IsNullOrEmpty(CompilerPath))
            {
                exeName = Path.Combine(CompilerPath, CompilerExe);
            }
            else
            {
                exeName = CompilerExe;
            }

            process.StartInfo.FileName = exeName;
            if (!string.IsNullOrEmpty(CompileOptions))
            {
                process.StartInfo.Arguments = CompileOptions + " ";
            }
            // Quoting keeps a path with spaces as one argument. With the options -g, the arguments
            // read -g "dir\A.java".
            process.StartInfo.Arguments += "\"" + fullFilePath + "\"";

            //启动进程,编译程序
            Process compileProcess = Process.Start(process.StartInfo);
            // Standard error is read to its end before WaitForExit. With this order, a compiler
            // that writes a lot of error text cannot block on a full pipe while this method waits.
            string errInfo = compileProcess.StandardError.ReadToEnd();

            compileProcess.WaitForExit();

            int returnCode = compileProcess.ExitCode;
            string info = "";
            if (returnCode == 0)
            {
                info = "编译成功!";
            }
            else
            {
                info = "编译错误码:'" + returnCode.ToString() + "'";
            }

            return returnCode;
        }

        

        /// <summary>
        /// Starts java, resolved through the process search path, with the quoted path as its only
        /// argument, and blocks until it exits.
        /// </summary>
        private void RunJavaClass(string fullPathFile)
        {
            Process process = new Process();
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.FileName = "java";
            process.StartInfo.Arguments = "\"" + fullPathFile + "\"";
            process.Start();
            process.WaitForExit();
        }
    }
}
