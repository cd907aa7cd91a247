namespace NGN_3A_Control.NET {
    partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.PortLBL = new System.Windows.Forms.Label();
            this.ComPortCB = new System.Windows.Forms.ComboBox();
            this.ConnectBTN = new System.Windows.Forms.Button();
            this.DisconnectBTN = new System.Windows.Forms.Button();
            this.SerialModeProgressBar = new System.Windows.Forms.ProgressBar();
            this.OptionsBTN = new System.Windows.Forms.Button();
            this.TestsBTN = new System.Windows.Forms.Button();
            this.ZeroBTN = new System.Windows.Forms.Button();
            this.SpanBTN = new System.Windows.Forms.Button();
            this.StartStopBTN = new System.Windows.Forms.Button();
            this.CmdTB = new System.Windows.Forms.TextBox();
            this.SendBTN = new System.Windows.Forms.Button();
            this.SaveAsBTN = new System.Windows.Forms.Button();
            this.OpenBTN = new System.Windows.Forms.Button();
            this.CloseFileBTN = new System.Windows.Forms.Button();
            this.LogFileLBL = new System.Windows.Forms.Label();
            this.DataTB = new System.Windows.Forms.TextBox();
            this.StatusLBL = new System.Windows.Forms.Label();
            this.DataTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // PortLBL
            // 
            resources.ApplyResources(this.PortLBL, "PortLBL");
            this.PortLBL.Name = "PortLBL";
            // 
            // ComPortCB
            // 
            resources.ApplyResources(this.ComPortCB, "ComPortCB");
            this.ComPortCB.Name = "ComPortCB";
            this.ComPortCB.FormattingEnabled = true;
            // 
            // ConnectBTN
            // 
            resources.ApplyResources(this.ConnectBTN, "ConnectBTN");
            this.ConnectBTN.Name = "ConnectBTN";
            this.ConnectBTN.UseVisualStyleBackColor = true;
            this.ConnectBTN.Click += new System.EventHandler(this.ConnectBTN_Click);
            // 
            // DisconnectBTN
            // 
            resources.ApplyResources(this.DisconnectBTN, "DisconnectBTN");
            this.DisconnectBTN.Name = "DisconnectBTN";
            this.DisconnectBTN.UseVisualStyleBackColor = true;
            this.DisconnectBTN.Click += new System.EventHandler(this.DisconnectBTN_Click);
            // 
            // SerialModeProgressBar
            // 
            resources.ApplyResources(this.SerialModeProgressBar, "SerialModeProgressBar");
            this.SerialModeProgressBar.Name = "SerialModeProgressBar";
            this.SerialModeProgressBar.Maximum = 12;
            // 
            // OptionsBTN
            // 
            resources.ApplyResources(this.OptionsBTN, "OptionsBTN");
            this.OptionsBTN.Name = "OptionsBTN";
            this.OptionsBTN.UseVisualStyleBackColor = true;
            this.OptionsBTN.Click += new System.EventHandler(this.OptionsBTN_Click);
            // 
            // TestsBTN
            // 
            resources.ApplyResources(this.TestsBTN, "TestsBTN");
            this.TestsBTN.Name = "TestsBTN";
            this.TestsBTN.UseVisualStyleBackColor = true;
            this.TestsBTN.Click += new System.EventHandler(this.TestsBTN_Click);
            // 
            // ZeroBTN
            // 
            resources.ApplyResources(this.ZeroBTN, "ZeroBTN");
            this.ZeroBTN.Name = "ZeroBTN";
            this.ZeroBTN.UseVisualStyleBackColor = true;
            this.ZeroBTN.Click += new System.EventHandler(this.ZeroBTN_Click);
            // 
            // SpanBTN
            // 
            resources.ApplyResources(this.SpanBTN, "SpanBTN");
            this.SpanBTN.Name = "SpanBTN";
            this.SpanBTN.UseVisualStyleBackColor = true;
            this.SpanBTN.Click += new System.EventHandler(this.SpanBTN_Click);
            // 
            // StartStopBTN
            // 
            resources.ApplyResources(this.StartStopBTN, "StartStopBTN");
            this.StartStopBTN.Name = "StartStopBTN";
            this.StartStopBTN.UseVisualStyleBackColor = true;
            this.StartStopBTN.Click += new System.EventHandler(this.StartStopBTN_Click);
            // 
            // CmdTB
            // 
            resources.ApplyResources(this.CmdTB, "CmdTB");
            this.CmdTB.Name = "CmdTB";
            // 
            // SendBTN
            // 
            resources.ApplyResources(this.SendBTN, "SendBTN");
            this.SendBTN.Name = "SendBTN";
            this.SendBTN.UseVisualStyleBackColor = true;
            this.SendBTN.Click += new System.EventHandler(this.SendBTN_Click);
            // 
            // SaveAsBTN
            // 
            resources.ApplyResources(this.SaveAsBTN, "SaveAsBTN");
            this.SaveAsBTN.Name = "SaveAsBTN";
            this.SaveAsBTN.UseVisualStyleBackColor = true;
            this.SaveAsBTN.Click += new System.EventHandler(this.SaveAsBTN_Click);
            // 
            // OpenBTN
            // 
            resources.ApplyResources(this.OpenBTN, "OpenBTN");
            this.OpenBTN.Name = "OpenBTN";
            this.OpenBTN.UseVisualStyleBackColor = true;
            this.OpenBTN.Click += new System.EventHandler(this.OpenBTN_Click);
            // 
            // CloseFileBTN
            // 
            resources.ApplyResources(this.CloseFileBTN, "CloseFileBTN");
            this.CloseFileBTN.Name = "CloseFileBTN";
            this.CloseFileBTN.UseVisualStyleBackColor = true;
            this.CloseFileBTN.Click += new System.EventHandler(this.CloseFileBTN_Click);
            // 
            // LogFileLBL
            // 
            resources.ApplyResources(this.LogFileLBL, "LogFileLBL");
            this.LogFileLBL.Name = "LogFileLBL";
            // 
            // DataTB
            // 
            resources.ApplyResources(this.DataTB, "DataTB");
            this.DataTB.Name = "DataTB";
            this.DataTB.ReadOnly = true;
            // 
            // StatusLBL
            // 
            resources.ApplyResources(this.StatusLBL, "StatusLBL");
            this.StatusLBL.Name = "StatusLBL";
            // 
            // DataTimer
            // 
            this.DataTimer.Interval = 500;
            this.DataTimer.Tick += new System.EventHandler(this.DataTimer_Tick);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StatusLBL);
            this.Controls.Add(this.DataTB);
            this.Controls.Add(this.LogFileLBL);
            this.Controls.Add(this.CloseFileBTN);
            this.Controls.Add(this.OpenBTN);
            this.Controls.Add(this.SaveAsBTN);
            this.Controls.Add(this.SendBTN);
            this.Controls.Add(this.CmdTB);
            this.Controls.Add(this.StartStopBTN);
            this.Controls.Add(this.SpanBTN);
            this.Controls.Add(this.ZeroBTN);
            this.Controls.Add(this.TestsBTN);
            this.Controls.Add(this.OptionsBTN);
            this.Controls.Add(this.SerialModeProgressBar);
            this.Controls.Add(this.DisconnectBTN);
            this.Controls.Add(this.ConnectBTN);
            this.Controls.Add(this.ComPortCB);
            this.Controls.Add(this.PortLBL);
            this.Name = "MainForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label PortLBL;
        private System.Windows.Forms.ComboBox ComPortCB;
        private System.Windows.Forms.Button ConnectBTN;
        private System.Windows.Forms.Button DisconnectBTN;
        private System.Windows.Forms.ProgressBar SerialModeProgressBar;
        private System.Windows.Forms.Button OptionsBTN;
        private System.Windows.Forms.Button TestsBTN;
        private System.Windows.Forms.Button ZeroBTN;
        private System.Windows.Forms.Button SpanBTN;
        private System.Windows.Forms.Button StartStopBTN;
        private System.Windows.Forms.TextBox CmdTB;
        private System.Windows.Forms.Button SendBTN;
        private System.Windows.Forms.Button SaveAsBTN;
        private System.Windows.Forms.Button OpenBTN;
        private System.Windows.Forms.Button CloseFileBTN;
        private System.Windows.Forms.Label LogFileLBL;
        private System.Windows.Forms.TextBox DataTB;
        private System.Windows.Forms.Label StatusLBL;
        private System.Windows.Forms.Timer DataTimer;
    }
}
