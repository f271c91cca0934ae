namespace Wellazo.Exams.UI.Forms.UserControls
{
    partial class UCOperation
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOperation));
            this.PanelNotIncludeTail = new System.Windows.Forms.Panel();
            this.PanelNoOperationComment = new System.Windows.Forms.Panel();
            this.BtnStartExam = new System.Windows.Forms.Button();
            this.lblNoOperationComment = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucQuestionNo1 = new Wellazo.Exams.Dratetra.UserControls.UCQuestionNo();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.richTitle = new System.Windows.Forms.RichTextBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.operationQuestionMenu1 = new Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.PanelQuestionNo = new System.Windows.Forms.FlowLayoutPanel();
            this.PaneBottom = new System.Windows.Forms.Panel();
            this.PanelResouce = new System.Windows.Forms.Panel();
            this.PanelFiles = new System.Windows.Forms.Panel();
            this.PanelList = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelStart = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flPanelStart = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnExecute = new System.Windows.Forms.Button();
            this.BtnFolder = new System.Windows.Forms.Button();
            this.BtnResource = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.operationPannelUserController1 = new Wellazo.Dratetra.Exams.UI.UserControls.OperationPannelUserController();
            this.flowPanelQuestionType = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.启动OutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启动InternetExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelNotIncludeTail.SuspendLayout();
            this.PanelNoOperationComment.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.PaneBottom.SuspendLayout();
            this.PanelResouce.SuspendLayout();
            this.PanelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStart.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flPanelStart.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelNotIncludeTail
            // 
            this.PanelNotIncludeTail.BackColor = System.Drawing.Color.White;
            this.PanelNotIncludeTail.Controls.Add(this.PanelNoOperationComment);
            this.PanelNotIncludeTail.Controls.Add(this.ucQuestionNo1);
            this.PanelNotIncludeTail.Controls.Add(this.PanelMain);
            this.PanelNotIncludeTail.Controls.Add(this.panelStart);
            this.PanelNotIncludeTail.Controls.Add(this.panel1);
            this.PanelNotIncludeTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNotIncludeTail.Location = new System.Drawing.Point(0, 0);
            this.PanelNotIncludeTail.Name = "PanelNotIncludeTail";
            this.PanelNotIncludeTail.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.TabIndex = 8;
            // 
            // PanelNoOperationComment
            // 
            this.PanelNoOperationComment.Controls.Add(this.BtnStartExam);
            this.PanelNoOperationComment.Controls.Add(this.lblNoOperationComment);
            this.PanelNoOperationComment.Controls.Add(this.label2);
            this.PanelNoOperationComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelNoOperationComment.Location = new System.Drawing.Point(0, 86);
            this.PanelNoOperationComment.Name = "PanelNoOperationComment";
            this.PanelNoOperationComment.Size = new System.Drawing.Size(845, 246);
            this.PanelNoOperationComment.TabIndex = 9;
            this.PanelNoOperationComment.Visible = false;
            // 
            // BtnStartExam
            // 
            this.BtnStartExam.BackColor = System.Drawing.Color.RoyalBlue;
            this.BtnStartExam.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnStartExam.ForeColor = System.Drawing.Color.White;
            this.BtnStartExam.Location = new System.Drawing.Point(218, 92);
            this.BtnStartExam.Name = "BtnStartExam";
            this.BtnStartExam.Size = new System.Drawing.Size(123, 44);
            this.BtnStartExam.TabIndex = 4;
            this.BtnStartExam.Text = "开始作答";
            this.BtnStartExam.UseVisualStyleBackColor = false;
            this.BtnStartExam.Visible = false;
            this.BtnStartExam.Click += new System.EventHandler(this.BtnStartExam_Click);
            this.BtnStartExam.MouseEnter += new System.EventHandler(this.BtnStartExam_MouseEnter);
            this.BtnStartExam.MouseLeave += new System.EventHandler(this.BtnStartExam_MouseLeave);
            // 
            // lblNoOperationComment
            // 
            this.lblNoOperationComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoOperationComment.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoOperationComment.Location = new System.Drawing.Point(0, 0);
            this.lblNoOperationComment.Margin = new System.Windows.Forms.Padding(3, 50, 3, 0);
            this.lblNoOperationComment.Name = "lblNoOperationComment";
            this.lblNoOperationComment.Padding = new System.Windows.Forms.Padding(15, 30, 0, 0);
            this.lblNoOperationComment.Size = new System.Drawing.Size(845, 89);
            this.lblNoOperationComment.TabIndex = 7;
            this.lblNoOperationComment.Text = "      请点击【开始作答】按钮，启动选择题测试程序，按照题目上的内容进行答题。\r\n\r\n";
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(20, 150, 0, 0);
            this.label2.Size = new System.Drawing.Size(845, 246);
            this.label2.TabIndex = 8;
            this.label2.Text = "      作答选择题时键盘被封锁，使用键盘无效，考生须使用鼠标答题。\r\n\r\n      选择题部分只能进入一次，退出后不能再次进入。\r\n\r\n      选择题部分不单独计时。\r\n";
            // 
            // ucQuestionNo1
            // 
            this.ucQuestionNo1.BackColor = System.Drawing.Color.Transparent;
            this.ucQuestionNo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucQuestionNo1.DisplayMode = Wellazo.Exams.Dratetra.UserControls.DisplayMode.NoDone;
            this.ucQuestionNo1.Font = new System.Drawing.Font("宋体", 9F);
            this.ucQuestionNo1.IconSize = Wellazo.Exams.Dratetra.UserControls.IconSize.Small;
            this.ucQuestionNo1.IsShowLine = false;
            this.ucQuestionNo1.Location = new System.Drawing.Point(412, 275);
            this.ucQuestionNo1.Margin = new System.Windows.Forms.Padding(0);
            this.ucQuestionNo1.Name = "ucQuestionNo1";
            this.ucQuestionNo1.No = 1;
            this.ucQuestionNo1.Question = null;
            this.ucQuestionNo1.Size = new System.Drawing.Size(30, 30);
            this.ucQuestionNo1.TabIndex = 7;
            this.ucQuestionNo1.Visible = false;
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.richTitle);
            this.PanelMain.Controls.Add(this.elementHost1);
            this.PanelMain.Controls.Add(this.panel3);
            this.PanelMain.Controls.Add(this.PaneBottom);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 86);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(845, 485);
            this.PanelMain.TabIndex = 5;
            // 
            // richTitle
            // 
            this.richTitle.BackColor = System.Drawing.Color.White;
            this.richTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTitle.DetectUrls = false;
            this.richTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTitle.Location = new System.Drawing.Point(0, 0);
            this.richTitle.Name = "richTitle";
            this.richTitle.ReadOnly = true;
            this.richTitle.Size = new System.Drawing.Size(734, 435);
            this.richTitle.TabIndex = 11;
            this.richTitle.Text = "";
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Right;
            this.elementHost1.Location = new System.Drawing.Point(734, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(111, 435);
            this.elementHost1.TabIndex = 10;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.operationQuestionMenu1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.PanelQuestionNo);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 435);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(845, 50);
            this.panel3.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button1);
            this.panel4.Controls.Add(this.button2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(675, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(170, 50);
            this.panel4.TabIndex = 7;
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource._2;
            this.button1.Location = new System.Drawing.Point(12, 8);
            this.button1.Margin = new System.Windows.Forms.Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 33);
            this.button1.TabIndex = 9;
            this.button1.Text = "上一题";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource._4;
            this.button2.Location = new System.Drawing.Point(89, 8);
            this.button2.Margin = new System.Windows.Forms.Padding(1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 33);
            this.button2.TabIndex = 10;
            this.button2.Text = "下一题";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // PanelQuestionNo
            // 
            this.PanelQuestionNo.BackColor = System.Drawing.Color.LightGray;
            this.PanelQuestionNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelQuestionNo.Location = new System.Drawing.Point(0, 0);
            this.PanelQuestionNo.Name = "PanelQuestionNo";
            this.PanelQuestionNo.Size = new System.Drawing.Size(845, 50);
            this.PanelQuestionNo.TabIndex = 6;
            // 
            // PaneBottom
            // 
            this.PaneBottom.Controls.Add(this.PanelResouce);
            this.PaneBottom.Controls.Add(this.panel7);
            this.PaneBottom.Location = new System.Drawing.Point(118, 265);
            this.PaneBottom.Name = "PaneBottom";
            this.PaneBottom.Size = new System.Drawing.Size(602, 49);
            this.PaneBottom.TabIndex = 6;
            // 
            // PanelResouce
            // 
            this.PanelResouce.AutoSize = true;
            this.PanelResouce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelResouce.Controls.Add(this.PanelFiles);
            this.PanelResouce.Controls.Add(this.PanelList);
            this.PanelResouce.Location = new System.Drawing.Point(10, 0);
            this.PanelResouce.Name = "PanelResouce";
            this.PanelResouce.Size = new System.Drawing.Size(475, 46);
            this.PanelResouce.TabIndex = 1;
            this.PanelResouce.Visible = false;
            // 
            // PanelFiles
            // 
            this.PanelFiles.AutoSize = true;
            this.PanelFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFiles.Location = new System.Drawing.Point(0, 32);
            this.PanelFiles.Name = "PanelFiles";
            this.PanelFiles.Size = new System.Drawing.Size(473, 12);
            this.PanelFiles.TabIndex = 0;
            // 
            // PanelList
            // 
            this.PanelList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(245)))));
            this.PanelList.Controls.Add(this.label1);
            this.PanelList.Controls.Add(this.pictureBox1);
            this.PanelList.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelList.Location = new System.Drawing.Point(0, 0);
            this.PanelList.Name = "PanelList";
            this.PanelList.Size = new System.Drawing.Size(473, 32);
            this.PanelList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(22, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = "素材列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(10, 49);
            this.panel7.TabIndex = 0;
            // 
            // panelStart
            // 
            this.panelStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelStart.Controls.Add(this.tableLayoutPanel1);
            this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStart.Location = new System.Drawing.Point(0, 48);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(845, 38);
            this.panelStart.TabIndex = 4;
            this.panelStart.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.10651F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.89349F));
            this.tableLayoutPanel1.Controls.Add(this.flPanelStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.BtnResource, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(845, 38);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // flPanelStart
            // 
            this.flPanelStart.Controls.Add(this.BtnPrev);
            this.flPanelStart.Controls.Add(this.BtnNext);
            this.flPanelStart.Controls.Add(this.BtnExecute);
            this.flPanelStart.Controls.Add(this.BtnFolder);
            this.flPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanelStart.Location = new System.Drawing.Point(0, 0);
            this.flPanelStart.Margin = new System.Windows.Forms.Padding(0);
            this.flPanelStart.Name = "flPanelStart";
            this.flPanelStart.Size = new System.Drawing.Size(660, 38);
            this.flPanelStart.TabIndex = 1;
            // 
            // BtnPrev
            // 
            this.BtnPrev.AutoSize = true;
            this.BtnPrev.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource._2;
            this.BtnPrev.Location = new System.Drawing.Point(1, 1);
            this.BtnPrev.Margin = new System.Windows.Forms.Padding(1);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(75, 33);
            this.BtnPrev.TabIndex = 0;
            this.BtnPrev.Text = "上一题";
            this.BtnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.AutoSize = true;
            this.BtnNext.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource._4;
            this.BtnNext.Location = new System.Drawing.Point(78, 1);
            this.BtnNext.Margin = new System.Windows.Forms.Padding(1);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(75, 33);
            this.BtnNext.TabIndex = 6;
            this.BtnNext.Text = "下一题";
            this.BtnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnExecute
            // 
            this.BtnExecute.AutoSize = true;
            this.BtnExecute.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource.工具箱;
            this.BtnExecute.Location = new System.Drawing.Point(155, 1);
            this.BtnExecute.Margin = new System.Windows.Forms.Padding(1);
            this.BtnExecute.Name = "BtnExecute";
            this.BtnExecute.Size = new System.Drawing.Size(75, 33);
            this.BtnExecute.TabIndex = 7;
            this.BtnExecute.Text = "工具箱";
            this.BtnExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnExecute.UseVisualStyleBackColor = true;
            this.BtnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // BtnFolder
            // 
            this.BtnFolder.AutoSize = true;
            this.BtnFolder.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource.考生文件夹;
            this.BtnFolder.Location = new System.Drawing.Point(232, 1);
            this.BtnFolder.Margin = new System.Windows.Forms.Padding(1);
            this.BtnFolder.Name = "BtnFolder";
            this.BtnFolder.Size = new System.Drawing.Size(89, 33);
            this.BtnFolder.TabIndex = 8;
            this.BtnFolder.Text = "考生文件夹";
            this.BtnFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnFolder.UseVisualStyleBackColor = true;
            this.BtnFolder.Click += new System.EventHandler(this.BtnOpenExamFolder_Click);
            // 
            // BtnResource
            // 
            this.BtnResource.AutoSize = true;
            this.BtnResource.Dock = System.Windows.Forms.DockStyle.Right;
            this.BtnResource.Image = global::Wellazo.Exams.UI.Forms.UserControls.UCOperationResource.原始素材;
            this.BtnResource.Location = new System.Drawing.Point(746, 1);
            this.BtnResource.Margin = new System.Windows.Forms.Padding(1);
            this.BtnResource.Name = "BtnResource";
            this.BtnResource.Size = new System.Drawing.Size(98, 36);
            this.BtnResource.TabIndex = 11;
            this.BtnResource.Text = "查看原始素材";
            this.BtnResource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnResource.UseVisualStyleBackColor = true;
            this.BtnResource.Click += new System.EventHandler(this.BtnResource_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(145)))), ((int)(((byte)(234)))));
            this.panel1.Controls.Add(this.elementHost2);
            this.panel1.Controls.Add(this.flowPanelQuestionType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(845, 48);
            this.panel1.TabIndex = 3;
            // 
            // elementHost2
            // 
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Right;
            this.elementHost2.Location = new System.Drawing.Point(718, 0);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(127, 48);
            this.elementHost2.TabIndex = 1;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.operationPannelUserController1;
            // 
            // flowPanelQuestionType
            // 
            this.flowPanelQuestionType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(145)))), ((int)(((byte)(234)))));
            this.flowPanelQuestionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelQuestionType.Location = new System.Drawing.Point(0, 0);
            this.flowPanelQuestionType.Name = "flowPanelQuestionType";
            this.flowPanelQuestionType.Size = new System.Drawing.Size(845, 48);
            // 
            // contextMenuProgram
            // 
            this.contextMenuProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.启动OutlookToolStripMenuItem,
            this.启动InternetExplorerToolStripMenuItem});
            this.contextMenuProgram.Name = "contextMenuStrip1";
            this.contextMenuProgram.Size = new System.Drawing.Size(240, 48);
            // 
            // 启动OutlookToolStripMenuItem
            // 
            this.启动OutlookToolStripMenuItem.Name = "启动OutlookToolStripMenuItem";
            this.启动OutlookToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.启动OutlookToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动OutlookToolStripMenuItem.Text = "启动Outlook";
            // 
            // 启动InternetExplorerToolStripMenuItem
            // 
            this.启动InternetExplorerToolStripMenuItem.Name = "启动InternetExplorerToolStripMenuItem";
            this.启动InternetExplorerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.启动InternetExplorerToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动InternetExplorerToolStripMenuItem.Text = "启动Internet Explorer";
            this.启动InternetExplorerToolStripMenuItem.Click += new System.EventHandler(this.启动InternetExplorerToolStripMenuItem_Click);
            // 
            // UCOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelNotIncludeTail);
            this.Name = "UCOperation";
            this.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.ResumeLayout(false);
            this.PanelNoOperationComment.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.PaneBottom.ResumeLayout(false);
            this.PaneBottom.PerformLayout();
            this.PanelResouce.ResumeLayout(false);
            this.PanelResouce.PerformLayout();
            this.PanelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStart.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flPanelStart.ResumeLayout(false);
            this.flPanelStart.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuProgram.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



        private System.Windows.Forms.Panel PanelNotIncludeTail;
        private System.Windows.Forms.Panel panelStart;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowPanelQuestionType;
        private System.Windows.Forms.Panel PanelMain;

        private System.Windows.Forms.Button BtnStartExam;
        private Wellazo.Exams.Dratetra.UserControls.UCQuestionNo ucQuestionNo1;
        private System.Windows.Forms.ContextMenuStrip contextMenuProgram;
        private System.Windows.Forms.ToolStripMenuItem 启动OutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启动InternetExplorerToolStripMenuItem;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.FlowLayoutPanel PanelQuestionNo;
        private System.Windows.Forms.Panel PanelNoOperationComment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNoOperationComment;
        private System.Windows.Forms.Panel PaneBottom;
        private System.Windows.Forms.Panel PanelResouce;
        private System.Windows.Forms.Panel PanelFiles;
        private System.Windows.Forms.Panel PanelList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flPanelStart;
        private System.Windows.Forms.Button BtnPrev;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.Button BtnExecute;
        private System.Windows.Forms.Button BtnFolder;
        private System.Windows.Forms.Button BtnResource;
        private System.Windows.Forms.RichTextBox richTitle;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu operationQuestionMenu1;
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private Wellazo.Dratetra.Exams.UI.UserControls.OperationPannelUserController operationPannelUserController1;
    }
}
