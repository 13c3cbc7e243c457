namespace TestProject
{
    partial class Form2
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.keyButton1 = new TestProject.PictureButton();
            this.keyButton2 = new TestProject.PictureButton();
            this.colorButton = new TestProject.PictureButton();
            this.joyButton = new TestProject.PictureButton();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // keyButton1
            // 
            this.keyButton1.ButtonType = 0;
            this.keyButton1.Location = new System.Drawing.Point(12, 12);
            this.keyButton1.Name = "keyButton1";
            this.keyButton1.Size = new System.Drawing.Size(220, 40);
            this.keyButton1.TabIndex = 0;
            // 
            // keyButton2
            // 
            this.keyButton2.ButtonType = 0;
            this.keyButton2.Location = new System.Drawing.Point(12, 58);
            this.keyButton2.Name = "keyButton2";
            this.keyButton2.Size = new System.Drawing.Size(220, 40);
            this.keyButton2.TabIndex = 1;
            // 
            // colorButton
            // 
            this.colorButton.ButtonType = 1;
            this.colorButton.Location = new System.Drawing.Point(12, 104);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(220, 40);
            this.colorButton.TabIndex = 2;
            // 
            // joyButton
            // 
            this.joyButton.ButtonType = 2;
            this.joyButton.Location = new System.Drawing.Point(12, 150);
            this.joyButton.Name = "joyButton";
            this.joyButton.Size = new System.Drawing.Size(220, 40);
            this.joyButton.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 204);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Form3";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 239);
            this.Controls.Add(this.keyButton1);
            this.Controls.Add(this.keyButton2);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.joyButton);
            this.Controls.Add(this.button1);
            this.KeyPreview = true;
            this.Name = "Form2";
            this.Text = "Form2";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form2_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private PictureButton keyButton1;
        private PictureButton keyButton2;
        private PictureButton colorButton;
        private PictureButton joyButton;
        private System.Windows.Forms.Button button1;
    }
}
