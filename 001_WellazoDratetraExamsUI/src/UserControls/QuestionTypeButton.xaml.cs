/*
 * Declares a radio button that stands for one question type in a group of choices. It exposes a
 * caption, an image URI and a show-image flag as dependency properties, so XAML bindings and
 * styles can set them. The QuestionType value it carries is a plain CLR property.
 */
using Wellazo.Exams.DataAccess;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// QuestionTypeButton.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionTypeButton : RadioButton
    {

        public QuestionTypeButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to false, so no image is shown unless a binding, style or setter turns it on.
        /// </summary>
        [Category("显示图片"), Browsable(true),Description("显示图片")]
        public bool ShowImage
        {
            get { return (bool)GetValue(ShowImagePorperty); }
            set { SetValue(ShowImagePorperty, value); }
        }

        public static DependencyProperty ShowImagePorperty =
            DependencyProperty.Register("ShowImage", typeof(bool), typeof(QuestionTypeButton), new PropertyMetadata(false));

        /// <summary>
        /// Registered as "Text" with a null default, so the caption stays empty until a value is
        /// set.
        /// </summary>
        public static DependencyProperty TextPorperty { get; } =
           DependencyProperty.Register("Text", typeof(string), typeof(QuestionTypeButton), new PropertyMetadata(null));

        public string Text
        {
            get { return (string)GetValue(TextPorperty); }
            set { SetValue(TextPorperty, value); }
        }

        /// <summary>
        /// Stored as a Uri rather than an ImageSource, with a null default until a value is
        /// assigned.
        /// </summary>
        public static DependencyProperty ImageSourcePorperty{ get; } =
           DependencyProperty.Register("ImageSource", typeof(Uri), typeof(QuestionTypeButton), new PropertyMetadata(null));

        public Uri ImageSource
        {
            get { return (Uri)GetValue(ImageSourcePorperty); }
            set { SetValue(ImageSourcePorperty, value); }
        }

        /// <summary>
        /// Holds an ordinary field value, so it cannot be a binding target and raises no change
        /// notification when set.
        /// </summary>
        public QuestionType QuestionType { get; set; }

    }
}
