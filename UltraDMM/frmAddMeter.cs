/*
 * Fills the model list from Reader.SupportedModels and the port list from the system's serial port
 * names. Choosing a model sets its default speed and enables port and speed only for serial
 * models. Test builds a Meter, asks it to test and closes it. OK builds the Meter that the caller
 * takes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using DataReader;
using Meters;

namespace UltraDMM
{
	/// <summary>
	/// Dialog for a new meter: the model, its port and speed (for a serial model) and a name, with
	/// a Test of the meter on that port.
	/// </summary>
	public class frmAddMeter : Form
	{
		private System.Windows.Forms.Label lblModel;
		private System.Windows.Forms.ComboBox cboModel;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.ComboBox cboPort;
		private System.Windows.Forms.Label lblBaud;
		private System.Windows.Forms.NumericUpDown nudBaud;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmAddMeter()
		{
			InitializeComponent();
			cboModel.Items.AddRange(Reader.SupportedModels);
			cboPort.Items.AddRange(SerialPort.GetPortNames());
			// Selecting the first item runs cboModel_SelectedIndexChanged, so speed and enabled
			// state match that model; this needs at least one supported model.
			cboModel.SelectedIndex = 0;
		}

		/// <summary>
		/// The meter made by OK; it is not yet added or open.
		/// </summary>
		public Meter Meter { get; private set; }

		private Reader.SupportedModel Model
		{
			get { return (Reader.SupportedModel)cboModel.SelectedItem; }
		}

		private Meter CreateMeter()
		{
			// An empty or all-space name falls back to the model name.
			string name = txtName.Text.Trim().Length > 0 ? txtName.Text.Trim() : Model.Model;
			// A model that is not serial gets a null port, but the speed is still passed on.
			return new Meter(Model.Model, Model.IsSerialPort ? cboPort.Text : null, (int)nudBaud.Value, name);
		}

		private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			nudBaud.Value = Model.DefaultSpeed;
			cboPort.Enabled = Model.IsSerialPort;
			nudBaud.Enabled = Model.IsSerialPort;
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			Meter meter = CreateMeter();
			bool answered = meter.Test();
			// The test meter is closed and dropped; OK builds a new one.
			meter.Close();
			Cursor = Cursors.Default;
			MessageBox.Show(this, answered ? "The meter sends readings." : "No reading came from the meter.", Text);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Meter = CreateMeter();
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblModel = new System.Windows.Forms.Label();
			this.cboModel = new System.Windows.Forms.ComboBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.cboPort = new System.Windows.Forms.ComboBox();
			this.lblBaud = new System.Windows.Forms.Label();
			this.nudBaud = new System.Windows.Forms.NumericUpDown();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnTest = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudBaud)).BeginInit();
			this.SuspendLayout();
			// 
			// lblModel
			// 
			this.lblModel.Location = new System.Drawing.Point(12, 15);
			this.lblModel.Size = new System.Drawing.Size(60, 20);
			this.lblModel.Text = "Model";
			// 
			// cboModel
			// 
			this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboModel.Location = new System.Drawing.Point(80, 12);
			this.cboModel.Name = "cboModel";
			this.cboModel.Size = new System.Drawing.Size(220, 21);
			this.cboModel.TabIndex = 0;
			this.cboModel.SelectedIndexChanged += new System.EventHandler(this.cboModel_SelectedIndexChanged);
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 45);
			this.lblPort.Size = new System.Drawing.Size(60, 20);
			this.lblPort.Text = "Port";
			// 
			// cboPort
			// 
			this.cboPort.Location = new System.Drawing.Point(80, 42);
			this.cboPort.Name = "cboPort";
			this.cboPort.Size = new System.Drawing.Size(220, 21);
			this.cboPort.TabIndex = 1;
			// 
			// lblBaud
			// 
			this.lblBaud.Location = new System.Drawing.Point(12, 75);
			this.lblBaud.Size = new System.Drawing.Size(60, 20);
			this.lblBaud.Text = "Baud";
			// 
			// nudBaud
			// 
			this.nudBaud.Location = new System.Drawing.Point(80, 72);
			this.nudBaud.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.nudBaud.Name = "nudBaud";
			this.nudBaud.Size = new System.Drawing.Size(100, 20);
			this.nudBaud.TabIndex = 2;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 105);
			this.lblName.Size = new System.Drawing.Size(60, 20);
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 102);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 20);
			this.txtName.TabIndex = 3;
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(12, 140);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 4;
			this.btnTest.Text = "Test";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(144, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(225, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddMeter
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(314, 176);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblModel, this.cboModel, this.lblPort, this.cboPort, this.lblBaud, this.nudBaud,
				this.lblName, this.txtName, this.btnTest, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddMeter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Meter";
			((System.ComponentModel.ISupportInitialize)(this.nudBaud)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
