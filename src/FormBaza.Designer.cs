namespace TelleLio
{
  partial class FormBaza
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaza));
      this.button14 = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.Hint = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // button14
      // 
      this.button14.Image = ((System.Drawing.Image)(resources.GetObject("button14.Image")));
      this.button14.Location = new System.Drawing.Point(747, 27);
      this.button14.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.button14.Name = "button14";
      this.button14.Size = new System.Drawing.Size(67, 62);
      this.button14.TabIndex = 14;
      this.button14.Text = "\r\n";
      this.button14.UseVisualStyleBackColor = true;
      this.button14.Click += new System.EventHandler(this.button14_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.label1.Location = new System.Drawing.Point(3, 30);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(0, 25);
      this.label1.TabIndex = 15;
      // 
      // FormBaza
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(841, 114);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.button14);
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.Name = "FormBaza";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "FormBaza";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.FormBaza_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button button14;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolTip Hint;
  }
}
