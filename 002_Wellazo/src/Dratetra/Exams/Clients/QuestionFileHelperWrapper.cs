/*
 * Adapts the static QuestionFileHelper methods to the IQuestionFileHelper interface. Each call
 * casts the interface argument with as, so a non-DataAccess question type reaches the helper as
 * null. InitExamFolder always throws NotSupportedException.
 */
using Wellazo.Exams.DataAccess;
using System;
using System.Drawing;

namespace Wellazo.Dratetra.Exams.Clients
{
    public class QuestionFileHelperWrapper : Wellazo.Exams.IQuestionFileHelper
    {
        public string ExeDefaultPath(Wellazo.Exams.IQuestionType questionType)
        {
            return Wellazo.Exams.Dratetra.QuestionFileHelper.ExeDefaultPath(questionType as Wellazo.Exams.DataAccess.QuestionType);
        }

        public bool InitExamFolder(string path)
        {
            throw new NotSupportedException();
        }

        public Image Query(Wellazo.Exams.IQuestionType qt, bool over = false, bool noattach = false)
        {
            return Wellazo.Exams.Dratetra.QuestionFileHelper.Query(qt as Wellazo.Exams.DataAccess.QuestionType, over, noattach);          
        }
    }
}
