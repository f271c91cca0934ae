/*
 * Draws a small question-number tile whose background image is looked up by name in the control's
 * resources, keyed by the pair of IconSize and DisplayMode. The number is shown in a label that
 * fills the tile. IconSize sets the tile's dimensions; DisplayMode sets the number's color and,
 * for Error, shows an underline picture; both setters reload the background. Clicks on the label
 * are forwarded as ClickHandler with the tile as sender, and SaveImage renders the tile to a
 * bitmap.
 */
using Wellazo.Collections;
using Wellazo.Exams.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UserControls
{
    public class UCQuestionNo : UserControl
    {
        private ComponentResourceManager resources;
        /// <summary>
        /// Maps every IconSize/DisplayMode pair used here to a resource name; Error reuses the undo
        /// image for small tiles and the do image for large ones.
        /// </summary>
        private IDictionary<IconSize, DisplayMode, string> IconNames;
        private int _no;
        private Label lblNo;
        private PictureBox picLine;

        private IContainer components;

        /// <summary>
        /// Reads both current properties, so the image reflects whichever property was set last
        /// together with the other's stored value.
        /// </summary>
        private Image getBackgroundImage()
        {
            var name = this.IconNames[IconSize, DisplayMode];
            return (Image)this.resources.GetObject(name);
        }

        private DisplayMode _DisplayMode { get; set; }

        private IconSize _size { get; set; }

        public IconSize IconSize
        {
            get
            {
                return _size;
            }
            set
            {
                // Large gives a 30x30 tile with a black number and Small a 20x20 tile with a
                // 9-point font; any other value keeps the current size. The stretch layout makes
                // the single image fill either size.
                switch (_size = value)
                {
                    case IconSize.Large:
                        this.lblNo.ForeColor = Color.Black;
                        this.Width = this.Height = 30;
                        break;

                    case IconSize.Small:
                        this.Width = this.Height = 20;
                        this.Font = new Font("宋体", 9f);
                        break;
                }
                this.BackgroundImage = this.getBackgroundImage();
                this.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        public Image SaveImage()
        {
            // The bitmap matches the full control size and is returned to the caller, who owns and
            // disposes it.
            var bitmap = new Bitmap(Size.Width, Size.Height);
        
            this.DrawToBitmap(bitmap, DisplayRectangle);//把整个窗体内画在bitmap图层上
            return bitmap;
        }

        public bool IsShowLine
        {
            get
            {
                return this.picLine.Visible;
            }
            set
            {
                this.picLine.Visible = value;
            }
        }

        public DisplayMode DisplayMode
        {
            get
            {
                return _DisplayMode;
            }
            set
            {
                // Only Error touches IsShowLine, so switching to another mode leaves the underline
                // as it was. Refresh repaints the label so the new color shows at once.
                switch (_DisplayMode = value)
                {
                    case DisplayMode.NoDone:
                        this.lblNo.ForeColor = Color.Blue;
                        break;

                    case DisplayMode.Done:
                        this.lblNo.ForeColor = Color.Red;
                        break;

                    case DisplayMode.Error:
                        this.lblNo.ForeColor = Color.Red;
                        this.IsShowLine = true;
                        break;
                }
                this.BackgroundImage = getBackgroundImage();
                this.lblNo.Refresh();
            }
        }

        public int No
        {
            get
            {
                return _no;
            }
            set
            {
                this._no = value;
                this.lblNo.Text = _no.ToString();
            }
        }

        /// <summary>
        /// Raised only from clicks on lblNo, which fills the tile.
        /// </summary>
        public event EventHandler ClickHandler;

        public UCQuestionNo()
        {
            // resources and IconNames must exist before Initliaze runs, because the IconSize and
            // DisplayMode setters look up the background through them.
            resources = new ComponentResourceManager(typeof(UCQuestionNo));
            IconNames = new Dictionary<IconSize, DisplayMode, string>
            {
                { IconSize.Small, DisplayMode.NoDone,"qn_undo_small"},
                { IconSize.Small, DisplayMode.Done,"qn_do_small"},
                { IconSize.Small, DisplayMode.Error,"qn_undo_small"},
                { IconSize.Large, DisplayMode.NoDone,"qn_undo_large"},
                { IconSize.Large, DisplayMode.Done,"qn_do_large"},
                { IconSize.Large, DisplayMode.Error,"qn_do_large"},
            };
            components = null;
            // At design time only the designer layout is built; otherwise the tile starts as Small
            // and NoDone.
            if (this.DesignMode)
                InitializeComponent();
            else
                this.Initliaze(IconSize.Small, DisplayMode.NoDone);
        }

        /// <summary>
        /// IconSize is set before DisplayMode, so the first background lookup uses the default
        /// value of _DisplayMode and the second replaces it with the requested pair. The
        /// DisplayMode setter's color also overrides the black that Large sets.
        /// </summary>
        private void Initliaze(IconSize size, DisplayMode mode)
        {
            this.InitializeComponent();
            this.IconSize = size;
            this.DisplayMode = mode;
            this.lblNo.Click += LblNo_Click;
        }

        public UCQuestionNo(IconSize size, DisplayMode mode)
        {
            // As in the parameterless constructor, these lookups must be ready before Initliaze
            // calls the setters.
            resources = new ComponentResourceManager(typeof(UCQuestionNo));
            IconNames = new Dictionary<IconSize, DisplayMode, string>
            {
                { IconSize.Small, DisplayMode.NoDone,"qn_undo_small"},
                { IconSize.Small, DisplayMode.Done,"qn_do_small"},
                { IconSize.Small, DisplayMode.Error,"qn_undo_small"},
                { IconSize.Large, DisplayMode.NoDone,"qn_undo_large"},
                { IconSize.Large, DisplayMode.Done,"qn_do_large"},
                { IconSize.Large, DisplayMode.Error,"qn_do_large"},
            };
            components = null;
            this.Initliaze(size, mode);
        }

        private void LblNo_Click(object sender, EventArgs e)
        {
            if (this.ClickHandler != null)
                this.ClickHandler(this, e);
        }

        private void Control_Click(object sender, EventArgs e)
        {
        }

        public Question Question { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the default layout: the label fills the control, and the underline picture docks
        /// to the bottom and starts hidden. AutoScaleMode None keeps the pixel sizes set by
        /// IconSize from being rescaled. The local resources variable is separate from the field
        /// that getBackgroundImage uses.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCQuestionNo));
            this.lblNo = new Label();
            this.picLine = new PictureBox();
            ((ISupportInitialize)(this.picLine)).BeginInit();
            this.SuspendLayout();
            //
            // lblNo
            //
            this.lblNo.Cursor = Cursors.Hand;
            this.lblNo.Dock = DockStyle.Fill;
            this.lblNo.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.ForeColor = Color.Black;
            this.lblNo.Location = new Point(0, 0);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new Size(20, 24);
            this.lblNo.TabIndex = 0;
            this.lblNo.TextAlign = ContentAlignment.MiddleCenter;
            //
            // picLine
            //
            this.picLine.Dock = DockStyle.Bottom;
            this.picLine.Image = (Image)resources.GetObject("picLine.Image");
            this.picLine.Location = new Point(0, 20);
            this.picLine.Name = "picLine";
            this.picLine.Size = new Size(20, 4);
            this.picLine.TabIndex = 1;
            this.picLine.TabStop = false;
            this.picLine.Visible = false;
            //
            // QuestionNo
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.picLine);
            this.Controls.Add(this.lblNo);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "QuestionNo";
            this.Size = new Size(20, 24);
            ((ISupportInitialize)(this.picLine)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
