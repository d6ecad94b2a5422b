namespace TimetagDemo {
  partial class FormTimetagDemo {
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
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.ButtonOpen = new System.Windows.Forms.Button();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.timer1 = new System.Windows.Forms.Timer( this.components );
      this.checkBoxReadTags = new System.Windows.Forms.CheckBox();
      this.checkBoxUse10MHz = new System.Windows.Forms.CheckBox();
      this.buttonCalibrate = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ButtonOpen
      // 
      this.ButtonOpen.Location = new System.Drawing.Point( 36, 23 );
      this.ButtonOpen.Name = "ButtonOpen";
      this.ButtonOpen.Size = new System.Drawing.Size( 75, 23 );
      this.ButtonOpen.TabIndex = 0;
      this.ButtonOpen.Text = "Open";
      this.ButtonOpen.UseVisualStyleBackColor = true;
      this.ButtonOpen.Click += new System.EventHandler( this.ButtonOpen_Click );
      // 
      // richTextBox1
      // 
      this.richTextBox1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                  | System.Windows.Forms.AnchorStyles.Left )
                  | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.richTextBox1.Location = new System.Drawing.Point( 21, 98 );
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new System.Drawing.Size( 438, 394 );
      this.richTextBox1.TabIndex = 2;
      this.richTextBox1.Text = "";
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
      // 
      // checkBoxReadTags
      // 
      this.checkBoxReadTags.AutoSize = true;
      this.checkBoxReadTags.Enabled = false;
      this.checkBoxReadTags.Location = new System.Drawing.Point( 35, 75 );
      this.checkBoxReadTags.Name = "checkBoxReadTags";
      this.checkBoxReadTags.Size = new System.Drawing.Size( 76, 17 );
      this.checkBoxReadTags.TabIndex = 3;
      this.checkBoxReadTags.Text = "ReadTags";
      this.checkBoxReadTags.UseVisualStyleBackColor = true;
      this.checkBoxReadTags.CheckedChanged += new System.EventHandler( this.checkBoxReadTags_CheckedChanged );
      // 
      // checkBoxUse10MHz
      // 
      this.checkBoxUse10MHz.AutoSize = true;
      this.checkBoxUse10MHz.Location = new System.Drawing.Point( 130, 27 );
      this.checkBoxUse10MHz.Name = "checkBoxUse10MHz";
      this.checkBoxUse10MHz.Size = new System.Drawing.Size( 79, 17 );
      this.checkBoxUse10MHz.TabIndex = 13;
      this.checkBoxUse10MHz.Text = "Use10MHz";
      this.checkBoxUse10MHz.UseVisualStyleBackColor = true;
      this.checkBoxUse10MHz.CheckedChanged += new System.EventHandler( this.checkBoxUse10MHz_CheckedChanged );
      // 
      // buttonCalibrate
      // 
      this.buttonCalibrate.Location = new System.Drawing.Point( 230, 23 );
      this.buttonCalibrate.Name = "buttonCalibrate";
      this.buttonCalibrate.Size = new System.Drawing.Size( 75, 23 );
      this.buttonCalibrate.TabIndex = 14;
      this.buttonCalibrate.Text = "Calibrate";
      this.buttonCalibrate.UseVisualStyleBackColor = true;
      this.buttonCalibrate.Click += new System.EventHandler( this.buttonCalibrate_Click );
      // 
      // FormTimetagDemo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 473, 519 );
      this.Controls.Add( this.buttonCalibrate );
      this.Controls.Add( this.checkBoxUse10MHz );
      this.Controls.Add( this.checkBoxReadTags );
      this.Controls.Add( this.richTextBox1 );
      this.Controls.Add( this.ButtonOpen );
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size( 489, 558 );
      this.Name = "FormTimetagDemo";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "Simple Timetag Demo";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FormTimetagDemo_FormClosed );
      this.Load += new System.EventHandler( this.FormTimetagDemo_Load );
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button ButtonOpen;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.CheckBox checkBoxReadTags;
    private System.Windows.Forms.CheckBox checkBoxUse10MHz;
    private System.Windows.Forms.Button buttonCalibrate;

  }
}
