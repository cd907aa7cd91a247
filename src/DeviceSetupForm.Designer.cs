namespace NGN_3A_Control.NET {
    partial class DeviceSetupForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSetupForm));
            this.devIdentLBL = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.serialNumLBL = new System.Windows.Forms.Label();
            this.runModeCB = new System.Windows.Forms.ComboBox();
            this.PostAtStartCB = new System.Windows.Forms.ComboBox();
            this.IntegrationTimeTB = new System.Windows.Forms.TextBox();
            this.IntervalsTB = new System.Windows.Forms.TextBox();
            this.DateTimeLBL = new System.Windows.Forms.Label();
            this.SyncBTN = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SubmitBTN = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.CurrentZeroLBL = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.SpanGasBScatLBL = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.CstTB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.OutputBMassCB = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TotalRunTimeLBL = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.LowLampLimitTB = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.SupplyVoltsLBL = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.RHSetpointTB = new System.Windows.Forms.TextBox();
            this.TSetpointTB = new System.Windows.Forms.TextBox();
            this.UseRhForHeaterCB = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.RHZeroTB = new System.Windows.Forms.TextBox();
            this.RHSlopeTB = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.OutsideTempCorrTB = new System.Windows.Forms.TextBox();
            this.InsideTempCorrTB = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.PressureCorrectionTB = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.PasswordTB = new System.Windows.Forms.TextBox();
            this.SerialNumTB = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.CalZeroTB = new System.Windows.Forms.TextBox();
            this.CalSpanTB = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // devIdentLBL
            // 
            resources.ApplyResources(this.devIdentLBL, "devIdentLBL");
            this.devIdentLBL.Name = "devIdentLBL";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // serialNumLBL
            // 
            resources.ApplyResources(this.serialNumLBL, "serialNumLBL");
            this.serialNumLBL.Name = "serialNumLBL";
            // 
            // runModeCB
            // 
            this.runModeCB.FormattingEnabled = true;
            this.runModeCB.Items.AddRange(new object[] {
            resources.GetString("runModeCB.Items"),
            resources.GetString("runModeCB.Items1"),
            resources.GetString("runModeCB.Items2")});
            resources.ApplyResources(this.runModeCB, "runModeCB");
            this.runModeCB.Name = "runModeCB";
            // 
            // PostAtStartCB
            // 
            this.PostAtStartCB.FormattingEnabled = true;
            this.PostAtStartCB.Items.AddRange(new object[] {
            resources.GetString("PostAtStartCB.Items"),
            resources.GetString("PostAtStartCB.Items1")});
            resources.ApplyResources(this.PostAtStartCB, "PostAtStartCB");
            this.PostAtStartCB.Name = "PostAtStartCB";
            // 
            // IntegrationTimeTB
            // 
            resources.ApplyResources(this.IntegrationTimeTB, "IntegrationTimeTB");
            this.IntegrationTimeTB.Name = "IntegrationTimeTB";
            this.IntegrationTimeTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.IntegrationTimeTB.Validating += new System.ComponentModel.CancelEventHandler(this.IntegrationTimeTB_Validating);
            // 
            // IntervalsTB
            // 
            resources.ApplyResources(this.IntervalsTB, "IntervalsTB");
            this.IntervalsTB.Name = "IntervalsTB";
            this.IntervalsTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.IntervalsTB.Validating += new System.ComponentModel.CancelEventHandler(this.IntervalsTB_Validating);
            // 
            // DateTimeLBL
            // 
            resources.ApplyResources(this.DateTimeLBL, "DateTimeLBL");
            this.DateTimeLBL.Name = "DateTimeLBL";
            // 
            // SyncBTN
            // 
            resources.ApplyResources(this.SyncBTN, "SyncBTN");
            this.SyncBTN.Name = "SyncBTN";
            this.toolTip1.SetToolTip(this.SyncBTN, resources.GetString("SyncBTN.ToolTip"));
            this.SyncBTN.UseVisualStyleBackColor = true;
            this.SyncBTN.Click += new System.EventHandler(this.Sync_Click);
            // 
            // SubmitBTN
            // 
            resources.ApplyResources(this.SubmitBTN, "SubmitBTN");
            this.SubmitBTN.Name = "SubmitBTN";
            this.toolTip1.SetToolTip(this.SubmitBTN, resources.GetString("SubmitBTN.ToolTip"));
            this.SubmitBTN.UseVisualStyleBackColor = true;
            this.SubmitBTN.Click += new System.EventHandler(this.Submit_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // CurrentZeroLBL
            // 
            resources.ApplyResources(this.CurrentZeroLBL, "CurrentZeroLBL");
            this.CurrentZeroLBL.Name = "CurrentZeroLBL";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // SpanGasBScatLBL
            // 
            resources.ApplyResources(this.SpanGasBScatLBL, "SpanGasBScatLBL");
            this.SpanGasBScatLBL.Name = "SpanGasBScatLBL";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // CstTB
            // 
            resources.ApplyResources(this.CstTB, "CstTB");
            this.CstTB.Name = "CstTB";
            this.CstTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.CstTB.Validating += new System.ComponentModel.CancelEventHandler(this.CstTB_Validating);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // OutputBMassCB
            // 
            this.OutputBMassCB.FormattingEnabled = true;
            this.OutputBMassCB.Items.AddRange(new object[] {
            resources.GetString("OutputBMassCB.Items"),
            resources.GetString("OutputBMassCB.Items1")});
            resources.ApplyResources(this.OutputBMassCB, "OutputBMassCB");
            this.OutputBMassCB.Name = "OutputBMassCB";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // TotalRunTimeLBL
            // 
            resources.ApplyResources(this.TotalRunTimeLBL, "TotalRunTimeLBL");
            this.TotalRunTimeLBL.Name = "TotalRunTimeLBL";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // LowLampLimitTB
            // 
            resources.ApplyResources(this.LowLampLimitTB, "LowLampLimitTB");
            this.LowLampLimitTB.Name = "LowLampLimitTB";
            this.LowLampLimitTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.LowLampLimitTB.Validating += new System.ComponentModel.CancelEventHandler(this.LowLampLimitTB_Validating);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // SupplyVoltsLBL
            // 
            resources.ApplyResources(this.SupplyVoltsLBL, "SupplyVoltsLBL");
            this.SupplyVoltsLBL.Name = "SupplyVoltsLBL";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.RHSetpointTB);
            this.groupBox1.Controls.Add(this.TSetpointTB);
            this.groupBox1.Controls.Add(this.UseRhForHeaterCB);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RHSetpointTB
            // 
            resources.ApplyResources(this.RHSetpointTB, "RHSetpointTB");
            this.RHSetpointTB.Name = "RHSetpointTB";
            this.RHSetpointTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.RHSetpointTB.Validating += new System.ComponentModel.CancelEventHandler(this.RHSetpointTB_Validating);
            // 
            // TSetpointTB
            // 
            resources.ApplyResources(this.TSetpointTB, "TSetpointTB");
            this.TSetpointTB.Name = "TSetpointTB";
            this.TSetpointTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.TSetpointTB.Validating += new System.ComponentModel.CancelEventHandler(this.TSetpointTB_Validating);
            // 
            // UseRhForHeaterCB
            // 
            resources.ApplyResources(this.UseRhForHeaterCB, "UseRhForHeaterCB");
            this.UseRhForHeaterCB.Name = "UseRhForHeaterCB";
            this.UseRhForHeaterCB.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.RHZeroTB);
            this.groupBox2.Controls.Add(this.RHSlopeTB);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // RHZeroTB
            // 
            resources.ApplyResources(this.RHZeroTB, "RHZeroTB");
            this.RHZeroTB.Name = "RHZeroTB";
            this.RHZeroTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.RHZeroTB.Validating += new System.ComponentModel.CancelEventHandler(this.RHZeroTB_Validating);
            // 
            // RHSlopeTB
            // 
            resources.ApplyResources(this.RHSlopeTB, "RHSlopeTB");
            this.RHSlopeTB.Name = "RHSlopeTB";
            this.RHSlopeTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.RHSlopeTB.Validating += new System.ComponentModel.CancelEventHandler(this.RHSlopeTB_Validating);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.OutsideTempCorrTB);
            this.groupBox3.Controls.Add(this.InsideTempCorrTB);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // OutsideTempCorrTB
            // 
            resources.ApplyResources(this.OutsideTempCorrTB, "OutsideTempCorrTB");
            this.OutsideTempCorrTB.Name = "OutsideTempCorrTB";
            this.OutsideTempCorrTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.OutsideTempCorrTB.Validating += new System.ComponentModel.CancelEventHandler(this.OutsideTempCorrTB_Validating);
            // 
            // InsideTempCorrTB
            // 
            resources.ApplyResources(this.InsideTempCorrTB, "InsideTempCorrTB");
            this.InsideTempCorrTB.Name = "InsideTempCorrTB";
            this.InsideTempCorrTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.InsideTempCorrTB.Validating += new System.ComponentModel.CancelEventHandler(this.InsideTempCorrTB_Validating);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.PressureCorrectionTB);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // PressureCorrectionTB
            // 
            resources.ApplyResources(this.PressureCorrectionTB, "PressureCorrectionTB");
            this.PressureCorrectionTB.Name = "PressureCorrectionTB";
            this.PressureCorrectionTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.PressureCorrectionTB.Validating += new System.ComponentModel.CancelEventHandler(this.PressureCorrectionTB_Validating);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.PasswordTB);
            this.groupBox5.Controls.Add(this.SerialNumTB);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // PasswordTB
            // 
            resources.ApplyResources(this.PasswordTB, "PasswordTB");
            this.PasswordTB.Name = "PasswordTB";
            // 
            // SerialNumTB
            // 
            resources.ApplyResources(this.SerialNumTB, "SerialNumTB");
            this.SerialNumTB.Name = "SerialNumTB";
            this.SerialNumTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SerialNumTB_KeyPress);
            this.SerialNumTB.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumTB_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // CalZeroTB
            // 
            resources.ApplyResources(this.CalZeroTB, "CalZeroTB");
            this.CalZeroTB.Name = "CalZeroTB";
            this.CalZeroTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.CalZeroTB.Validating += new System.ComponentModel.CancelEventHandler(this.CalZeroTB_Validating);
            // 
            // CalSpanTB
            // 
            resources.ApplyResources(this.CalSpanTB, "CalSpanTB");
            this.CalSpanTB.Name = "CalSpanTB";
            this.CalSpanTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            this.CalSpanTB.Validating += new System.ComponentModel.CancelEventHandler(this.CalSpanTB_Validating);
            // 
            // DeviceSetupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SubmitBTN);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.CalSpanTB);
            this.Controls.Add(this.CalZeroTB);
            this.Controls.Add(this.CstTB);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.SupplyVoltsLBL);
            this.Controls.Add(this.TotalRunTimeLBL);
            this.Controls.Add(this.SpanGasBScatLBL);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.CurrentZeroLBL);
            this.Controls.Add(this.SyncBTN);
            this.Controls.Add(this.DateTimeLBL);
            this.Controls.Add(this.LowLampLimitTB);
            this.Controls.Add(this.IntervalsTB);
            this.Controls.Add(this.IntegrationTimeTB);
            this.Controls.Add(this.OutputBMassCB);
            this.Controls.Add(this.PostAtStartCB);
            this.Controls.Add(this.runModeCB);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.serialNumLBL);
            this.Controls.Add(this.devIdentLBL);
            this.Name = "DeviceSetupForm";
            this.Load += new System.EventHandler(this.DeviceSetupForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label devIdentLBL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label serialNumLBL;
        private System.Windows.Forms.ComboBox runModeCB;
        private System.Windows.Forms.ComboBox PostAtStartCB;
        private System.Windows.Forms.TextBox IntegrationTimeTB;
        private System.Windows.Forms.TextBox IntervalsTB;
        private System.Windows.Forms.Label DateTimeLBL;
        private System.Windows.Forms.Button SyncBTN;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label CurrentZeroLBL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label SpanGasBScatLBL;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox CstTB;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox OutputBMassCB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label TotalRunTimeLBL;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox LowLampLimitTB;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label SupplyVoltsLBL;
        private System.Windows.Forms.Button SubmitBTN;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox OutsideTempCorrTB;
        private System.Windows.Forms.TextBox InsideTempCorrTB;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox RHZeroTB;
        private System.Windows.Forms.TextBox RHSlopeTB;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RHSetpointTB;
        private System.Windows.Forms.TextBox TSetpointTB;
        private System.Windows.Forms.CheckBox UseRhForHeaterCB;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox PasswordTB;
        private System.Windows.Forms.TextBox SerialNumTB;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox PressureCorrectionTB;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox CalZeroTB;
        private System.Windows.Forms.TextBox CalSpanTB;
    }
}
