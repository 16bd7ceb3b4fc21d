namespace UltraDMM
{
   partial class frmMain
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.menuStrip1 = new System.Windows.Forms.MenuStrip();
         this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuMeters = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuAddMeter = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuRemoveMeter = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuGauges = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuAnalog = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuDigital = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuTriggers = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuAddTrigger = new System.Windows.Forms.ToolStripMenuItem();
         this.mnuRemoveTrigger = new System.Windows.Forms.ToolStripMenuItem();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.lvMeters = new System.Windows.Forms.ListView();
         this.lvMetersName = new System.Windows.Forms.ColumnHeader();
         this.lvMetersModel = new System.Windows.Forms.ColumnHeader();
         this.lvMetersPort = new System.Windows.Forms.ColumnHeader();
         this.lvMetersReading = new System.Windows.Forms.ColumnHeader();
         this.lvTriggers = new System.Windows.Forms.ListView();
         this.lvTriggersName = new System.Windows.Forms.ColumnHeader();
         this.lvTriggersMeter = new System.Windows.Forms.ColumnHeader();
         this.lvTriggersCondition = new System.Windows.Forms.ColumnHeader();
         this.lvTriggersState = new System.Windows.Forms.ColumnHeader();
         this.lstLog = new System.Windows.Forms.ListBox();
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
         this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
         this.menuStrip1.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // menuStrip1
         // 
         this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuFile, this.mnuMeters, this.mnuGauges, this.mnuTriggers});
         this.menuStrip1.Name = "menuStrip1";
         // 
         // mnuFile
         // 
         this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuSaveAs, this.mnuExit});
         this.mnuFile.Text = "&File";
         this.mnuNew.Text = "&New";
         this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
         this.mnuOpen.Text = "&Open...";
         this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
         this.mnuSave.Text = "&Save";
         this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
         this.mnuSaveAs.Text = "Save &As...";
         this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
         this.mnuExit.Text = "E&xit";
         this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
         // 
         // mnuMeters
         // 
         this.mnuMeters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuAddMeter, this.mnuRemoveMeter});
         this.mnuMeters.Text = "&Meters";
         this.mnuAddMeter.Text = "&Add...";
         this.mnuAddMeter.Click += new System.EventHandler(this.mnuAddMeter_Click);
         this.mnuRemoveMeter.Text = "&Remove";
         this.mnuRemoveMeter.Click += new System.EventHandler(this.mnuRemoveMeter_Click);
         // 
         // mnuGauges
         // 
         this.mnuGauges.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuAnalog, this.mnuDigital});
         this.mnuGauges.Text = "&Gauges";
         this.mnuAnalog.Text = "&Analog gauge";
         this.mnuAnalog.Click += new System.EventHandler(this.mnuAnalog_Click);
         this.mnuDigital.Text = "&Digital gauge";
         this.mnuDigital.Click += new System.EventHandler(this.mnuDigital_Click);
         // 
         // mnuTriggers
         // 
         this.mnuTriggers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuAddTrigger, this.mnuRemoveTrigger});
         this.mnuTriggers.Text = "&Triggers";
         this.mnuAddTrigger.Text = "&Add...";
         this.mnuAddTrigger.Click += new System.EventHandler(this.mnuAddTrigger_Click);
         this.mnuRemoveTrigger.Text = "&Remove";
         this.mnuRemoveTrigger.Click += new System.EventHandler(this.mnuRemoveTrigger_Click);
         // 
         // tableLayoutPanel1
         // 
         this.tableLayoutPanel1.ColumnCount = 1;
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.Controls.Add(this.lvMeters, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.lvTriggers, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.lstLog, 0, 2);
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
         this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel1.RowCount = 3;
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // lvMeters
         // 
         this.lvMeters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.lvMetersName, this.lvMetersModel, this.lvMetersPort, this.lvMetersReading});
         this.lvMeters.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lvMeters.FullRowSelect = true;
         this.lvMeters.HideSelection = false;
         this.lvMeters.Name = "lvMeters";
         this.lvMeters.View = System.Windows.Forms.View.Details;
         this.lvMetersName.Text = "Name";
         this.lvMetersName.Width = 120;
         this.lvMetersModel.Text = "Model";
         this.lvMetersModel.Width = 160;
         this.lvMetersPort.Text = "Port";
         this.lvMetersPort.Width = 120;
         this.lvMetersReading.Text = "Reading";
         this.lvMetersReading.Width = 160;
         // 
         // lvTriggers
         // 
         this.lvTriggers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.lvTriggersName, this.lvTriggersMeter, this.lvTriggersCondition, this.lvTriggersState});
         this.lvTriggers.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lvTriggers.FullRowSelect = true;
         this.lvTriggers.HideSelection = false;
         this.lvTriggers.Name = "lvTriggers";
         this.lvTriggers.View = System.Windows.Forms.View.Details;
         this.lvTriggersName.Text = "Name";
         this.lvTriggersName.Width = 120;
         this.lvTriggersMeter.Text = "Meter";
         this.lvTriggersMeter.Width = 160;
         this.lvTriggersCondition.Text = "Condition";
         this.lvTriggersCondition.Width = 120;
         this.lvTriggersState.Text = "State";
         this.lvTriggersState.Width = 160;
         // 
         // lstLog
         // 
         this.lstLog.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lstLog.Name = "lstLog";
         // 
         // timer1
         // 
         this.timer1.Enabled = true;
         this.timer1.Interval = 500;
         this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.Filter = "Workspace (*.xml)|*.xml|All files (*.*)|*.*";
         // 
         // saveFileDialog1
         // 
         this.saveFileDialog1.Filter = "Workspace (*.xml)|*.xml|All files (*.*)|*.*";
         // 
         // frmMain
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(600, 480);
         this.Controls.Add(this.tableLayoutPanel1);
         this.Controls.Add(this.menuStrip1);
         this.MainMenuStrip = this.menuStrip1;
         this.Name = "frmMain";
         this.Text = "UltraDMM";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
         this.Load += new System.EventHandler(this.frmMain_Load);
         this.menuStrip1.ResumeLayout(false);
         this.menuStrip1.PerformLayout();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.MenuStrip menuStrip1;
      private System.Windows.Forms.ToolStripMenuItem mnuFile;
      private System.Windows.Forms.ToolStripMenuItem mnuNew;
      private System.Windows.Forms.ToolStripMenuItem mnuOpen;
      private System.Windows.Forms.ToolStripMenuItem mnuSave;
      private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
      private System.Windows.Forms.ToolStripMenuItem mnuExit;
      private System.Windows.Forms.ToolStripMenuItem mnuMeters;
      private System.Windows.Forms.ToolStripMenuItem mnuAddMeter;
      private System.Windows.Forms.ToolStripMenuItem mnuRemoveMeter;
      private System.Windows.Forms.ToolStripMenuItem mnuGauges;
      private System.Windows.Forms.ToolStripMenuItem mnuAnalog;
      private System.Windows.Forms.ToolStripMenuItem mnuDigital;
      private System.Windows.Forms.ToolStripMenuItem mnuTriggers;
      private System.Windows.Forms.ToolStripMenuItem mnuAddTrigger;
      private System.Windows.Forms.ToolStripMenuItem mnuRemoveTrigger;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.ListView lvMeters;
      private System.Windows.Forms.ColumnHeader lvMetersName;
      private System.Windows.Forms.ColumnHeader lvMetersModel;
      private System.Windows.Forms.ColumnHeader lvMetersPort;
      private System.Windows.Forms.ColumnHeader lvMetersReading;
      private System.Windows.Forms.ListView lvTriggers;
      private System.Windows.Forms.ColumnHeader lvTriggersName;
      private System.Windows.Forms.ColumnHeader lvTriggersMeter;
      private System.Windows.Forms.ColumnHeader lvTriggersCondition;
      private System.Windows.Forms.ColumnHeader lvTriggersState;
      private System.Windows.Forms.ListBox lstLog;
      private System.Windows.Forms.Timer timer1;
      private System.Windows.Forms.OpenFileDialog openFileDialog1;
      private System.Windows.Forms.SaveFileDialog saveFileDialog1;
   }
}
