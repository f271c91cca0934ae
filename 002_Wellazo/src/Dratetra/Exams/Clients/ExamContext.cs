/*
 * Extends the shared exam context with the client's paper handling: extracting questions,
 * numbering them, rendering a graded paper and submitting scores. InitliazeDbConext opens the
 * question bank and picks the question set. ExtractQuestionFiles then numbers each question and
 * unpacks the material for operation questions. BuildPaper reads those numbers when it writes a
 * PDF into the student's folder. Commit sends the final score either to the exam server or to the
 * web API, depending on ExamMode.
 */
using ExpertPdf.RtfToPdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Communications.Models;
using Microsoft.Win32;
using Wellazo.Dratetra.Exams.Clients.Communications;

namespace Wellazo.Dratetra.Exams.Clients
{
	public class ExamContext : Wellazo.Exams.ExamContext
	{


		public bool InitliazeComplete { get; set; } = false;


		public IDictionary<string, int> ItemSource { get; set; } = new Dictionary<string, int>();

		public int SetNo { get; set; }



            


		/// <summary>
		/// Builds a WPF RichTextBox document in this order: a header, one section per question
		/// type, and inside each section every question with its options, answer or grader
		/// messages. It then saves the document as RTF and converts that to PDF. The header reads
		/// name, exam number and score from the argument. The sections come from this instance's
		/// Questions, and the file goes into this instance's ExamStudentPath.
		/// </summary>
		public string BuildPaper(ExamContext examContext)
		{
            // There are eight headings, one per question type in order, so Questions can hold at
            // most eight types here.
            String[] chineseNumbers = new String[] { "一、", "二、", "三、", "四、", "五、", "六、", "七、", "八、" };
            PdfConverter pdfConverter = new PdfConverter();

            // The chained assignment sets all four page margins to 30.
            pdfConverter.PdfDocumentOptions.TopMargin = pdfConverter.PdfDocumentOptions.RightMargin=pdfConverter.PdfDocumentOptions.LeftMargin=pdfConverter.PdfDocumentOptions.BottomMargin = 30;

            RichTextBox rich = new RichTextBox();

            Paragraph para = new Paragraph();

            para.TextAlignment = TextAlignment.Center;
            String description = "姓名：" + examContext.ExamStudent.Name + "\t\t\t考号：" + examContext.ExamStudent.ExamNo;
			description += string.Format("\t\t\t得分：{0}", examContext.Score);
            Run run = new Run(description);
            para.FontSize = 20;
            para.FontWeight = FontWeight.FromOpenTypeWeight(5);
            para.Inlines.Add(run);
            rich.Document.Blocks.Add(para);


            // Three empty paragraphs put vertical space between the header and the first section.
            para = new Paragraph();
            rich.Document.Blocks.Add(para);
            para = new Paragraph();
            rich.Document.Blocks.Add(para);
            para = new Paragraph();
            rich.Document.Blocks.Add(para);




            int index = 0;
            foreach (var questionInfo in Questions)
            {
                para = new Paragraph();
                run = new Run(chineseNumbers[index++] + questionInfo.Key.Name);
                para.Inlines.Add(run);
                // The section heading shows the sum of the questions' full scores and the sum of
                // their graded scores, with the graded part in red.
                run = new Run(String.Format("（总分：{0}，得分{1}）", questionInfo.Value.Sum(o => o.Score), questionInfo.Value.Sum(o => o.GradeScore)));
                para.Inlines.Add(run);
                run.Foreground = Brushes.Red;
                para.FontSize = 16;
                rich.Document.Blocks.Add(para);

                para = new Paragraph();
                rich.Document.Blocks.Add(para);





                foreach (var question in questionInfo.Value)
                {
                    para = new Paragraph();
                    // QuestionNo comes from ExtractQuestionFiles, so that method must already have
                    // run for the numbers to be meaningful.
                    Run run2 = new Run((question.QuestionNo).ToString()+ "、\t");
                    run2.FontSize = 16;
                    para.Inlines.Add(run2);
                    rich.Document.Blocks.Add(para);

                   
                    Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(rich, question.Title);
                   
                    // The type with No 1 is rendered as a choice question, with lettered options
                    // and the student's answer.
                    if (questionInfo.Key.No == 1)
                    {
                        var seq = 'A';
                            // The options are parsed from SourceAttach and lettered from 'A' by
                            // their position in the list.
                            var items = Wellazo.Exams.DataAccess.ChoiceItem.ParseFrom(question.SourceAttach);
                            for (var i = 0; i < items.Items.Count; ++i)
                            {
                                para = new Paragraph();
                                Run run3 = new Run(String.Format("\t{0}、\t", (Char)(seq + i)));
                                run3.FontSize = 16;
                                para.Inlines.Add(run3);
                                rich.Document.Blocks.Add(para);


                                Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(rich, items.Items[i].Content);
                            }
                        



                        para = new Paragraph();
                        var run4 = new Run("考生答案：\t");
                        run4.FontSize = 16;
                        para.Inlines.Add(run4);
                        int answer;
                        if (int.TryParse(question.StudentAnswer, out answer))
                        {
                            // The stored answer is read as a bit flag and converted to a letter
                            // with log base 2. For example, "4" gives Log(4,2)=2, and 'A'+2 is
                            // 'C'. A non-numeric or empty answer prints "无".
                            run4 = new Run(String.Format("{0}", (char)(seq + Math.Log(answer, 2))));
                        }
                        else
                            run4 = new Run("无");

                        // The raw strings are compared, so the answer turns red whenever the
                        // stored student answer differs from the key text.
                        if (question.StudentAnswer!=question.Answer)
                        {
                            run4.Foreground = Brushes.Red;
                        }
                        run4.FontSize = 16;
                        para.Inlines.Add(run4);
                        rich.Document.Blocks.Add(para);

                        para = new Paragraph();
                        rich.Document.Blocks.Add(para);


                        

                    }
                    else if (questionInfo.Key.IsOperationType)
                    {

                        // Operation questions print the grader's message line by line.
                        var reader = new StringReader(question.ErrorMessage ?? "");
                        string line = null;
                        while ((line = reader.ReadLine()) != null)
                        {
                          
                                para = new Paragraph();
                                var run5 = new Run(line);
                            para.FontSize = 16;
                            para.Inlines.Add(run5);
                                rich.Document.Blocks.Add(para);
                            
                        }


                    }
                }
            }
            // The PDF is always written as paper.pdf in the student's folder, overwriting any
            // earlier one. The folder is created first if it does not exist.
            var target = Path.Combine(this.ExamStudentPath, "paper.pdf");
            if (!Directory.Exists(ExamStudentPath)) Directory.CreateDirectory(ExamStudentPath);
            using (var stream = new MemoryStream())
            {
                rich.SelectAll();
                rich.Selection.Save(stream, DataFormats.Rtf);
                // The saved RTF bytes are decoded as ASCII into the string that the PDF converter
                // takes.
                File.WriteAllBytes(target, pdfConverter.GetPdfBytesFromRtfString(System.Text.Encoding.ASCII.GetString(stream.ToArray())));
            }

            return target;
        }

        public Wellazo.Exams.DataAccess.PaperSolution PaperSolution { get; set; }

        public Wellazo.Exams.QuestionBankContext QuestionBankContext { get; set; }
        public Wellazo.Exams.DataAccess.QuestionType QuestionType { get; set; }

        /// <summary>
        /// Loads the question bank and extracts the paper's questions on a worker task, retrying on
        /// exceptions. Success sets QuestionBankContext, PaperSolution, AllowTime, Questions and
        /// SetNo, and then InitliazeComplete.
        /// </summary>
        public async override Task<bool> InitliazeDbConext()
        {
            var times = 0;
			var task = new Task<bool>(() =>
			{
                while (true)
                {
                    try
                    {
                        // From the fifth attempt onward (times is 4 or more), the helper receives
                        // true as its second argument.
                        var context = Wellazo.Exams.Dratetra.ExamClientHelper.InitliazeExamDbContext(base.QuestionBank,
                            times > 3);

                        // A null context ends the WinForms application and stops the retries with
                        // false.
                        if (context == null) { System.Windows.Forms.Application.Exit(); return false; }
                        this.QuestionBankContext = new Wellazo.Exams.QuestionBankContext(context);
                        PaperSolution = Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().PaperSolution;
                        // ExamTimeSpan is split into minutes and seconds. For example, 5400 gives
                        // 90 minutes 0 seconds.
                        base.AllowTime = new TimeSpan(0, (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().PaperSolution.ExamTimeSpan) / 60, (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().PaperSolution.ExamTimeSpan) % 60);

                        var algorithm = new Wellazo.Exams.Dratetra.ExtractQuestionAlgorithm();
                        algorithm.MaxSetNo = this.QuestionBankContext.MaxSetCount;
                        algorithm.PaperSolution = PaperSolution;
                        algorithm.QuestionTypeQuestionCount = QuestionBankContext.QuestionTypeCount;
                        algorithm.SetInfos = Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().DbContext.SetInfos.ToList();

                        // With SetNo 0 the algorithm chooses the set and reports it back. Any
                        // other value extracts that specific set.
                        if (this.SetNo == 0)
                        {
                            int setNo;

                            Questions = algorithm.Extract(out setNo);
                            SetNo = setNo;
                        }
                        else
                        Questions = algorithm.Extract(this.SetNo);

                        InitliazeComplete = true;
                        return true;
                    }
                    catch (Exception exc)
                    {
                        // Each exception costs one attempt. The check fails once times reaches 10
                        // before the increment, so there are at most eleven attempts in total.
                        if (times++ >= 10)
                            return false;
                    }
                }
            });


            task.Start();

			// Result waits synchronously for the loop to finish, so the calling thread is held
			// until it returns. The method contains no await.
			return task.Result;
		}



		/// <summary>
		/// 给试卷编号并解压操作题的素材：正式考试由 FrmLogin 在打开考试窗口前调用，其他方式由 GeneralExamForm 调用。
		/// </summary>
		public void ExtractQuestionFiles()
		{
			foreach (var questiontype in this.Questions)
			{
				// Numbering restarts for each subject of a question type (GetQuestionNo adds the
				// solution rows before that subject's row), so the third question gets GetQuestionNo(question, 3).
				foreach (var question in questiontype.Value)
				{
					question.QuestionNo = Wellazo.Exams.Dratetra.ExamHelper.GetQuestionNo(question, questiontype.Value.TakeWhile(q => q != question).Count(q => q.Subject.Id == question.Subject.Id) + 1);
					// Operation questions get their zipped material unpacked into the student's
					// per-question path, and the extracted names are kept in FileNames.
					if (question.QuestionType.IsOperationType)
						question.FileNames = Wellazo.Exams.Dratetra.QuestionHelper.ExtractZip(question, Wellazo.Exams.Dratetra.ExamHelper.QuestionPath(this.ExamStudent, question), true);
				}
			}
		}

		public int Step { get; set; }

		public void NotifyAllowEnterChoice()
		{
			// Resetting Step to 0 and then raising StepChanged lets handlers read the new step.
			// The null-conditional call makes this a no-op when there are no subscribers.
			Step = 0;
			this.StepChanged?.Invoke(this, new EventArgs());
		}

		public event EventHandler StepChanged;

		public Wellazo.Dratetra.Exams.Communications.Protocols.LoginMethodType LoginMethod {get;set;}

        /// <summary>
        /// In Exam mode the score and item scores go to the exam server under this paper's Id. In
        /// other modes they are uploaded to the web API only when LoginExcise is set, and otherwise
        /// the method reports success without sending anything.
        /// </summary>
        public override bool Commit(int s, IDictionary<string, int> itemScores)
        {
            if (this.ExamMode == Wellazo.Exams.ExamMode.Exam)
                return Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().CommunicationHelper
                    .CommitPaper(this.Id, s, itemScores);
            else
            {
                if (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().SystemParamterPackage.LoginExcise)
                {
                    var webApi = Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().WebApiCommu;
                    // ItemsScore joins the item scores as key=value pairs separated by semicolons,
                    // so {"1":5,"2":3} becomes "1=5;2=3". Guid.Parse throws if the student's
                    // CurrentExamId or the bank Id is null or malformed. A null QuestionType sends
                    // a null type id.
                    var exciseScore = new ExciseScore()
                    {
                        ExamTime = DateTime.Now,
                        ItemsScore = string.Join(";", itemScores.Select(x => string.Format("{0}={1}", x.Key, x.Value))),
                        Score = s,
                        SetNo = this.SetNo,
                        StudentId = Guid.Parse(Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>().Student.CurrentExamId),
                        SubjectId = Guid.Parse(this.QuestionBank?.Id),
                        QuestionTypeId = this.QuestionType== null ? (string)null:this.QuestionType.Id.ToString()
                    };

                    // The upload's result becomes Commit's result.
                    return webApi.UploadExciseScore(exciseScore);
                }
                else
                    return true;

            }
        }
    }
}
