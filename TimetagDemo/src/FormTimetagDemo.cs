using System;
using System.Linq;
using System.Windows.Forms;


namespace TimetagDemo {
  public partial class FormTimetagDemo : Form {

    private TimeTag.TTInterface ttInterface;

    /// <summary>
    /// FormTimetagDemo constructor
    /// </summary>
    public FormTimetagDemo() {
      InitializeComponent();
    }

    /// <summary>
    /// ButtonOpen Event   (open and initialize TDC)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ButtonOpen_Click( object sender, EventArgs e ) {

      try {
        // Instantiate an interface object
        ttInterface = new TimeTag.TTInterface();
        // Open device
        richTextBox1.AppendText( "Opening....\n" );
        // Lets "Opening...." paint before OpenPCIe blocks the UI thread.
        Application.DoEvents();
        ttInterface.OpenPCIe(1);
        SetThresholds();
        // Runs only if open and thresholds succeed; otherwise only the Open button stays enabled.
        EnableGui( true );
        ShowStatus();
      } catch( Exception exp ) {
        MessageBox.Show( "Can't open device: " + exp.Message );
      }
    }


    /// <summary>
    /// Set threshhold to 1 volt for all inputs
    /// </summary>
    private void SetThresholds() {
      int noInputs = ttInterface.GetNoInputs();
      for( int ch = 1; ch <= noInputs; ch++ ) {
        ttInterface.SetInputThreshold( ch, 1.0 );
      }
    }


    /// <summary>
    /// Write FPGA version, Resolution and Errors
    /// </summary>
    private void ShowStatus() {
      try {
        // A raw version of 123 is shown as 1.23.
        richTextBox1.AppendText( "FPGA Version:\t" + ttInterface.GetFpgaVersion() / 100.0 + "\n" );
        // Resolution is in seconds; multiplying by 1e12 shows it in ps.
        richTextBox1.AppendText( "Resolution/ps:\t" + ttInterface.GetResolution() * 1e12 + "\n" );
        richTextBox1.AppendText( "Errors:\t\t" + ttInterface.GetErrorText( ttInterface.ReadErrorFlags() ) + "\n\n" );
      } catch( Exception exp ) {
        richTextBox1.AppendText( "Error: " + exp.Message );
      }
    }


    /// <summary>
    /// EnableGui
    /// </summary>
    /// <param name="ena"></param>
    private void EnableGui( Boolean ena ) {
      foreach( Control b in this.Controls ) {
        if( b == ButtonOpen )
          b.Enabled = !ena;    // open button
        else
          b.Enabled = ena;
      }
    }


    /// <summary>
    /// Timer for read tags
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void timer1_Tick( object sender, EventArgs e ) {
      try {
        // The timer is enabled at design time and ticks before Open is pressed, so ttInterface may
        // still be null here.
        if( ttInterface != null && ttInterface.IsOpen() ) {
          // Clearing on every tick leaves only the latest status and tags in the box.
          richTextBox1.Clear();
          ShowStatus();
          if( checkBoxReadTags.Checked ) {
            DisplayTags();
          }
        }
      } catch( Exception exp ) {
        richTextBox1.AppendText( exp.Message + "\n" );
      }
    }


    /// <summary>
    /// read and display tags
    /// </summary>
    private void DisplayTags() {
      int noRead = 0;
      // read tags
      byte[] channels;
      Int64[] timestamps;
      noRead = ttInterface.ReadTags( out channels, out timestamps );
      if( noRead == 0 )
        richTextBox1.AppendText( "No Tags\n" );

      else {
        // number of lines to show
        int rows = Math.Min( noRead, 100 );
        long pre = 0;
        for( int i = 0; i < rows; i++ ) {
          // pre starts at 0, so row 0's gap is its raw timestamp; after that each gap is measured
          // from the previous tag.
          long time = timestamps[i];
          long diff = time - pre;
          pre = time;
          // Converts ticks to ns using resolution in seconds, e.g. 200 ticks at 5e-12 s give 1 ns.
          Double diffNano = diff * ttInterface.GetResolution() * 1e9;
          // Row 0 still updates pre but is not printed, so a read of one tag prints nothing.
          if( i > 0 )
            richTextBox1.AppendText( "Channel: " + channels[i] + "  TimeDiff [ns]: " + diffNano + "\n" );

        }
      }
    }

    /// <summary>
    /// FormTimetagDemo Load-Event, Disable GUI
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormTimetagDemo_Load( object sender, EventArgs e ) {
      // Until a device is open, only Open is usable, so the handlers that use ttInterface cannot
      // run.
      EnableGui( false );
    }

    private void checkBoxReadTags_CheckedChanged( object sender, EventArgs e ) {
      if( checkBoxReadTags.Checked )
        ttInterface.StartTimetags();
      else
        ttInterface.StopTimetags();
    }

    private void buttonCalibrate_Click( object sender, EventArgs e ) {
      checkBoxReadTags.Checked = false;
      richTextBox1.Clear();
      richTextBox1.AppendText( "Calibration running\n" );
      Application.DoEvents();
      ttInterface.Calibrate();
      richTextBox1.AppendText( "Calibration completed" );
    }

    private void FormTimetagDemo_FormClosed( object sender, FormClosedEventArgs e ) {


      try {
        if( ttInterface != null )
          ttInterface.Close();
      } catch( Exception ) {
        // dont show error, device might not be connected anymore
      }

    }

    private void checkBoxUse10MHz_CheckedChanged( object sender, EventArgs e ) {
      ttInterface.Use10MHz( ( sender as CheckBox ).Checked );
    }
  }
}
