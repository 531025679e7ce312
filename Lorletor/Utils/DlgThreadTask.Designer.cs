namespace Lorletor.Utils
{
    partial class DlgThreadTask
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgThreadTask));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.lblStage = new System.Windows.Forms.Label();
            this.progStage = new System.Windows.Forms.ProgressBar();
            this.lblStep = new System.Windows.Forms.Label();
            this.progStep = new System.Windows.Forms.ProgressBar();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlCentre = new System.Windows.Forms.Panel();
            this.txtOutput = new System.Windows.Forms.RichTextBox();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlCentre.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.panel1, 0, 3);
            this.tlpMain.Controls.Add(this.panel2, 0, 1);
            this.tlpMain.Controls.Add(this.pnlTop, 0, 0);
            this.tlpMain.Controls.Add(this.pnlBottom, 0, 4);
            this.tlpMain.Controls.Add(this.pnlCentre, 1, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.tlpMain.SetColumnSpan(this.panel1, 3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.tlpMain.SetColumnSpan(this.panel2, 3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pnlTop
            // 
            this.tlpMain.SetColumnSpan(this.pnlTop, 3);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.lblStatus);
            this.pnlTop.Controls.Add(this.imgIcon);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // imgIcon
            // 
            resources.ApplyResources(this.imgIcon, "imgIcon");
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.TabStop = false;
            // 
            // pnlBottom
            // 
            this.tlpMain.SetColumnSpan(this.pnlBottom, 3);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.lblStage);
            this.pnlBottom.Controls.Add(this.progStage);
            this.pnlBottom.Controls.Add(this.lblStep);
            this.pnlBottom.Controls.Add(this.progStep);
            this.pnlBottom.Controls.Add(this.btCancel);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Image = global::Lorletor.Utils.Properties.Resources.yes;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lblStage
            // 
            resources.ApplyResources(this.lblStage, "lblStage");
            this.lblStage.Name = "lblStage";
            // 
            // progStage
            // 
            resources.ApplyResources(this.progStage, "progStage");
            this.progStage.Name = "progStage";
            // 
            // lblStep
            // 
            resources.ApplyResources(this.lblStep, "lblStep");
            this.lblStep.Name = "lblStep";
            // 
            // progStep
            // 
            resources.ApplyResources(this.progStep, "progStep");
            this.progStep.Name = "progStep";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Image = global::Lorletor.Utils.Properties.Resources.no;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pnlCentre
            // 
            this.pnlCentre.Controls.Add(this.txtOutput);
            resources.ApplyResources(this.pnlCentre, "pnlCentre");
            this.pnlCentre.Name = "pnlCentre";
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtOutput, "txtOutput");
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // DlgThreadTask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimizeBox = false;
            this.Name = "DlgThreadTask";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DlgThreadTask_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgThreadTask_FormClosed);
            this.tlpMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlCentre.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlCentre;
        private System.Windows.Forms.RichTextBox txtOutput;
        private System.Windows.Forms.PictureBox imgIcon;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblStage;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progStage;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.ProgressBar progStep;
        private System.Windows.Forms.Timer tmrUpdate;
        private System.Windows.Forms.Button btOK;
    }
}
