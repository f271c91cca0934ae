/*
 * Holds a standard answer as either a single text or a list of alternatives, and
 * GetStdAnswerToString turns it into one string. That method uses the list whenever the list is
 * set, joining its items with " 或 ", and otherwise returns the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalvaLin.ParseParam
{
    public class StdAnswer
    {
        /// <summary>
        /// Stored as given; nothing in this class reads it.
        /// </summary>
        private int intAnsType = 0;

        public int AnsType
        {
            get { return intAnsType; }
            set { intAnsType = value; }
        }

        private string strStdAnswerText = "";

        public string StdAnswerText
        {
            get { return strStdAnswerText; }
            set { strStdAnswerText = value; }
        }


        private string strStdAnswerValueDesc = "";

        public string StdAnswerValueDesc
        {
            get { return strStdAnswerValueDesc; }
            set { strStdAnswerValueDesc = value; }
        }

        /// <summary>
        /// Starts null, and only a null list makes GetStdAnswerToString fall back to the text.
        /// </summary>
        private List<string> lstStdAnswerLst = null;

        public List<string> StdAnswerLst
        {
            get { return lstStdAnswerLst; }
            set { lstStdAnswerLst = value; }
        }

        public string GetStdAnswerToString()
        {
            string strRtnAnsWer;
            // An empty but non-null list still takes this branch and yields an empty string; for
            // items "a" and "b" the result is "a 或 b".
            if (lstStdAnswerLst != null)
            {
                strRtnAnsWer = String.Join(" 或 ", this.lstStdAnswerLst.ToArray());
            }
            else
            {
                strRtnAnsWer = this.strStdAnswerText;
            }

            return strRtnAnsWer;
        }
    }
}
