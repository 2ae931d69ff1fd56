namespace SBDataMap
{
    partial class ctlMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMain));
            this.lvParametersDest = new System.Windows.Forms.ListView();
            this.colCommand = new System.Windows.Forms.ColumnHeader();
            this.colParameter = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.lvParametersSrc = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.rbS12 = new System.Windows.Forms.RadioButton();
            this.rb116 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvCellParameterSrc = new System.Windows.Forms.ListView();
            this.colCellParameter = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rbSystem = new System.Windows.Forms.RadioButton();
            this.rbCell = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblMaxParams = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParametersDest
            // 
            this.lvParametersDest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvParametersDest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCommand,
            this.colParameter,
            this.colType});
            this.lvParametersDest.FullRowSelect = true;
            this.lvParametersDest.GridLines = true;
            this.lvParametersDest.Location = new System.Drawing.Point(22, 90);
            this.lvParametersDest.MultiSelect = false;
            this.lvParametersDest.Name = "lvParametersDest";
            this.lvParametersDest.Size = new System.Drawing.Size(361, 415);
            this.lvParametersDest.TabIndex = 5;
            this.lvParametersDest.UseCompatibleStateImageBehavior = false;
            this.lvParametersDest.View = System.Windows.Forms.View.Details;
            // 
            // colCommand
            // 
            this.colCommand.Text = "CMD";
            this.colCommand.Width = 50;
            // 
            // colParameter
            // 
            this.colParameter.Text = "Parameter";
            this.colParameter.Width = 220;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            // 
            // lvParametersSrc
            // 
            this.lvParametersSrc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvParametersSrc.GridLines = true;
            this.lvParametersSrc.Location = new System.Drawing.Point(389, 90);
            this.lvParametersSrc.MultiSelect = false;
            this.lvParametersSrc.Name = "lvParametersSrc";
            this.lvParametersSrc.Size = new System.Drawing.Size(367, 415);
            this.lvParametersSrc.SmallImageList = this.imageList;
            this.lvParametersSrc.TabIndex = 2;
            this.lvParametersSrc.UseCompatibleStateImageBehavior = false;
            this.lvParametersSrc.View = System.Windows.Forms.View.List;
            this.lvParametersSrc.DoubleClick += new System.EventHandler(this.lvParametersSrc_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "battery16.gif");
            this.imageList.Images.SetKeyName(1, "node16.gif");
            this.imageList.Images.SetKeyName(2, "comms.png");
            // 
            // rbS12
            // 
            this.rbS12.AutoSize = true;
            this.rbS12.Checked = true;
            this.rbS12.Location = new System.Drawing.Point(13, 3);
            this.rbS12.Name = "rbS12";
            this.rbS12.Size = new System.Drawing.Size(96, 17);
            this.rbS12.TabIndex = 1;
            this.rbS12.TabStop = true;
            this.rbS12.Text = "bq78PL114S12";
            this.rbS12.UseVisualStyleBackColor = true;
            this.rbS12.CheckedChanged += new System.EventHandler(this.rbS12_CheckedChanged);
            // 
            // rb116
            // 
            this.rb116.AutoSize = true;
            this.rb116.Location = new System.Drawing.Point(13, 24);
            this.rb116.Name = "rb116";
            this.rb116.Size = new System.Drawing.Size(78, 17);
            this.rb116.TabIndex = 2;
            this.rb116.Text = "bq78PL116";
            this.rb116.UseVisualStyleBackColor = true;
            this.rb116.CheckedChanged += new System.EventHandler(this.rb116_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkGreen;
            this.label1.Location = new System.Drawing.Point(22, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "SBData Parameter Mapping";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkGreen;
            this.label2.Location = new System.Drawing.Point(22, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Select Device Type";
            // 
            // lvCellParameterSrc
            // 
            this.lvCellParameterSrc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCellParameterSrc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCellParameter});
            this.lvCellParameterSrc.Location = new System.Drawing.Point(389, 90);
            this.lvCellParameterSrc.MultiSelect = false;
            this.lvCellParameterSrc.Name = "lvCellParameterSrc";
            this.lvCellParameterSrc.Size = new System.Drawing.Size(367, 415);
            this.lvCellParameterSrc.SmallImageList = this.imageList;
            this.lvCellParameterSrc.TabIndex = 6;
            this.lvCellParameterSrc.UseCompatibleStateImageBehavior = false;
            this.lvCellParameterSrc.View = System.Windows.Forms.View.Details;
            this.lvCellParameterSrc.DoubleClick += new System.EventHandler(this.lvCellParameterSrc_DoubleClick);
            // 
            // colCellParameter
            // 
            this.colCellParameter.Text = "Parameter";
            this.colCellParameter.Width = 320;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkGreen;
            this.label3.Location = new System.Drawing.Point(386, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Available Device Parameters";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkGreen;
            this.label4.Location = new System.Drawing.Point(389, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Select Parameter Type";
            // 
            // rbSystem
            // 
            this.rbSystem.AutoSize = true;
            this.rbSystem.Location = new System.Drawing.Point(13, 24);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new System.Drawing.Size(60, 17);
            this.rbSystem.TabIndex = 4;
            this.rbSystem.Text = "System";
            this.rbSystem.UseVisualStyleBackColor = true;
            this.rbSystem.CheckedChanged += new System.EventHandler(this.rbSystem_CheckedChanged);
            // 
            // rbCell
            // 
            this.rbCell.AutoSize = true;
            this.rbCell.Checked = true;
            this.rbCell.Location = new System.Drawing.Point(13, 3);
            this.rbCell.Name = "rbCell";
            this.rbCell.Size = new System.Drawing.Size(42, 17);
            this.rbCell.TabIndex = 3;
            this.rbCell.TabStop = true;
            this.rbCell.Text = "Cell";
            this.rbCell.UseVisualStyleBackColor = true;
            this.rbCell.CheckedChanged += new System.EventHandler(this.rbCell_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbCell);
            this.panel1.Controls.Add(this.rbSystem);
            this.panel1.Location = new System.Drawing.Point(393, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 47);
            this.panel1.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbS12);
            this.panel2.Controls.Add(this.rb116);
            this.panel2.Location = new System.Drawing.Point(25, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(133, 47);
            this.panel2.TabIndex = 13;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(320, 61);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(60, 23);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblMaxParams
            // 
            this.lblMaxParams.AutoSize = true;
            this.lblMaxParams.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxParams.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxParams.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMaxParams.Location = new System.Drawing.Point(189, 72);
            this.lblMaxParams.Name = "lblMaxParams";
            this.lblMaxParams.Size = new System.Drawing.Size(103, 12);
            this.lblMaxParams.TabIndex = 15;
            this.lblMaxParams.Text = "Cmds 0x3C - 0x4B";
            // 
            // ctlMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMaxParams);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvParametersDest);
            this.Controls.Add(this.lvCellParameterSrc);
            this.Controls.Add(this.lvParametersSrc);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlMain";
            this.Size = new System.Drawing.Size(779, 524);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        private System.Windows.Forms.ListView lvParametersDest;
        private System.Windows.Forms.ListView lvParametersSrc;
        private System.Windows.Forms.RadioButton rbS12;
        private System.Windows.Forms.RadioButton rb116;
        private System.Windows.Forms.ColumnHeader colCommand;
        private System.Windows.Forms.ColumnHeader colParameter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvCellParameterSrc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader colCellParameter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbSystem;
        private System.Windows.Forms.RadioButton rbCell;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblMaxParams;
    }
}
