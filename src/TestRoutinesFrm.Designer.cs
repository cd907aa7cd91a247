namespace NGN_3A_Control.NET {
    partial class TestRoutinesFrm {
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestRoutinesFrm));
            this.ADPortsBTN = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.DAPortsBTN = new System.Windows.Forms.Button();
            this.TempBTN = new System.Windows.Forms.Button();
            this.PressureBTN = new System.Windows.Forms.Button();
            this.RHSensBTN = new System.Windows.Forms.Button();
            this.SystemTestBTN = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.DAProgressBar = new System.Windows.Forms.ProgressBar();
            this.StopTempTestBTN = new System.Windows.Forms.Button();
            this.tempProgressBar = new System.Windows.Forms.ProgressBar();
            this.StopPressureTestBtn = new System.Windows.Forms.Button();
            this.PressureProgressBar = new System.Windows.Forms.ProgressBar();
            this.RHProgressBar = new System.Windows.Forms.ProgressBar();
            this.StopRHTestBTN = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ADPortsBTN
            // 
            resources.ApplyResources(this.ADPortsBTN, "ADPortsBTN");
            this.ADPortsBTN.Name = "ADPortsBTN";
            this.ADPortsBTN.UseVisualStyleBackColor = true;
            this.ADPortsBTN.Click += new System.EventHandler(this.ADPortsBTN_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // DAPortsBTN
            // 
            resources.ApplyResources(this.DAPortsBTN, "DAPortsBTN");
            this.DAPortsBTN.Name = "DAPortsBTN";
            this.DAPortsBTN.UseVisualStyleBackColor = true;
            this.DAPortsBTN.Click += new System.EventHandler(this.DAPortsBTN_Click);
            // 
            // TempBTN
            // 
            resources.ApplyResources(this.TempBTN, "TempBTN");
            this.TempBTN.Name = "TempBTN";
            this.TempBTN.UseVisualStyleBackColor = true;
            this.TempBTN.Click += new System.EventHandler(this.TempBTN_Click);
            // 
            // PressureBTN
            // 
            resources.ApplyResources(this.PressureBTN, "PressureBTN");
            this.PressureBTN.Name = "PressureBTN";
            this.PressureBTN.UseVisualStyleBackColor = true;
            this.PressureBTN.Click += new System.EventHandler(this.PressureBTN_Click);
            // 
            // RHSensBTN
            // 
            resources.ApplyResources(this.RHSensBTN, "RHSensBTN");
            this.RHSensBTN.Name = "RHSensBTN";
            this.RHSensBTN.UseVisualStyleBackColor = true;
            this.RHSensBTN.Click += new System.EventHandler(this.RHSensBTN_Click);
            // 
            // SystemTestBTN
            // 
            resources.ApplyResources(this.SystemTestBTN, "SystemTestBTN");
            this.SystemTestBTN.Name = "SystemTestBTN";
            this.SystemTestBTN.UseVisualStyleBackColor = true;
            this.SystemTestBTN.Click += new System.EventHandler(this.SystemTestBTN_Click);
            // 
            // CloseBtn
            // 
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // DAProgressBar
            // 
            resources.ApplyResources(this.DAProgressBar, "DAProgressBar");
            this.DAProgressBar.Maximum = 30000;
            this.DAProgressBar.Name = "DAProgressBar";
            // 
            // StopTempTestBTN
            // 
            resources.ApplyResources(this.StopTempTestBTN, "StopTempTestBTN");
            this.StopTempTestBTN.Name = "StopTempTestBTN";
            this.StopTempTestBTN.UseVisualStyleBackColor = true;
            this.StopTempTestBTN.Click += new System.EventHandler(this.StopTempTestBTN_Click);
            // 
            // tempProgressBar
            // 
            resources.ApplyResources(this.tempProgressBar, "tempProgressBar");
            this.tempProgressBar.MarqueeAnimationSpeed = 1;
            this.tempProgressBar.Name = "tempProgressBar";
            this.tempProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // StopPressureTestBtn
            // 
            resources.ApplyResources(this.StopPressureTestBtn, "StopPressureTestBtn");
            this.StopPressureTestBtn.Name = "StopPressureTestBtn";
            this.StopPressureTestBtn.UseVisualStyleBackColor = true;
            this.StopPressureTestBtn.Click += new System.EventHandler(this.StopPressureTestBtn_Click);
            // 
            // PressureProgressBar
            // 
            resources.ApplyResources(this.PressureProgressBar, "PressureProgressBar");
            this.PressureProgressBar.MarqueeAnimationSpeed = 1;
            this.PressureProgressBar.Name = "PressureProgressBar";
            this.PressureProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // RHProgressBar
            // 
            resources.ApplyResources(this.RHProgressBar, "RHProgressBar");
            this.RHProgressBar.MarqueeAnimationSpeed = 1;
            this.RHProgressBar.Name = "RHProgressBar";
            this.RHProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // StopRHTestBTN
            // 
            resources.ApplyResources(this.StopRHTestBTN, "StopRHTestBTN");
            this.StopRHTestBTN.Name = "StopRHTestBTN";
            this.StopRHTestBTN.UseVisualStyleBackColor = true;
            this.StopRHTestBTN.Click += new System.EventHandler(this.StopRHTestBTN_Click);
            // 
            // TestRoutinesFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RHProgressBar);
            this.Controls.Add(this.PressureProgressBar);
            this.Controls.Add(this.tempProgressBar);
            this.Controls.Add(this.StopRHTestBTN);
            this.Controls.Add(this.StopPressureTestBtn);
            this.Controls.Add(this.StopTempTestBTN);
            this.Controls.Add(this.DAProgressBar);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.SystemTestBTN);
            this.Controls.Add(this.RHSensBTN);
            this.Controls.Add(this.PressureBTN);
            this.Controls.Add(this.TempBTN);
            this.Controls.Add(this.DAPortsBTN);
            this.Controls.Add(this.ADPortsBTN);
            this.Name = "TestRoutinesFrm";
            this.Load += new System.EventHandler(this.TestRoutinesFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ADPortsBTN;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button DAPortsBTN;
        private System.Windows.Forms.Button TempBTN;
        private System.Windows.Forms.Button PressureBTN;
        private System.Windows.Forms.Button RHSensBTN;
        private System.Windows.Forms.Button SystemTestBTN;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.ProgressBar DAProgressBar;
        private System.Windows.Forms.Button StopTempTestBTN;
        private System.Windows.Forms.ProgressBar tempProgressBar;
        private System.Windows.Forms.Button StopPressureTestBtn;
        private System.Windows.Forms.ProgressBar PressureProgressBar;
        private System.Windows.Forms.ProgressBar RHProgressBar;
        private System.Windows.Forms.Button StopRHTestBTN;

    }
}
