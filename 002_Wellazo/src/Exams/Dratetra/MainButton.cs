/*
 * A clickable tile control: a 96-pixel icon on the left, and a title above a description on the
 * right, on a grey background with a thin blue border. Every child panel, label and the picture
 * box send their Click to Button_Click, which raises the private ClickHelper event that the public
 * Click event feeds. Mouse handlers switch the background between a blue hover tint and grey, and
 * a click resets it to grey. The other constructors chain to the parameterless one first, because
 * the properties write straight into child controls that InitializeComponent creates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Wellazo.Windows.Forms;



namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 主页的按钮
    /// </summary>
    public class MainButton : UserControl
    {
        private Panel panelRight;
        private Panel panel2;
        private Label lblQuestionType;
        private Panel panel3;
        private Label lblDescription;
        private Panel panelLeft;
        private PictureBox PictureIcon;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="icon">图标</param>
        /// <param name="name">显示文字</param>
        /// <param name="description">描述文字</param>
        /// <param name="click">点击事件</param>
        public MainButton(string icon, string name, string description = null, EventHandler click = null)
            : this()
        {
            Icon = icon;
            QuestionName = name;
            Description = description;
            // Adding null leaves the subscriber list unchanged, so a tile built without a handler
            // only resets its colour when clicked.
            Click += click;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="icon">图标</param>
        /// <param name="name">显示文字</param>
        /// <param name="description">描述文字</param>
        /// <param name="form">跳过去的目标窗体</param>
        public MainButton(string icon, string name, string description, Form form)
            : this()
        {
            Icon = icon;
            QuestionName = name;
            Description = description;
            // ParentForm is read when the click happens, not at construction, so it is whatever
            // form holds the tile at that moment.
            Click += (o, e) =>
            {
                FormHelper.ShowNext(this.ParentForm, form, false, true, false);
            };
        }

        /// <summary>
        /// 图标Url
        /// </summary>
        public string Icon
        {
            get
            {
                // Setting a location makes the picture box load its image from that path or URL,
                // replacing the image that InitializeComponent embedded.
                return this.PictureIcon.ImageLocation;
            }
            set
            {
                this.PictureIcon.ImageLocation = value;
            }
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string QuestionName
        {
            get
            {
                return this.lblQuestionType.Text;
            }
            set
            {
                lblQuestionType.Text = value;
            }
        }
        /// <summary>
        /// 描述文字
        /// </summary>
        public string Description
        {
            get
            {
                return this.lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainButton()
        {
            this.InitializeComponent();
            // This handler is subscribed before any caller handler, so on every click the
            // background reset runs first.
            ClickHelper += MainButton_ClickHelper;
        }

        private void MainButton_ClickHelper(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(241, 241, 241);
        }

        /// <summary>
        ///  鼠标移入 背景颜色
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(207, 235, 255);
        }

        /// <summary>
        ///  绘制边框
        /// </summary>
        private void MainButton_Paint(object sender, PaintEventArgs e)
        {
            // All four sides are drawn one pixel wide in the same opaque blue. The sender is the
            // tile itself, because only the tile's own Paint event is wired here.
            ControlPaint.DrawBorder(e.Graphics,
                               (sender as Control).ClientRectangle,
                               Color.FromArgb(255, 113, 192, 255),
                               1, ButtonBorderStyle.Solid,
                               Color.FromArgb(255, 113, 192, 255),
                               1, ButtonBorderStyle.Solid,
                               Color.FromArgb(255, 113, 192, 255),
                               1, ButtonBorderStyle.Solid,
                               Color.FromArgb(255, 113, 192, 255),
                               1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        ///  鼠标移走 背景颜色
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(241, 241, 241);
        }

        /// <summary>
        /// 点击
        /// </summary>
        public new event EventHandler Click
        {
            // This event hides Control.Click with new rather than overriding it. Only handlers
            // added through a MainButton reference reach ClickHelper; a handler added through a
            // Control reference attaches to the base Click instead.
            add { this.ClickHelper += value; }
            remove { this.ClickHelper -= value; }
        }

        private event EventHandler ClickHelper;

        /// <summary>
        /// 执行Click
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (ClickHelper != null)
            {
                // The sender becomes the tile itself, so handlers see the MainButton rather than
                // the label or panel that was clicked.
                this.ClickHelper(this, e);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 250 by 120 tile splits into a 140-wide right panel and a 110-wide left panel that
        /// fills the rest. The right panel stacks a 60-high title area over a 60-high description
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainButton));
            this.panelRight = new Panel();
            this.panel3 = new Panel();
            this.lblDescription = new Label();
            this.panel2 = new Panel();
            this.lblQuestionType = new Label();
            this.panelLeft = new Panel();
            this.PictureIcon = new PictureBox();
            this.panelRight.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.BackColor = Color.Transparent;
            this.panelRight.Controls.Add(this.panel3);
            this.panelRight.Controls.Add(this.panel2);
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(110, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(140, 120);
            this.panelRight.TabIndex = 1;
            this.panelRight.Click += new EventHandler(this.Button_Click);
            this.panelRight.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.lblDescription);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(140, 60);
            this.panel3.TabIndex = 1;
            this.panel3.Click += new EventHandler(this.Button_Click);
            this.panel3.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = Color.Transparent;
            this.lblDescription.Dock = DockStyle.Fill;
            this.lblDescription.Font = new Font("微软雅黑", 10F);
            this.lblDescription.ForeColor = Color.FromArgb(143, 143, 143);
            this.lblDescription.Location = new Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(140, 60);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "可按知识点抽题测试";
            this.lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            this.lblDescription.Click += new EventHandler(this.Button_Click);
            this.lblDescription.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.lblDescription.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.lblQuestionType);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(140, 60);
            this.panel2.TabIndex = 0;
            this.panel2.Click += new EventHandler(this.Button_Click);
            this.panel2.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.panel2.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // lblQuestionType
            // 
            this.lblQuestionType.Dock = DockStyle.Bottom;
            this.lblQuestionType.Font = new Font("微软雅黑", 16.5F);
            this.lblQuestionType.ForeColor = Color.FromArgb(68, 68, 68);
            this.lblQuestionType.Location = new Point(0, 12);
            this.lblQuestionType.Name = "lblQuestionType";
            this.lblQuestionType.Size = new Size(140, 48);
            this.lblQuestionType.TabIndex = 0;
            this.lblQuestionType.Text = "选择题";
            this.lblQuestionType.TextAlign = ContentAlignment.MiddleCenter;
            this.lblQuestionType.Click += new EventHandler(this.Button_Click);
            this.lblQuestionType.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.lblQuestionType.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = Color.Transparent;
            this.panelLeft.Controls.Add(this.PictureIcon);
            this.panelLeft.Dock = DockStyle.Fill;
            this.panelLeft.Location = new Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new Size(110, 120);
            this.panelLeft.TabIndex = 2;
            this.panelLeft.Click += new EventHandler(this.Button_Click);
            this.panelLeft.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.panelLeft.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // PictureIcon
            // 
            this.PictureIcon.Image = ((Image)(resources.GetObject("PictureIcon.Image")));
            this.PictureIcon.Location = new Point(8, 12);
            this.PictureIcon.Name = "PictureIcon";
            this.PictureIcon.Size = new Size(96, 96);
            this.PictureIcon.TabIndex = 0;
            this.PictureIcon.TabStop = false;
            this.PictureIcon.Click += new EventHandler(this.Button_Click);
            this.PictureIcon.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.PictureIcon.MouseLeave += new EventHandler(this.Button_MouseLeave);
            // 
            // MainButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Name = "MainButton";
            this.Size = new Size(250, 120);
            this.Paint += new PaintEventHandler(this.MainButton_Paint);
            this.MouseEnter += new EventHandler(this.Button_MouseEnter);
            this.panelRight.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
