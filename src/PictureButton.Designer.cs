namespace TestProject
{
    partial class PictureButton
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cboKey = new System.Windows.Forms.ComboBox();
            this.colorBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(195, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(194, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(23, 40);
            this.button2.TabIndex = 1;
            this.button2.Text = "↓";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // cboKey
            // 
            this.cboKey.FormattingEnabled = true;
            this.cboKey.Location = new System.Drawing.Point(2, 8);
            this.cboKey.Name = "cboKey";
            this.cboKey.Size = new System.Drawing.Size(193, 20);
            this.cboKey.TabIndex = 2;
            // 
            // colorBox
            // 
            this.colorBox.FormattingEnabled = true;
            this.colorBox.Location = new System.Drawing.Point(2, 8);
            this.colorBox.Name = "colorBox";
            this.colorBox.Size = new System.Drawing.Size(193, 20);
            this.colorBox.TabIndex = 3;
            // 
            // PictureButton
            // 
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cboKey);
            this.Controls.Add(this.colorBox);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PictureButton";
            this.Size = new System.Drawing.Size(220, 40);
            this.ResumeLayout(false);

        }

        #endregion



        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cboKey;
        private System.Windows.Forms.ComboBox colorBox;
    }
}
