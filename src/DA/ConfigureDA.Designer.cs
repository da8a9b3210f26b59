namespace DA {
    partial class ConfigureDA {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureDA));
            this.label6 = new System.Windows.Forms.Label();
            this.pb = new System.Windows.Forms.PictureBox();
            this.boxPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSaveConfiguration = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Time = new System.Windows.Forms.ColumnHeader();
            this.File = new System.Windows.Forms.ColumnHeader();
            this.SavedFile = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.listView_face_details = new System.Windows.Forms.ListView();
            this.radioTimeOut = new System.Windows.Forms.RadioButton();
            this.radioLandmarkOff = new System.Windows.Forms.RadioButton();
            this.radioFileOff = new System.Windows.Forms.RadioButton();
            this.checkBoundingRect = new System.Windows.Forms.CheckBox();
            this.checkLandmark = new System.Windows.Forms.CheckBox();
            this.checkSpeak = new System.Windows.Forms.CheckBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this._thresholder1 = new DA.Thresholder();
            this.checkBox_drawMask = new System.Windows.Forms.CheckBox();
            this.checkBox_recoFace = new System.Windows.Forms.CheckBox();
            this.comboBox_faceList = new System.Windows.Forms.ComboBox();
            this.button_deleteMember = new System.Windows.Forms.Button();
            this.textBox_memberEdit = new System.Windows.Forms.TextBox();
            this.button_remember = new System.Windows.Forms.Button();
            this.button_deleteAllMember = new System.Windows.Forms.Button();
            this._keywords = new DA.Keywords();
            this._actions1 = new DA.Actions();
            ((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label6.Location = new System.Drawing.Point(211, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 14);
            this.label6.TabIndex = 111;
            this.label6.Text = "sec";
            // 
            // pb
            // 
            this.pb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb.Location = new System.Drawing.Point(92, 118);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(288, 203);
            this.pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb.TabIndex = 110;
            this.pb.TabStop = false;
            this.pb.Click += new System.EventHandler(this.pb_Click);
            this.pb.DoubleClick += new System.EventHandler(this.pb_DoubleClick);
            // 
            // boxPath
            // 
            this.boxPath.Font = new System.Drawing.Font("Verdana", 8F);
            this.boxPath.Location = new System.Drawing.Point(390, 202);
            this.boxPath.Name = "boxPath";
            this.boxPath.ReadOnly = true;
            this.boxPath.ShortcutsEnabled = false;
            this.boxPath.Size = new System.Drawing.Size(311, 21);
            this.boxPath.TabIndex = 106;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label4.Location = new System.Drawing.Point(93, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 14);
            this.label4.TabIndex = 104;
            this.label4.Text = "File Off time";
            // 
            // buttonSaveConfiguration
            // 
            this.buttonSaveConfiguration.BackColor = System.Drawing.Color.DodgerBlue;
            this.buttonSaveConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSaveConfiguration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(150)))), ((int)(((byte)(250)))));
            this.buttonSaveConfiguration.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.buttonSaveConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.buttonSaveConfiguration.Location = new System.Drawing.Point(780, 15);
            this.buttonSaveConfiguration.Name = "buttonSaveConfiguration";
            this.buttonSaveConfiguration.Size = new System.Drawing.Size(145, 57);
            this.buttonSaveConfiguration.TabIndex = 103;
            this.buttonSaveConfiguration.Text = "Save Configuration";
            this.buttonSaveConfiguration.UseVisualStyleBackColor = false;
            this.buttonSaveConfiguration.Click += new System.EventHandler(this.buttonSaveConfiguration_Click);
            this.buttonSaveConfiguration.MouseEnter += new System.EventHandler(this.buttonSaveConfiguration_MouseEnter);
            this.buttonSaveConfiguration.MouseLeave += new System.EventHandler(this.buttonSaveConfiguration_MouseLeave);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.DodgerBlue;
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(150)))), ((int)(((byte)(250)))));
            this.buttonCancel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.buttonCancel.Location = new System.Drawing.Point(632, 15);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(145, 57);
            this.buttonCancel.TabIndex = 102;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseEnter += new System.EventHandler(this.buttonCancel_MouseEnter);
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            // 
            // buttonOpen
            // 
            this.buttonOpen.BackColor = System.Drawing.Color.DarkGray;
            this.buttonOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOpen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(150)))), ((int)(((byte)(250)))));
            this.buttonOpen.Font = new System.Drawing.Font("Verdana", 8F);
            this.buttonOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.buttonOpen.Location = new System.Drawing.Point(551, 8);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(52, 34);
            this.buttonOpen.TabIndex = 113;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = false;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            this.buttonOpen.MouseEnter += new System.EventHandler(this.buttonOpen_MouseEnter);
            this.buttonOpen.MouseLeave += new System.EventHandler(this.buttonOpen_MouseLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.label1.Location = new System.Drawing.Point(152, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 13);
            this.label1.TabIndex = 115;
            this.label1.Text = "File Off (after SNAPSHOT query)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label3.Location = new System.Drawing.Point(391, 183);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 14);
            this.label3.TabIndex = 116;
            this.label3.Text = "Path";
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Time,
            this.File,
            this.SavedFile});
            this.listView1.Font = new System.Drawing.Font("Verdana", 8F);
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listView1.Location = new System.Drawing.Point(390, 229);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(535, 92);
            this.listView1.SmallImageList = this.imageList;
            this.listView1.TabIndex = 118;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // Time
            // 
            this.Time.Text = "Time";
            this.Time.Width = 140;
            // 
            // File
            // 
            this.File.Text = "File";
            this.File.Width = 130;
            // 
            // SavedFile
            // 
            this.SavedFile.Text = "SavedFile";
            this.SavedFile.Width = 250;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label2.Location = new System.Drawing.Point(391, 213);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 14);
            this.label2.TabIndex = 119;
            this.label2.Text = "Recent Snapshot";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label5.Location = new System.Drawing.Point(389, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 14);
            this.label5.TabIndex = 123;
            this.label5.Text = "Face Details";
            // 
            // listView_face_details
            // 
            this.listView_face_details.BackColor = System.Drawing.SystemColors.HighlightText;
            this.listView_face_details.Font = new System.Drawing.Font("Verdana", 8F);
            this.listView_face_details.FullRowSelect = true;
            this.listView_face_details.GridLines = true;
            this.listView_face_details.HideSelection = false;
            this.listView_face_details.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listView_face_details.Location = new System.Drawing.Point(390, 108);
            this.listView_face_details.Name = "listView_face_details";
            this.listView_face_details.Size = new System.Drawing.Size(535, 82);
            this.listView_face_details.TabIndex = 122;
            this.listView_face_details.UseCompatibleStateImageBehavior = false;
            this.listView_face_details.View = System.Windows.Forms.View.Details;
            this.listView_face_details.SelectedIndexChanged += new System.EventHandler(this.listView_face_details_SelectedIndexChanged);
            // 
            // radioTimeOut
            // 
            this.radioTimeOut.AutoSize = true;
            this.radioTimeOut.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.radioTimeOut.ForeColor = System.Drawing.Color.ForestGreen;
            this.radioTimeOut.Location = new System.Drawing.Point(235, 13);
            this.radioTimeOut.Name = "radioTimeOut";
            this.radioTimeOut.Size = new System.Drawing.Size(14, 13);
            this.radioTimeOut.TabIndex = 124;
            this.radioTimeOut.TabStop = true;
            this.radioTimeOut.UseVisualStyleBackColor = true;
            // 
            // radioLandmarkOff
            // 
            this.radioLandmarkOff.AutoSize = true;
            this.radioLandmarkOff.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.radioLandmarkOff.ForeColor = System.Drawing.Color.ForestGreen;
            this.radioLandmarkOff.Location = new System.Drawing.Point(354, 24);
            this.radioLandmarkOff.Name = "radioLandmarkOff";
            this.radioLandmarkOff.Size = new System.Drawing.Size(14, 13);
            this.radioLandmarkOff.TabIndex = 125;
            this.radioLandmarkOff.TabStop = true;
            this.radioLandmarkOff.UseVisualStyleBackColor = true;
            // 
            // radioFileOff
            // 
            this.radioFileOff.AutoSize = true;
            this.radioFileOff.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.radioFileOff.ForeColor = System.Drawing.Color.ForestGreen;
            this.radioFileOff.Location = new System.Drawing.Point(419, 13);
            this.radioFileOff.Name = "radioFileOff";
            this.radioFileOff.Size = new System.Drawing.Size(14, 13);
            this.radioFileOff.TabIndex = 126;
            this.radioFileOff.TabStop = true;
            this.radioFileOff.UseVisualStyleBackColor = true;
            // 
            // checkBoundingRect
            // 
            this.checkBoundingRect.AutoSize = true;
            this.checkBoundingRect.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.checkBoundingRect.Location = new System.Drawing.Point(354, 13);
            this.checkBoundingRect.Name = "checkBoundingRect";
            this.checkBoundingRect.Size = new System.Drawing.Size(15, 14);
            this.checkBoundingRect.TabIndex = 127;
            this.checkBoundingRect.UseVisualStyleBackColor = true;
            this.checkBoundingRect.CheckedChanged += new System.EventHandler(this.checkBoundingRect_CheckedChanged);
            // 
            // checkLandmark
            // 
            this.checkLandmark.AutoSize = true;
            this.checkLandmark.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.checkLandmark.Location = new System.Drawing.Point(471, 13);
            this.checkLandmark.Name = "checkLandmark";
            this.checkLandmark.Size = new System.Drawing.Size(15, 14);
            this.checkLandmark.TabIndex = 128;
            this.checkLandmark.UseVisualStyleBackColor = true;
            this.checkLandmark.CheckedChanged += new System.EventHandler(this.checkLandmark_CheckedChanged);
            // 
            // checkSpeak
            // 
            this.checkSpeak.AutoSize = true;
            this.checkSpeak.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.checkSpeak.Location = new System.Drawing.Point(528, 13);
            this.checkSpeak.Name = "checkSpeak";
            this.checkSpeak.Size = new System.Drawing.Size(15, 14);
            this.checkSpeak.TabIndex = 129;
            this.checkSpeak.UseVisualStyleBackColor = true;
            this.checkSpeak.CheckedChanged += new System.EventHandler(this.checkSpeak_CheckedChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this._thresholder1);
            this.pnlAdvanced.Controls.Add(this.checkBox_drawMask);
            this.pnlAdvanced.Controls.Add(this.checkBox_recoFace);
            this.pnlAdvanced.Controls.Add(this.comboBox_faceList);
            this.pnlAdvanced.Controls.Add(this.button_deleteMember);
            this.pnlAdvanced.Controls.Add(this.textBox_memberEdit);
            this.pnlAdvanced.Controls.Add(this.button_remember);
            this.pnlAdvanced.Controls.Add(this.button_deleteAllMember);
            this.pnlAdvanced.Controls.Add(this._keywords);
            this.pnlAdvanced.Controls.Add(this._actions1);
            this.pnlAdvanced.Location = new System.Drawing.Point(12, 331);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(913, 246);
            this.pnlAdvanced.TabIndex = 130;
            // 
            // _thresholder1
            // 
            this._thresholder1.Location = new System.Drawing.Point(0, 0);
            this._thresholder1.Name = "_thresholder1";
            this._thresholder1.Size = new System.Drawing.Size(320, 240);
            this._thresholder1.TabIndex = 0;
            this._thresholder1.BoundsChanged += new System.EventHandler(this._thresholder1_BoundsChanged);
            // 
            // checkBox_drawMask
            // 
            this.checkBox_drawMask.AutoSize = true;
            this.checkBox_drawMask.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.checkBox_drawMask.Location = new System.Drawing.Point(330, 3);
            this.checkBox_drawMask.Name = "checkBox_drawMask";
            this.checkBox_drawMask.Size = new System.Drawing.Size(250, 17);
            this.checkBox_drawMask.TabIndex = 1;
            this.checkBox_drawMask.Text = "Draw mask (double-click closes it), else fences";
            this.checkBox_drawMask.UseVisualStyleBackColor = true;
            this.checkBox_drawMask.CheckedChanged += new System.EventHandler(this.checkBox_drawMask_CheckedChanged);
            // 
            // checkBox_recoFace
            // 
            this.checkBox_recoFace.AutoSize = true;
            this.checkBox_recoFace.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.checkBox_recoFace.Location = new System.Drawing.Point(330, 26);
            this.checkBox_recoFace.Name = "checkBox_recoFace";
            this.checkBox_recoFace.Size = new System.Drawing.Size(120, 17);
            this.checkBox_recoFace.TabIndex = 2;
            this.checkBox_recoFace.Text = "Face recognition";
            this.checkBox_recoFace.UseVisualStyleBackColor = true;
            // 
            // comboBox_faceList
            // 
            this.comboBox_faceList.Font = new System.Drawing.Font("Verdana", 8F);
            this.comboBox_faceList.Location = new System.Drawing.Point(330, 60);
            this.comboBox_faceList.Name = "comboBox_faceList";
            this.comboBox_faceList.Size = new System.Drawing.Size(170, 21);
            this.comboBox_faceList.TabIndex = 3;
            this.comboBox_faceList.SelectedIndexChanged += new System.EventHandler(this.comboBox_faceList_SelectedIndexChanged);
            // 
            // button_deleteMember
            // 
            this.button_deleteMember.Enabled = false;
            this.button_deleteMember.Font = new System.Drawing.Font("Verdana", 8F);
            this.button_deleteMember.Location = new System.Drawing.Point(506, 59);
            this.button_deleteMember.Name = "button_deleteMember";
            this.button_deleteMember.Size = new System.Drawing.Size(110, 23);
            this.button_deleteMember.TabIndex = 4;
            this.button_deleteMember.Text = "Delete member";
            this.button_deleteMember.UseVisualStyleBackColor = true;
            this.button_deleteMember.Click += new System.EventHandler(this.button_deleteMember_Click);
            // 
            // textBox_memberEdit
            // 
            this.textBox_memberEdit.Font = new System.Drawing.Font("Verdana", 8F);
            this.textBox_memberEdit.Location = new System.Drawing.Point(330, 92);
            this.textBox_memberEdit.Name = "textBox_memberEdit";
            this.textBox_memberEdit.Size = new System.Drawing.Size(170, 21);
            this.textBox_memberEdit.TabIndex = 5;
            this.textBox_memberEdit.TextChanged += new System.EventHandler(this.textBox_memberEdit_TextChanged);
            // 
            // button_remember
            // 
            this.button_remember.Enabled = false;
            this.button_remember.Font = new System.Drawing.Font("Verdana", 8F);
            this.button_remember.Location = new System.Drawing.Point(506, 91);
            this.button_remember.Name = "button_remember";
            this.button_remember.Size = new System.Drawing.Size(110, 23);
            this.button_remember.TabIndex = 6;
            this.button_remember.Text = "Remember";
            this.button_remember.UseVisualStyleBackColor = true;
            this.button_remember.Click += new System.EventHandler(this.button_remember_Click);
            // 
            // button_deleteAllMember
            // 
            this.button_deleteAllMember.Font = new System.Drawing.Font("Verdana", 8F);
            this.button_deleteAllMember.Location = new System.Drawing.Point(506, 123);
            this.button_deleteAllMember.Name = "button_deleteAllMember";
            this.button_deleteAllMember.Size = new System.Drawing.Size(110, 23);
            this.button_deleteAllMember.TabIndex = 7;
            this.button_deleteAllMember.Text = "Delete all";
            this.button_deleteAllMember.UseVisualStyleBackColor = true;
            this.button_deleteAllMember.Click += new System.EventHandler(this.button_deleteAllMember_Click);
            // 
            // _keywords
            // 
            this._keywords.Location = new System.Drawing.Point(625, 3);
            this._keywords.Name = "_keywords";
            this._keywords.Size = new System.Drawing.Size(280, 114);
            this._keywords.TabIndex = 8;
            // 
            // _actions1
            // 
            this._actions1.Location = new System.Drawing.Point(625, 125);
            this._actions1.Name = "_actions1";
            this._actions1.Size = new System.Drawing.Size(280, 84);
            this._actions1.TabIndex = 9;
            // 
            // ConfigureDA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(937, 583);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.checkSpeak);
            this.Controls.Add(this.checkLandmark);
            this.Controls.Add(this.checkBoundingRect);
            this.Controls.Add(this.radioFileOff);
            this.Controls.Add(this.radioLandmarkOff);
            this.Controls.Add(this.radioTimeOut);
            this.Controls.Add(this.listView_face_details);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pb);
            this.Controls.Add(this.boxPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonSaveConfiguration);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureDA";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration of Dev Assist";
            this.Load += new System.EventHandler(this.ConfigureDA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TextBox boxPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSaveConfiguration;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pb;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader Time;
        private System.Windows.Forms.ColumnHeader File;
        private System.Windows.Forms.ColumnHeader SavedFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListView listView_face_details;
        private System.Windows.Forms.RadioButton radioTimeOut;
        private System.Windows.Forms.RadioButton radioLandmarkOff;
        private System.Windows.Forms.RadioButton radioFileOff;
        private System.Windows.Forms.CheckBox checkBoundingRect;
        private System.Windows.Forms.CheckBox checkLandmark;
        private System.Windows.Forms.CheckBox checkSpeak;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel pnlAdvanced;
        private DA.Thresholder _thresholder1;
        private System.Windows.Forms.CheckBox checkBox_drawMask;
        private System.Windows.Forms.CheckBox checkBox_recoFace;
        private System.Windows.Forms.ComboBox comboBox_faceList;
        private System.Windows.Forms.Button button_deleteMember;
        private System.Windows.Forms.TextBox textBox_memberEdit;
        private System.Windows.Forms.Button button_remember;
        private System.Windows.Forms.Button button_deleteAllMember;
        private DA.Keywords _keywords;
        private DA.Actions _actions1;
    }
}
