namespace Lorletor.LoopCalculator
{
    partial class PnlLoopStats
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.txtDeviceCount = new System.Windows.Forms.Label();
            this.lblDeviceCount = new System.Windows.Forms.Label();
            this.txtSounderDeviceCount = new System.Windows.Forms.Label();
            this.lblSounderDeviceCount = new System.Windows.Forms.Label();
            this.txtIODeviceCount = new System.Windows.Forms.Label();
            this.lblIODeviceCount = new System.Windows.Forms.Label();
            this.txtZMUDeviceCount = new System.Windows.Forms.Label();
            this.lblZMUDeviceCount = new System.Windows.Forms.Label();
            this.txtCableLength = new System.Windows.Forms.Label();
            this.lblCableLength = new System.Windows.Forms.Label();
            this.txtVoltageDropNormal = new System.Windows.Forms.Label();
            this.lblVoltageDropNormal = new System.Windows.Forms.Label();
            this.txtVoltageDropAlarm = new System.Windows.Forms.Label();
            this.lblVoltageDropAlarm = new System.Windows.Forms.Label();
            this.txtVoltageDropMax = new System.Windows.Forms.Label();
            this.lblVoltageDropMax = new System.Windows.Forms.Label();
            this.txtCurrentNormal = new System.Windows.Forms.Label();
            this.lblCurrentNormal = new System.Windows.Forms.Label();
            this.txtCurrentAlarm = new System.Windows.Forms.Label();
            this.lblCurrentAlarm = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTitle
            // 
            this.grpTitle.Controls.Add(this.txtDeviceCount);
            this.grpTitle.Controls.Add(this.lblDeviceCount);
            this.grpTitle.Controls.Add(this.txtSounderDeviceCount);
            this.grpTitle.Controls.Add(this.lblSounderDeviceCount);
            this.grpTitle.Controls.Add(this.txtIODeviceCount);
            this.grpTitle.Controls.Add(this.lblIODeviceCount);
            this.grpTitle.Controls.Add(this.txtZMUDeviceCount);
            this.grpTitle.Controls.Add(this.lblZMUDeviceCount);
            this.grpTitle.Controls.Add(this.txtCableLength);
            this.grpTitle.Controls.Add(this.lblCableLength);
            this.grpTitle.Controls.Add(this.txtVoltageDropNormal);
            this.grpTitle.Controls.Add(this.lblVoltageDropNormal);
            this.grpTitle.Controls.Add(this.txtVoltageDropAlarm);
            this.grpTitle.Controls.Add(this.lblVoltageDropAlarm);
            this.grpTitle.Controls.Add(this.txtVoltageDropMax);
            this.grpTitle.Controls.Add(this.lblVoltageDropMax);
            this.grpTitle.Controls.Add(this.txtCurrentNormal);
            this.grpTitle.Controls.Add(this.lblCurrentNormal);
            this.grpTitle.Controls.Add(this.txtCurrentAlarm);
            this.grpTitle.Controls.Add(this.lblCurrentAlarm);
            this.grpTitle.Controls.Add(this.lblStatus);
            this.grpTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTitle.Location = new System.Drawing.Point(0, 0);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Size = new System.Drawing.Size(260, 213);
            this.grpTitle.TabIndex = 0;
            this.grpTitle.TabStop = false;
            // 
            // lblDeviceCount
            // 
            this.lblDeviceCount.Location = new System.Drawing.Point(6, 18);
            this.lblDeviceCount.Name = "lblDeviceCount";
            this.lblDeviceCount.Size = new System.Drawing.Size(165, 15);
            this.lblDeviceCount.TabIndex = 1;
            this.lblDeviceCount.Text = "Devices:";
            // 
            // txtDeviceCount
            // 
            this.txtDeviceCount.Location = new System.Drawing.Point(175, 18);
            this.txtDeviceCount.Name = "txtDeviceCount";
            this.txtDeviceCount.Size = new System.Drawing.Size(75, 15);
            this.txtDeviceCount.TabIndex = 2;
            this.txtDeviceCount.Text = "0";
            // 
            // lblSounderDeviceCount
            // 
            this.lblSounderDeviceCount.Location = new System.Drawing.Point(6, 33);
            this.lblSounderDeviceCount.Name = "lblSounderDeviceCount";
            this.lblSounderDeviceCount.Size = new System.Drawing.Size(165, 15);
            this.lblSounderDeviceCount.TabIndex = 3;
            this.lblSounderDeviceCount.Text = "Sounders:";
            // 
            // txtSounderDeviceCount
            // 
            this.txtSounderDeviceCount.Location = new System.Drawing.Point(175, 33);
            this.txtSounderDeviceCount.Name = "txtSounderDeviceCount";
            this.txtSounderDeviceCount.Size = new System.Drawing.Size(75, 15);
            this.txtSounderDeviceCount.TabIndex = 4;
            this.txtSounderDeviceCount.Text = "0";
            // 
            // lblIODeviceCount
            // 
            this.lblIODeviceCount.Location = new System.Drawing.Point(6, 48);
            this.lblIODeviceCount.Name = "lblIODeviceCount";
            this.lblIODeviceCount.Size = new System.Drawing.Size(165, 15);
            this.lblIODeviceCount.TabIndex = 5;
            this.lblIODeviceCount.Text = "I/O devices:";
            // 
            // txtIODeviceCount
            // 
            this.txtIODeviceCount.Location = new System.Drawing.Point(175, 48);
            this.txtIODeviceCount.Name = "txtIODeviceCount";
            this.txtIODeviceCount.Size = new System.Drawing.Size(75, 15);
            this.txtIODeviceCount.TabIndex = 6;
            this.txtIODeviceCount.Text = "0";
            // 
            // lblZMUDeviceCount
            // 
            this.lblZMUDeviceCount.Location = new System.Drawing.Point(6, 63);
            this.lblZMUDeviceCount.Name = "lblZMUDeviceCount";
            this.lblZMUDeviceCount.Size = new System.Drawing.Size(165, 15);
            this.lblZMUDeviceCount.TabIndex = 7;
            this.lblZMUDeviceCount.Text = "Zone monitor units:";
            // 
            // txtZMUDeviceCount
            // 
            this.txtZMUDeviceCount.Location = new System.Drawing.Point(175, 63);
            this.txtZMUDeviceCount.Name = "txtZMUDeviceCount";
            this.txtZMUDeviceCount.Size = new System.Drawing.Size(75, 15);
            this.txtZMUDeviceCount.TabIndex = 8;
            this.txtZMUDeviceCount.Text = "0";
            // 
            // lblCableLength
            // 
            this.lblCableLength.Location = new System.Drawing.Point(6, 78);
            this.lblCableLength.Name = "lblCableLength";
            this.lblCableLength.Size = new System.Drawing.Size(165, 15);
            this.lblCableLength.TabIndex = 9;
            this.lblCableLength.Text = "Cable length (m):";
            // 
            // txtCableLength
            // 
            this.txtCableLength.Location = new System.Drawing.Point(175, 78);
            this.txtCableLength.Name = "txtCableLength";
            this.txtCableLength.Size = new System.Drawing.Size(75, 15);
            this.txtCableLength.TabIndex = 10;
            this.txtCableLength.Text = "0";
            // 
            // lblVoltageDropNormal
            // 
            this.lblVoltageDropNormal.Location = new System.Drawing.Point(6, 93);
            this.lblVoltageDropNormal.Name = "lblVoltageDropNormal";
            this.lblVoltageDropNormal.Size = new System.Drawing.Size(165, 15);
            this.lblVoltageDropNormal.TabIndex = 11;
            this.lblVoltageDropNormal.Text = "Voltage drop, normal (V):";
            // 
            // txtVoltageDropNormal
            // 
            this.txtVoltageDropNormal.Location = new System.Drawing.Point(175, 93);
            this.txtVoltageDropNormal.Name = "txtVoltageDropNormal";
            this.txtVoltageDropNormal.Size = new System.Drawing.Size(75, 15);
            this.txtVoltageDropNormal.TabIndex = 12;
            this.txtVoltageDropNormal.Text = "0";
            // 
            // lblVoltageDropAlarm
            // 
            this.lblVoltageDropAlarm.Location = new System.Drawing.Point(6, 108);
            this.lblVoltageDropAlarm.Name = "lblVoltageDropAlarm";
            this.lblVoltageDropAlarm.Size = new System.Drawing.Size(165, 15);
            this.lblVoltageDropAlarm.TabIndex = 13;
            this.lblVoltageDropAlarm.Text = "Voltage drop, alarm (V):";
            // 
            // txtVoltageDropAlarm
            // 
            this.txtVoltageDropAlarm.Location = new System.Drawing.Point(175, 108);
            this.txtVoltageDropAlarm.Name = "txtVoltageDropAlarm";
            this.txtVoltageDropAlarm.Size = new System.Drawing.Size(75, 15);
            this.txtVoltageDropAlarm.TabIndex = 14;
            this.txtVoltageDropAlarm.Text = "0";
            // 
            // lblVoltageDropMax
            // 
            this.lblVoltageDropMax.Location = new System.Drawing.Point(6, 123);
            this.lblVoltageDropMax.Name = "lblVoltageDropMax";
            this.lblVoltageDropMax.Size = new System.Drawing.Size(165, 15);
            this.lblVoltageDropMax.TabIndex = 15;
            this.lblVoltageDropMax.Text = "Voltage drop allowed (V):";
            // 
            // txtVoltageDropMax
            // 
            this.txtVoltageDropMax.Location = new System.Drawing.Point(175, 123);
            this.txtVoltageDropMax.Name = "txtVoltageDropMax";
            this.txtVoltageDropMax.Size = new System.Drawing.Size(75, 15);
            this.txtVoltageDropMax.TabIndex = 16;
            this.txtVoltageDropMax.Text = "0";
            // 
            // lblCurrentNormal
            // 
            this.lblCurrentNormal.Location = new System.Drawing.Point(6, 138);
            this.lblCurrentNormal.Name = "lblCurrentNormal";
            this.lblCurrentNormal.Size = new System.Drawing.Size(165, 15);
            this.lblCurrentNormal.TabIndex = 17;
            this.lblCurrentNormal.Text = "Current, normal (A):";
            // 
            // txtCurrentNormal
            // 
            this.txtCurrentNormal.Location = new System.Drawing.Point(175, 138);
            this.txtCurrentNormal.Name = "txtCurrentNormal";
            this.txtCurrentNormal.Size = new System.Drawing.Size(75, 15);
            this.txtCurrentNormal.TabIndex = 18;
            this.txtCurrentNormal.Text = "0";
            // 
            // lblCurrentAlarm
            // 
            this.lblCurrentAlarm.Location = new System.Drawing.Point(6, 153);
            this.lblCurrentAlarm.Name = "lblCurrentAlarm";
            this.lblCurrentAlarm.Size = new System.Drawing.Size(165, 15);
            this.lblCurrentAlarm.TabIndex = 19;
            this.lblCurrentAlarm.Text = "Current, alarm (A):";
            // 
            // txtCurrentAlarm
            // 
            this.txtCurrentAlarm.Location = new System.Drawing.Point(175, 153);
            this.txtCurrentAlarm.Name = "txtCurrentAlarm";
            this.txtCurrentAlarm.Size = new System.Drawing.Size(75, 15);
            this.txtCurrentAlarm.TabIndex = 20;
            this.txtCurrentAlarm.Text = "0";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.BackColor = System.Drawing.Color.Lime;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(6, 171);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(248, 34);
            this.lblStatus.TabIndex = 21;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlLoopStats
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTitle);
            this.Name = "PnlLoopStats";
            this.Size = new System.Drawing.Size(260, 213);
            this.grpTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.GroupBox grpTitle;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label txtDeviceCount;
        private System.Windows.Forms.Label lblDeviceCount;
        private System.Windows.Forms.Label txtSounderDeviceCount;
        private System.Windows.Forms.Label lblSounderDeviceCount;
        private System.Windows.Forms.Label txtIODeviceCount;
        private System.Windows.Forms.Label lblIODeviceCount;
        private System.Windows.Forms.Label txtZMUDeviceCount;
        private System.Windows.Forms.Label lblZMUDeviceCount;
        private System.Windows.Forms.Label txtCableLength;
        private System.Windows.Forms.Label lblCableLength;
        private System.Windows.Forms.Label txtVoltageDropNormal;
        private System.Windows.Forms.Label lblVoltageDropNormal;
        private System.Windows.Forms.Label txtVoltageDropAlarm;
        private System.Windows.Forms.Label lblVoltageDropAlarm;
        private System.Windows.Forms.Label txtVoltageDropMax;
        private System.Windows.Forms.Label lblVoltageDropMax;
        private System.Windows.Forms.Label txtCurrentNormal;
        private System.Windows.Forms.Label lblCurrentNormal;
        private System.Windows.Forms.Label txtCurrentAlarm;
        private System.Windows.Forms.Label lblCurrentAlarm;
    }
}
