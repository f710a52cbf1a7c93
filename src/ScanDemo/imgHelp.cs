/*
 * Help screen for the Imager screen: a read-only, vertically scrolling text box fills the form and
 * lists what each slider, list, check box and Options item does, and the single OK menu item
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanDemo
{
	/// <summary>
	/// Tells what each control and menu of the Imager screen does.
	/// </summary>
	public class imgHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuOK;
		private System.Windows.Forms.TextBox txtHelp;

		public imgHelp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void mnuOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuOK = new System.Windows.Forms.MenuItem();
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuOK);
			// 
			// mnuOK
			// 
			this.mnuOK.Text = "OK";
			this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
			// 
			// txtHelp
			// 
			this.txtHelp.Location = new System.Drawing.Point(0, 0);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHelp.Size = new System.Drawing.Size(240, 294);
			this.txtHelp.TabIndex = 0;
			this.txtHelp.Text = "Bright: brightness of the picture.\r\n" +
				"IllumLevel: illumination level, 0 to 15.\r\n" +
				"LighGoal: light goal of the imager.\r\n" +
				"VideoRunning: starts and stops the live preview.\r\n" +
				"Barcode Mode: imager mode Barcode or Standard.\r\n" +
				"Upper list: which LEDs are enabled.\r\n" +
				"Middle list: light mode.\r\n" +
				"Lower list: preset for the kind of bar code and surface; None keeps the settings.\r\n" +
				"SAVE: takes a picture to \\My Documents\\My Pictures in the File Mode chosen.\r\n" +
				"Options > Image: on-screen information, flip, mirror, enhance contrast.\r\n" +
				"Options > Picture Display: stretch, normal or centred preview.\r\n" +
				"Options > Caption: date and time, caption text and their positions, reverse colours.\r\n" +
				"Options > Aimer, Illumination: switch them on and off, and their flashing.\r\n" +
				"Options > Resolution: Low, Medium or Full picture size.\r\n" +
				"Options > File Mode: JPG, BMP or RAW pictures.\r\n" +
				"Options > Settings: save the settings or load them back.\r\n" +
				"Options > Viewer: stops the preview and opens the picture viewer.\r\n" +
				"Options > CLOSE: switches the aimer and illumination off and ends the program.";
			// 
			// imgHelp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.txtHelp);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "imgHelp";
			this.Text = "Help";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
