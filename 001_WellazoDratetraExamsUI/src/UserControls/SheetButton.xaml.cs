/*
 * Draws one numbered cell of an answer sheet and passes clicks on it up to its owner. Status,
 * current-question flag, recite mode and question number are dependency properties, so bindings
 * and styles can follow their changes. A click raises Click carrying QuestionNo, so one shared
 * handler can tell which question was picked.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// SheetButton.xaml 的交互逻辑
    /// </summary>
    public partial class SheetButton : UserControl
    {

        /// <summary>
        /// Registered without metadata, so it defaults to false; IsCurrent also starts false and
        /// QuestionNo starts at 0.
        /// </summary>
        public static DependencyProperty IsReciteModeProperty { get; } =
            DependencyProperty.Register("IsReciteMode", typeof(bool), typeof(SheetButton));

        public QuestionStatus Status
        {
            get { return (QuestionStatus)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// With no metadata given, the starting value is the enum's default.
        /// </summary>
        public static DependencyProperty StatusProperty { get; } =
            DependencyProperty.Register("Status", typeof(QuestionStatus), typeof(SheetButton));

        public bool IsCurrent
        {
            get { return (bool)GetValue(IsCurrentProperty); }
            set { SetValue(IsCurrentProperty, value); }
        }


        public static DependencyProperty IsCurrentProperty { get; } =
            DependencyProperty.Register("IsCurrent", typeof(bool), typeof(SheetButton));


        public bool IsReciteMode
        {
            get { return (bool)GetValue(IsReciteModeProperty); }
            set { SetValue(IsReciteModeProperty, value); }
        }

        public int QuestionNo
        {
            get { return (int)GetValue(QuestionNoProperty); }
            set { SetValue(QuestionNoProperty, value); }
        }

        public static DependencyProperty QuestionNoProperty { get; } =
            DependencyProperty.Register("QuestionNo", typeof(int), typeof(SheetButton));


        public SheetButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The event payload is the question number, not the clicked control.
        /// </summary>
        public event EventHandler<EventArgs<int>> Click;

        /// <summary>
        /// Reads QuestionNo when the click happens, so a cell renumbered after creation reports its
        /// new number.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            Click.Invoke(sender, new EventArgs<int>(QuestionNo));
        }
    }
}
