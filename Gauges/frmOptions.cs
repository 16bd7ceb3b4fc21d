/*
 * Shows any object's public properties in a property grid. Edits change that object directly, so
 * the caller reads the new values after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Gauges
{
   /// <summary>
   /// Options dialog: a property grid over a settings object, edited in place.
   /// </summary>
   public class frmOptions : Form
   {
      private System.Windows.Forms.PropertyGrid propertyGrid1;
      private System.Windows.Forms.Button btnClose;

      public frmOptions(object settings)
      {
         InitializeComponent();
         propertyGrid1.SelectedObject = settings;
      }

      private void InitializeComponent()
      {
         this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
         this.btnClose = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // propertyGrid1
         // 
         this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.propertyGrid1.Name = "propertyGrid1";
         this.propertyGrid1.TabIndex = 0;
         // 
         // btnClose
         // 
         this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.btnClose.Name = "btnClose";
         this.btnClose.Size = new System.Drawing.Size(300, 24);
         this.btnClose.TabIndex = 1;
         this.btnClose.Text = "Close";
         // 
         // frmOptions
         // 
         this.AcceptButton = this.btnClose;
         this.ClientSize = new System.Drawing.Size(300, 360);
         this.Controls.Add(this.propertyGrid1);
         this.Controls.Add(this.btnClose);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
         this.Name = "frmOptions";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Options";
         this.ResumeLayout(false);
      }
   }
}
