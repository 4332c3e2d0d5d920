namespace _12306Bot
{
    partial class FrmMain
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pbLoginPassCode = new System.Windows.Forms.PictureBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblPassCode = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtLoginPassCode = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.gbLogin = new System.Windows.Forms.GroupBox();
            this.lblLoginIntev = new System.Windows.Forms.Label();
            this.btnReLogin = new System.Windows.Forms.Button();
            this.txtLoginIntev = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnReLoginAndSearch = new System.Windows.Forms.Button();
            this.txtFromStation = new System.Windows.Forms.TextBox();
            this.txtToStation = new System.Windows.Forms.TextBox();
            this.dtpGoDate = new System.Windows.Forms.DateTimePicker();
            this.txtTrainCode = new System.Windows.Forms.TextBox();
            this.pbOrderPassCode = new System.Windows.Forms.PictureBox();
            this.btnOrder = new System.Windows.Forms.Button();
            this.txtOrderPassCode = new System.Windows.Forms.TextBox();
            this.lblFromStation = new System.Windows.Forms.Label();
            this.lblTostation = new System.Windows.Forms.Label();
            this.lblGoDate = new System.Windows.Forms.Label();
            this.lblGoTime = new System.Windows.Forms.Label();
            this.cbGoTime = new System.Windows.Forms.ComboBox();
            this.gbSearch = new System.Windows.Forms.GroupBox();
            this.lblSearchIntev = new System.Windows.Forms.Label();
            this.btnReSearch = new System.Windows.Forms.Button();
            this.txtSearchIntev = new System.Windows.Forms.TextBox();
            this.lblTrainCode = new System.Windows.Forms.Label();
            this.btnStopSearch = new System.Windows.Forms.Button();
            this.lblSeatType = new System.Windows.Forms.Label();
            this.cbSeatType = new System.Windows.Forms.ComboBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.lblOrderManInfo = new System.Windows.Forms.Label();
            this.dgvInfo = new System.Windows.Forms.DataGridView();
            this.dgvCName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnReOrder = new System.Windows.Forms.Button();
            this.lblOrderPassCode = new System.Windows.Forms.Label();
            this.btnManaul = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.llblEmail = new System.Windows.Forms.LinkLabel();
            this.llblWeibo = new System.Windows.Forms.LinkLabel();
            this.gbButton = new System.Windows.Forms.GroupBox();
            this.btnStopPlay = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoginPassCode)).BeginInit();
            this.gbLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrderPassCode)).BeginInit();
            this.gbSearch.SuspendLayout();
            this.gbOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            this.gbButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLoginPassCode
            // 
            this.pbLoginPassCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLoginPassCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLoginPassCode.Location = new System.Drawing.Point(218, 116);
            this.pbLoginPassCode.Name = "pbLoginPassCode";
            this.pbLoginPassCode.Size = new System.Drawing.Size(65, 24);
            this.pbLoginPassCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLoginPassCode.TabIndex = 1;
            this.pbLoginPassCode.TabStop = false;
            this.pbLoginPassCode.Click += new System.EventHandler(this.pbLoginPassCode_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPassword.Location = new System.Drawing.Point(36, 81);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 16);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "密码：";
            // 
            // lblPassCode
            // 
            this.lblPassCode.AutoSize = true;
            this.lblPassCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPassCode.Location = new System.Drawing.Point(36, 119);
            this.lblPassCode.Name = "lblPassCode";
            this.lblPassCode.Size = new System.Drawing.Size(72, 16);
            this.lblPassCode.TabIndex = 2;
            this.lblPassCode.Text = "验证码：";
            // 
            // txtUserName
            // 
            this.txtUserName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserName.Location = new System.Drawing.Point(125, 42);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(158, 23);
            this.txtUserName.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.Location = new System.Drawing.Point(125, 79);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(158, 23);
            this.txtPassword.TabIndex = 4;
            // 
            // txtLoginPassCode
            // 
            this.txtLoginPassCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLoginPassCode.Location = new System.Drawing.Point(125, 117);
            this.txtLoginPassCode.Name = "txtLoginPassCode";
            this.txtLoginPassCode.Size = new System.Drawing.Size(76, 23);
            this.txtLoginPassCode.TabIndex = 5;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Location = new System.Drawing.Point(203, 144);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "查询(&S)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Visible = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // gbLogin
            // 
            this.gbLogin.Controls.Add(this.btnReLogin);
            this.gbLogin.Controls.Add(this.lblUserName);
            this.gbLogin.Controls.Add(this.lblPassword);
            this.gbLogin.Controls.Add(this.txtLoginPassCode);
            this.gbLogin.Controls.Add(this.btnLogin);
            this.gbLogin.Controls.Add(this.pbLoginPassCode);
            this.gbLogin.Controls.Add(this.txtPassword);
            this.gbLogin.Controls.Add(this.txtUserName);
            this.gbLogin.Controls.Add(this.lblPassCode);
            this.gbLogin.Enabled = false;
            this.gbLogin.Location = new System.Drawing.Point(25, 12);
            this.gbLogin.Name = "gbLogin";
            this.gbLogin.Size = new System.Drawing.Size(315, 215);
            this.gbLogin.TabIndex = 7;
            this.gbLogin.TabStop = false;
            this.gbLogin.Text = "登录信息";
            // 
            // lblLoginIntev
            // 
            this.lblLoginIntev.AutoSize = true;
            this.lblLoginIntev.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoginIntev.Location = new System.Drawing.Point(58, 167);
            this.lblLoginIntev.Name = "lblLoginIntev";
            this.lblLoginIntev.Size = new System.Drawing.Size(144, 16);
            this.lblLoginIntev.TabIndex = 27;
            this.lblLoginIntev.Text = "登录时间间隔(s)：";
            // 
            // btnReLogin
            // 
            this.btnReLogin.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReLogin.Location = new System.Drawing.Point(25, 184);
            this.btnReLogin.Name = "btnReLogin";
            this.btnReLogin.Size = new System.Drawing.Size(109, 23);
            this.btnReLogin.TabIndex = 20;
            this.btnReLogin.Text = "反复登录(&E)";
            this.btnReLogin.UseVisualStyleBackColor = true;
            this.btnReLogin.Visible = false;
            this.btnReLogin.Click += new System.EventHandler(this.btnReLogin_Click);
            // 
            // txtLoginIntev
            // 
            this.txtLoginIntev.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLoginIntev.Location = new System.Drawing.Point(270, 166);
            this.txtLoginIntev.Name = "txtLoginIntev";
            this.txtLoginIntev.Size = new System.Drawing.Size(35, 23);
            this.txtLoginIntev.TabIndex = 22;
            this.txtLoginIntev.Text = "10";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserName.Location = new System.Drawing.Point(36, 43);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(72, 16);
            this.lblUserName.TabIndex = 6;
            this.lblUserName.Text = "用户名：";
            // 
            // btnLogin
            // 
            this.btnLogin.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Location = new System.Drawing.Point(25, 156);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "登录(&L)";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Visible = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnReLoginAndSearch
            // 
            this.btnReLoginAndSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReLoginAndSearch.Location = new System.Drawing.Point(113, 0);
            this.btnReLoginAndSearch.Name = "btnReLoginAndSearch";
            this.btnReLoginAndSearch.Size = new System.Drawing.Size(78, 23);
            this.btnReLoginAndSearch.TabIndex = 21;
            this.btnReLoginAndSearch.Text = "开始(&X)";
            this.btnReLoginAndSearch.UseVisualStyleBackColor = true;
            this.btnReLoginAndSearch.Click += new System.EventHandler(this.btnReLoginAndSearch_Click);
            // 
            // txtFromStation
            // 
            this.txtFromStation.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFromStation.Location = new System.Drawing.Point(96, 34);
            this.txtFromStation.Name = "txtFromStation";
            this.txtFromStation.Size = new System.Drawing.Size(53, 23);
            this.txtFromStation.TabIndex = 8;
            // 
            // txtToStation
            // 
            this.txtToStation.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtToStation.Location = new System.Drawing.Point(225, 34);
            this.txtToStation.Name = "txtToStation";
            this.txtToStation.Size = new System.Drawing.Size(53, 23);
            this.txtToStation.TabIndex = 9;
            // 
            // dtpGoDate
            // 
            this.dtpGoDate.Location = new System.Drawing.Point(130, 71);
            this.dtpGoDate.Name = "dtpGoDate";
            this.dtpGoDate.Size = new System.Drawing.Size(150, 21);
            this.dtpGoDate.TabIndex = 10;
            // 
            // txtTrainCode
            // 
            this.txtTrainCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTrainCode.Location = new System.Drawing.Point(129, 147);
            this.txtTrainCode.Name = "txtTrainCode";
            this.txtTrainCode.Size = new System.Drawing.Size(42, 23);
            this.txtTrainCode.TabIndex = 11;
            // 
            // pbOrderPassCode
            // 
            this.pbOrderPassCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOrderPassCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbOrderPassCode.Location = new System.Drawing.Point(371, 27);
            this.pbOrderPassCode.Name = "pbOrderPassCode";
            this.pbOrderPassCode.Size = new System.Drawing.Size(65, 24);
            this.pbOrderPassCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbOrderPassCode.TabIndex = 12;
            this.pbOrderPassCode.TabStop = false;
            this.pbOrderPassCode.Click += new System.EventHandler(this.pbOrderPassCode_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrder.Location = new System.Drawing.Point(269, 22);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(75, 23);
            this.btnOrder.TabIndex = 6;
            this.btnOrder.Text = "订票(&O)";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Visible = false;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // txtOrderPassCode
            // 
            this.txtOrderPassCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderPassCode.Location = new System.Drawing.Point(260, 28);
            this.txtOrderPassCode.Name = "txtOrderPassCode";
            this.txtOrderPassCode.Size = new System.Drawing.Size(95, 23);
            this.txtOrderPassCode.TabIndex = 13;
            // 
            // lblFromStation
            // 
            this.lblFromStation.AutoSize = true;
            this.lblFromStation.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFromStation.Location = new System.Drawing.Point(36, 37);
            this.lblFromStation.Name = "lblFromStation";
            this.lblFromStation.Size = new System.Drawing.Size(56, 16);
            this.lblFromStation.TabIndex = 14;
            this.lblFromStation.Text = "发站：";
            // 
            // lblTostation
            // 
            this.lblTostation.AutoSize = true;
            this.lblTostation.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTostation.Location = new System.Drawing.Point(165, 37);
            this.lblTostation.Name = "lblTostation";
            this.lblTostation.Size = new System.Drawing.Size(56, 16);
            this.lblTostation.TabIndex = 15;
            this.lblTostation.Text = "到站：";
            // 
            // lblGoDate
            // 
            this.lblGoDate.AutoSize = true;
            this.lblGoDate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoDate.Location = new System.Drawing.Point(36, 73);
            this.lblGoDate.Name = "lblGoDate";
            this.lblGoDate.Size = new System.Drawing.Size(88, 16);
            this.lblGoDate.TabIndex = 16;
            this.lblGoDate.Text = "出发日期：";
            // 
            // lblGoTime
            // 
            this.lblGoTime.AutoSize = true;
            this.lblGoTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoTime.Location = new System.Drawing.Point(36, 109);
            this.lblGoTime.Name = "lblGoTime";
            this.lblGoTime.Size = new System.Drawing.Size(88, 16);
            this.lblGoTime.TabIndex = 17;
            this.lblGoTime.Text = "出发时间：";
            // 
            // cbGoTime
            // 
            this.cbGoTime.FormattingEnabled = true;
            this.cbGoTime.Items.AddRange(new object[] {
            "00:00--24:00",
            "00:00--06:00",
            "06:00--12:00",
            "12:00--18:00",
            "18:00--24:00"});
            this.cbGoTime.Location = new System.Drawing.Point(129, 109);
            this.cbGoTime.Name = "cbGoTime";
            this.cbGoTime.Size = new System.Drawing.Size(150, 20);
            this.cbGoTime.TabIndex = 18;
            // 
            // gbSearch
            // 
            this.gbSearch.Controls.Add(this.btnReSearch);
            this.gbSearch.Controls.Add(this.lblGoDate);
            this.gbSearch.Controls.Add(this.lblTrainCode);
            this.gbSearch.Controls.Add(this.btnSearch);
            this.gbSearch.Controls.Add(this.cbGoTime);
            this.gbSearch.Controls.Add(this.txtFromStation);
            this.gbSearch.Controls.Add(this.lblGoTime);
            this.gbSearch.Controls.Add(this.txtToStation);
            this.gbSearch.Controls.Add(this.dtpGoDate);
            this.gbSearch.Controls.Add(this.lblTostation);
            this.gbSearch.Controls.Add(this.txtTrainCode);
            this.gbSearch.Controls.Add(this.lblFromStation);
            this.gbSearch.Enabled = false;
            this.gbSearch.Location = new System.Drawing.Point(25, 233);
            this.gbSearch.Name = "gbSearch";
            this.gbSearch.Size = new System.Drawing.Size(315, 222);
            this.gbSearch.TabIndex = 20;
            this.gbSearch.TabStop = false;
            this.gbSearch.Text = "车次信息";
            // 
            // lblSearchIntev
            // 
            this.lblSearchIntev.AutoSize = true;
            this.lblSearchIntev.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSearchIntev.Location = new System.Drawing.Point(60, 411);
            this.lblSearchIntev.Name = "lblSearchIntev";
            this.lblSearchIntev.Size = new System.Drawing.Size(144, 16);
            this.lblSearchIntev.TabIndex = 28;
            this.lblSearchIntev.Text = "检索时间间隔(s)：";
            // 
            // btnReSearch
            // 
            this.btnReSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReSearch.Location = new System.Drawing.Point(73, 182);
            this.btnReSearch.Name = "btnReSearch";
            this.btnReSearch.Size = new System.Drawing.Size(101, 23);
            this.btnReSearch.TabIndex = 20;
            this.btnReSearch.Text = "反复查询(&R)";
            this.btnReSearch.UseVisualStyleBackColor = true;
            this.btnReSearch.Visible = false;
            this.btnReSearch.Click += new System.EventHandler(this.btnReSearch_Click);
            // 
            // txtSearchIntev
            // 
            this.txtSearchIntev.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchIntev.Location = new System.Drawing.Point(276, 411);
            this.txtSearchIntev.Name = "txtSearchIntev";
            this.txtSearchIntev.Size = new System.Drawing.Size(26, 23);
            this.txtSearchIntev.TabIndex = 26;
            this.txtSearchIntev.Text = "10";
            // 
            // lblTrainCode
            // 
            this.lblTrainCode.AutoSize = true;
            this.lblTrainCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTrainCode.Location = new System.Drawing.Point(36, 147);
            this.lblTrainCode.Name = "lblTrainCode";
            this.lblTrainCode.Size = new System.Drawing.Size(56, 16);
            this.lblTrainCode.TabIndex = 19;
            this.lblTrainCode.Text = "车次：";
            // 
            // btnStopSearch
            // 
            this.btnStopSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStopSearch.Location = new System.Drawing.Point(197, 0);
            this.btnStopSearch.Name = "btnStopSearch";
            this.btnStopSearch.Size = new System.Drawing.Size(139, 23);
            this.btnStopSearch.TabIndex = 21;
            this.btnStopSearch.Text = "停止检索及订票(&P)";
            this.btnStopSearch.UseVisualStyleBackColor = true;
            this.btnStopSearch.Click += new System.EventHandler(this.btnStopSearch_Click);
            // 
            // lblSeatType
            // 
            this.lblSeatType.AutoSize = true;
            this.lblSeatType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSeatType.Location = new System.Drawing.Point(27, 31);
            this.lblSeatType.Name = "lblSeatType";
            this.lblSeatType.Size = new System.Drawing.Size(56, 16);
            this.lblSeatType.TabIndex = 15;
            this.lblSeatType.Text = "席别：";
            // 
            // cbSeatType
            // 
            this.cbSeatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSeatType.FormattingEnabled = true;
            this.cbSeatType.Location = new System.Drawing.Point(83, 28);
            this.cbSeatType.Name = "cbSeatType";
            this.cbSeatType.Size = new System.Drawing.Size(93, 20);
            this.cbSeatType.TabIndex = 14;
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(25, 470);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(798, 225);
            this.txtLog.TabIndex = 21;
            this.txtLog.TextChanged += new System.EventHandler(this.txtLog_TextChanged);
            // 
            // gbOrder
            // 
            this.gbOrder.Controls.Add(this.lblOrderManInfo);
            this.gbOrder.Controls.Add(this.dgvInfo);
            this.gbOrder.Controls.Add(this.btnReOrder);
            this.gbOrder.Controls.Add(this.lblOrderPassCode);
            this.gbOrder.Controls.Add(this.lblSeatType);
            this.gbOrder.Controls.Add(this.txtOrderPassCode);
            this.gbOrder.Controls.Add(this.cbSeatType);
            this.gbOrder.Controls.Add(this.pbOrderPassCode);
            this.gbOrder.Controls.Add(this.btnOrder);
            this.gbOrder.Enabled = false;
            this.gbOrder.Location = new System.Drawing.Point(364, 12);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(459, 196);
            this.gbOrder.TabIndex = 22;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "订票信息";
            // 
            // lblOrderManInfo
            // 
            this.lblOrderManInfo.AutoSize = true;
            this.lblOrderManInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderManInfo.Location = new System.Drawing.Point(27, 58);
            this.lblOrderManInfo.Name = "lblOrderManInfo";
            this.lblOrderManInfo.Size = new System.Drawing.Size(104, 16);
            this.lblOrderManInfo.TabIndex = 19;
            this.lblOrderManInfo.Text = "乘车人信息：";
            // 
            // dgvInfo
            // 
            this.dgvInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCName,
            this.dgvcID,
            this.dgvcMobile});
            this.dgvInfo.Location = new System.Drawing.Point(30, 86);
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.RowHeadersWidth = 30;
            this.dgvInfo.RowTemplate.Height = 23;
            this.dgvInfo.Size = new System.Drawing.Size(407, 98);
            this.dgvInfo.TabIndex = 18;
            // 
            // dgvCName
            // 
            this.dgvCName.HeaderText = "姓名";
            this.dgvCName.Name = "dgvCName";
            // 
            // dgvcID
            // 
            this.dgvcID.HeaderText = "身份证";
            this.dgvcID.MaxInputLength = 18;
            this.dgvcID.Name = "dgvcID";
            this.dgvcID.Width = 150;
            // 
            // dgvcMobile
            // 
            this.dgvcMobile.HeaderText = "手机";
            this.dgvcMobile.Name = "dgvcMobile";
            this.dgvcMobile.Width = 120;
            // 
            // btnReOrder
            // 
            this.btnReOrder.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReOrder.Location = new System.Drawing.Point(272, 51);
            this.btnReOrder.Name = "btnReOrder";
            this.btnReOrder.Size = new System.Drawing.Size(93, 23);
            this.btnReOrder.TabIndex = 17;
            this.btnReOrder.Text = "反复订票(&D)";
            this.btnReOrder.UseVisualStyleBackColor = true;
            this.btnReOrder.Visible = false;
            this.btnReOrder.Click += new System.EventHandler(this.btnReOrder_Click);
            // 
            // lblOrderPassCode
            // 
            this.lblOrderPassCode.AutoSize = true;
            this.lblOrderPassCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderPassCode.Location = new System.Drawing.Point(182, 31);
            this.lblOrderPassCode.Name = "lblOrderPassCode";
            this.lblOrderPassCode.Size = new System.Drawing.Size(72, 16);
            this.lblOrderPassCode.TabIndex = 16;
            this.lblOrderPassCode.Text = "验证码：";
            // 
            // btnManaul
            // 
            this.btnManaul.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnManaul.Location = new System.Drawing.Point(342, 0);
            this.btnManaul.Name = "btnManaul";
            this.btnManaul.Size = new System.Drawing.Size(107, 23);
            this.btnManaul.TabIndex = 23;
            this.btnManaul.Text = "手动弹出(&M)";
            this.btnManaul.UseVisualStyleBackColor = true;
            this.btnManaul.Click += new System.EventHandler(this.btnManaul_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(364, 216);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(459, 214);
            this.lblInfo.TabIndex = 24;
            // 
            // llblEmail
            // 
            this.llblEmail.AutoSize = true;
            this.llblEmail.BackColor = System.Drawing.Color.Transparent;
            this.llblEmail.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llblEmail.ForeColor = System.Drawing.Color.Transparent;
            this.llblEmail.Location = new System.Drawing.Point(477, 398);
            this.llblEmail.Name = "llblEmail";
            this.llblEmail.Size = new System.Drawing.Size(231, 14);
            this.llblEmail.TabIndex = 25;
            this.llblEmail.TabStop = true;
            this.llblEmail.Text = "author@mail.example";
            this.llblEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblEmail_LinkClicked);
            // 
            // llblWeibo
            // 
            this.llblWeibo.AutoSize = true;
            this.llblWeibo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llblWeibo.Location = new System.Drawing.Point(535, 413);
            this.llblWeibo.Name = "llblWeibo";
            this.llblWeibo.Size = new System.Drawing.Size(210, 14);
            this.llblWeibo.TabIndex = 26;
            this.llblWeibo.TabStop = true;
            this.llblWeibo.Text = "http://weibo.example/u/0000000000";
            this.llblWeibo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblWeibo_LinkClicked);
            // 
            // gbButton
            // 
            this.gbButton.Controls.Add(this.btnStopPlay);
            this.gbButton.Controls.Add(this.btnReLoginAndSearch);
            this.gbButton.Controls.Add(this.btnStopSearch);
            this.gbButton.Controls.Add(this.btnManaul);
            this.gbButton.Enabled = false;
            this.gbButton.Location = new System.Drawing.Point(346, 442);
            this.gbButton.Name = "gbButton";
            this.gbButton.Size = new System.Drawing.Size(455, 22);
            this.gbButton.TabIndex = 27;
            this.gbButton.TabStop = false;
            // 
            // btnStopPlay
            // 
            this.btnStopPlay.Enabled = false;
            this.btnStopPlay.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStopPlay.Location = new System.Drawing.Point(29, 0);
            this.btnStopPlay.Name = "btnStopPlay";
            this.btnStopPlay.Size = new System.Drawing.Size(78, 23);
            this.btnStopPlay.TabIndex = 24;
            this.btnStopPlay.Text = "吵死啦(&N)";
            this.btnStopPlay.UseVisualStyleBackColor = true;
            this.btnStopPlay.Click += new System.EventHandler(this.btnStopPlay_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 707);
            this.Controls.Add(this.lblSearchIntev);
            this.Controls.Add(this.lblLoginIntev);
            this.Controls.Add(this.txtSearchIntev);
            this.Controls.Add(this.gbButton);
            this.Controls.Add(this.txtLoginIntev);
            this.Controls.Add(this.llblWeibo);
            this.Controls.Add(this.llblEmail);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gbOrder);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.gbSearch);
            this.Controls.Add(this.gbLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "铁道部售票网站全自动外挂 V1.9   Grey Heron's Present";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoginPassCode)).EndInit();
            this.gbLogin.ResumeLayout(false);
            this.gbLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrderPassCode)).EndInit();
            this.gbSearch.ResumeLayout(false);
            this.gbSearch.PerformLayout();
            this.gbOrder.ResumeLayout(false);
            this.gbOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            this.gbButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbLoginPassCode;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblPassCode;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtLoginPassCode;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox gbLogin;
        private System.Windows.Forms.TextBox txtFromStation;
        private System.Windows.Forms.TextBox txtToStation;
        private System.Windows.Forms.DateTimePicker dtpGoDate;
        private System.Windows.Forms.TextBox txtTrainCode;
        private System.Windows.Forms.PictureBox pbOrderPassCode;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.TextBox txtOrderPassCode;
        private System.Windows.Forms.Label lblFromStation;
        private System.Windows.Forms.Label lblTostation;
        private System.Windows.Forms.Label lblGoDate;
        private System.Windows.Forms.Label lblGoTime;
        private System.Windows.Forms.ComboBox cbGoTime;
        private System.Windows.Forms.GroupBox gbSearch;
        private System.Windows.Forms.Button btnReSearch;
        private System.Windows.Forms.Label lblTrainCode;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button btnReLogin;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.GroupBox gbOrder;
        private System.Windows.Forms.Button btnReLoginAndSearch;
        private System.Windows.Forms.Button btnManaul;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ComboBox cbSeatType;
        private System.Windows.Forms.Label lblOrderPassCode;
        private System.Windows.Forms.Label lblSeatType;
        private System.Windows.Forms.Button btnStopSearch;
        private System.Windows.Forms.TextBox txtLoginIntev;
        private System.Windows.Forms.TextBox txtSearchIntev;
        private System.Windows.Forms.Label lblLoginIntev;
        private System.Windows.Forms.Label lblSearchIntev;
        private System.Windows.Forms.Button btnReOrder;
        private System.Windows.Forms.DataGridView dgvInfo;
        private System.Windows.Forms.Label lblOrderManInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcMobile;
        private System.Windows.Forms.LinkLabel llblEmail;
        private System.Windows.Forms.LinkLabel llblWeibo;
        private System.Windows.Forms.GroupBox gbButton;
        private System.Windows.Forms.Button btnStopPlay;
    }
}
