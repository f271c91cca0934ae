/*
 * Drives a choice-question start panel with three filters: done, not done and wrong answers. The
 * three counts are attribute-registered dependency properties read and written by name through a
 * helper. Clicking a filter button highlights it, records the mode and enables Start only if that
 * filter has questions. Start and close clicks are passed on as events.
 */
using Wellazo.Exams.Dratetra;
using Wellazo.Wpf;
using Wellazo.Wpf.Attributes;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCChoiceQuestion.xaml 的交互逻辑
    /// </summary>
    public partial class UCChoiceQuestion : UserControl
    {
        
        /// <summary>
        /// Registers every [DependencyProperty] member once per type; the getters and setters below
        /// look properties up by name, so this must run before any instance uses them.
        /// </summary>
        static UCChoiceQuestion()
        {
            
            DependencyPropertyAttribute.RegisterDependencyProperties<UCChoiceQuestion>();
        }

        /// <summary>
        /// The string passed to the helper must match the property name exactly, or the lookup
        /// fails.
        /// </summary>
        [DependencyProperty]
        public int HasDoCount
        {
            get { return (int)DependencyObjectHelper.GetValue(this, "HasDoCount"); }
            set { DependencyObjectHelper.SetValue(this, "HasDoCount", value); }
        }

        [DependencyProperty]
        public int UnDoCount
        {
            get { return (int)DependencyObjectHelper.GetValue(this, "UnDoCount"); }
            set { DependencyObjectHelper.SetValue(this, "UnDoCount", value); }
        }
        [DependencyProperty]
        public int ErrorCount
        {
            get { return (int)DependencyObjectHelper.GetValue(this, "ErrorCount"); }
            set { DependencyObjectHelper.SetValue(this, "ErrorCount", value); }
        }


        /// <summary>
        /// Stays NoDone until one of the three filter buttons is clicked.
        /// </summary>
        public ChoiceQuestionMode Mode { get; set; } = ChoiceQuestionMode.NoDone;
        public event EventHandler OnStartExam;
        public event EventHandler OnClosed;

        public UCChoiceQuestion()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// Reads and writes the txtKnowledge element directly instead of a dependency property, so
        /// it cannot be bound.
        /// </summary>
        public string Knowledge
        {
            get
            {
                return this.txtKnowledge.Text;
            }
            set
            {
                this.txtKnowledge.Text = value;
            }
        }

        /// <summary>
        /// Raised only when a handler is attached; otherwise the click is ignored.
        /// </summary>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            if (OnStartExam != null)
            OnStartExam.Invoke(sender, e);
        }



        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if(OnClosed !=null)
            OnClosed(sender, e);
        }

        /// <summary>
        /// A missing or non-Style resource yields null from the cast, which clears the button's
        /// style. For example, with ErrorCount 0 the Start button is disabled.
        /// </summary>
        private void BtnError_Click(object sender, RoutedEventArgs e)
        {
            BtnDone.Style = BtnUnDo.Style = BtnPanels.Resources["NoCurrent"] as Style;
            BtnError.Style = BtnPanels.Resources["Current"] as Style;
            Mode = ChoiceQuestionMode.Error;
            this.BtnStart.IsEnabled = ErrorCount > 0;
        }

        /// <summary>
        /// The count is checked once, at click time, so later count changes do not re-enable or
        /// disable Start.
        /// </summary>
        private void BtnUnDo_Click(object sender, RoutedEventArgs e)
        {
            BtnDone.Style = BtnError.Style = BtnPanels.Resources["NoCurrent"] as Style;
            BtnUnDo.Style = BtnPanels.Resources["Current"] as Style;
            Mode = ChoiceQuestionMode.NoDone;
            this.BtnStart.IsEnabled = UnDoCount > 0;
        }

        /// <summary>
        /// Same pattern as the other filters: Done becomes the highlighted button and Start depends
        /// on HasDoCount.
        /// </summary>
        private void BtnDone_Click(object sender, RoutedEventArgs e)
        {
            BtnUnDo.Style = BtnError.Style = BtnPanels.Resources["NoCurrent"] as Style;
            BtnDone.Style = BtnPanels.Resources["Current"] as Style;
            Mode = ChoiceQuestionMode.Done;
            this.BtnStart.IsEnabled = HasDoCount > 0;
        }
    }
}
