/*
 * Event data carrying a set number and the IsTryuse flag to handlers.
 */
using System;

namespace Wellazo.Exams.Dratetra
{
    public class SetNoEventArgs : EventArgs
    {
        #region Instance Properties
        public int SetNo
        {
            get;set;
        }
        public bool IsTryuse { get; set; }
        #endregion Instance Properties
    }
}
