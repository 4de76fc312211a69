namespace SettingTool.DeviceManagement
{
    partial class FormAddDevice
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないようにしてください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textAddress0 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.textAddress1 = new System.Windows.Forms.TextBox();
            this.textAddress2 = new System.Windows.Forms.TextBox();
            this.textAddress3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textAddress0
            // 
            this.textAddress0.Location = new System.Drawing.Point(53, 51);
            this.textAddress0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textAddress0.Name = "textAddress0";
            this.textAddress0.Size = new System.Drawing.Size(63, 28);
            this.textAddress0.TabIndex = 0;
            this.textAddress0.Text = "192";
            this.textAddress0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "IP Address";
            // 
            // textAddress1
            // 
            this.textAddress1.Location = new System.Drawing.Point(140, 51);
            this.textAddress1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textAddress1.Name = "textAddress1";
            this.textAddress1.Size = new System.Drawing.Size(63, 28);
            this.textAddress1.TabIndex = 2;
            this.textAddress1.Text = "168";
            this.textAddress1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textAddress2
            // 
            this.textAddress2.Location = new System.Drawing.Point(227, 51);
            this.textAddress2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textAddress2.Name = "textAddress2";
            this.textAddress2.Size = new System.Drawing.Size(63, 28);
            this.textAddress2.TabIndex = 3;
            this.textAddress2.Text = "0";
            this.textAddress2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textAddress3
            // 
            this.textAddress3.Location = new System.Drawing.Point(314, 51);
            this.textAddress3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textAddress3.Name = "textAddress3";
            this.textAddress3.Size = new System.Drawing.Size(63, 28);
            this.textAddress3.TabIndex = 4;
            this.textAddress3.Text = "100";
            this.textAddress3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(121, 55);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 36);
            this.label2.TabIndex = 5;
            this.label2.Text = ".";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(209, 55);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 36);
            this.label3.TabIndex = 6;
            this.label3.Text = ".";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(296, 55);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 36);
            this.label4.TabIndex = 7;
            this.label4.Text = ".";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(184, 107);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(107, 40);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(307, 107);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(107, 40);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormAddDevice
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 167);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textAddress3);
            this.Controls.Add(this.textAddress2);
            this.Controls.Add(this.textAddress1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textAddress0);
            this.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddDevice";
            this.Text = "Add Network Device";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textAddress0;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox textAddress1;
        private System.Windows.Forms.TextBox textAddress2;
        private System.Windows.Forms.TextBox textAddress3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
