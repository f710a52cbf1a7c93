/*
 * Lets the user pick one of seven screen positions with radio buttons and edit a caption,
 * returning both through public fields. Load applies m_ShowCenterPos and m_CaptionText, which must
 * be set before the form loads. Pressing OK or the OK menu item reads the checked button's Tag
 * into m_position, renumbers it when the center options are off, copies the caption back and
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanDemo
{
	/// <summary>
	/// Summary description for Position.
	/// </summary>
	public class Position : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays zero until OK is pressed, then holds the code from the checked button's Tag.
		/// </summary>
		public int m_position;
		/// <summary>
		/// When false, Load disables the three center buttons and hides the caption controls, and
		/// OK renumbers the codes.
		/// </summary>
		public bool m_ShowCenterPos = true;
		public string m_CaptionText = "ScanDemo";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton optLowerRight;
		private System.Windows.Forms.RadioButton optUpperRight;
		private System.Windows.Forms.RadioButton optLowerLeft;
		private System.Windows.Forms.RadioButton optUpperLeft;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton optLowerCenter;
		private System.Windows.Forms.RadioButton optUpperCenter;
		private System.Windows.Forms.RadioButton optCenter;
		private System.Windows.Forms.TextBox txtCaption;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.MenuItem mnuOK;
		
		public Position()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.WindowState = FormWindowState.Maximized;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			RadioButton item;

			foreach(Control ctrl in panel1.Controls)
			{
				if (ctrl.GetType() == typeof(RadioButton))
				{
					item = (RadioButton)ctrl;
					if(item.Checked)
					{
						// The tags are digit strings set in InitializeComponent. Radio buttons in
						// one panel exclude each other, so only one sets the value, and upper left
						// starts checked.
						this.m_position = Convert.ToInt16(item.Tag.ToString());
					}
				}
			}

			if(!this.m_ShowCenterPos)
			{
				// Without the center column, codes above 2 shift down by one: upper right's tag 4
				// gives 3 and upper left's 5 gives 4, so the codes run from 1 to 4.
				if(this.m_position > 2)
				{
					this.m_position--;
				}
			}

			// Load copied m_CaptionText into this box, so a hidden box returns the caption
			// unchanged.
			this.m_CaptionText = txtCaption.Text;
			this.Close();

		}

		private void optUpperLeft_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void Position_Load(object sender, System.EventArgs e)
		{
			txtCaption.Text = this.m_CaptionText;
			if(!this.m_ShowCenterPos)
			{
				optCenter.Enabled = false;
				optLowerCenter.Enabled = false;
				optUpperCenter.Enabled = false;
				lblCaption.Visible = false;
				txtCaption.Visible = false;
			}
		}

		/// <summary>
		/// Repeats btnOK_Click so the menu gives the same result, and the two must change together.
		/// </summary>
		private void mnuOK_Click(object sender, System.EventArgs e)
		{
			RadioButton item;

			foreach(Control ctrl in panel1.Controls)
			{
				if (ctrl.GetType() == typeof(RadioButton))
				{
					item = (RadioButton)ctrl;
					if(item.Checked)
					{
						this.m_position = Convert.ToInt16(item.Tag.ToString());
					}
				}
			}

			if(!this.m_ShowCenterPos)
			{
				if(this.m_position > 2)
				{
					this.m_position--;
				}
			}

			this.m_CaptionText = txtCaption.Text;
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtCaption = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.optCenter = new System.Windows.Forms.RadioButton();
			this.optLowerCenter = new System.Windows.Forms.RadioButton();
			this.optUpperCenter = new System.Windows.Forms.RadioButton();
			this.optLowerRight = new System.Windows.Forms.RadioButton();
			this.optUpperRight = new System.Windows.Forms.RadioButton();
			this.optLowerLeft = new System.Windows.Forms.RadioButton();
			this.optUpperLeft = new System.Windows.Forms.RadioButton();
			this.lblCaption = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mnuOK = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuOK);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panel1.Controls.Add(this.txtCaption);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.optCenter);
			this.panel1.Controls.Add(this.optLowerCenter);
			this.panel1.Controls.Add(this.optUpperCenter);
			this.panel1.Controls.Add(this.optLowerRight);
			this.panel1.Controls.Add(this.optUpperRight);
			this.panel1.Controls.Add(this.optLowerLeft);
			this.panel1.Controls.Add(this.optUpperLeft);
			this.panel1.Controls.Add(this.lblCaption);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 294);
			// 
			// txtCaption
			// 
			this.txtCaption.Location = new System.Drawing.Point(15, 162);
			this.txtCaption.Name = "txtCaption";
			this.txtCaption.Size = new System.Drawing.Size(211, 23);
			this.txtCaption.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(139, 191);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 21);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// optCenter
			// 
			this.optCenter.Location = new System.Drawing.Point(111, 75);
			this.optCenter.Name = "optCenter";
			this.optCenter.Size = new System.Drawing.Size(21, 15);
			this.optCenter.TabIndex = 1;
			this.optCenter.TabStop = false;
			this.optCenter.Tag = "7";
			// 
			// optLowerCenter
			// 
			this.optLowerCenter.Location = new System.Drawing.Point(111, 110);
			this.optLowerCenter.Name = "optLowerCenter";
			this.optLowerCenter.Size = new System.Drawing.Size(21, 15);
			this.optLowerCenter.TabIndex = 1;
			this.optLowerCenter.TabStop = false;
			this.optLowerCenter.Tag = "3";
			// 
			// optUpperCenter
			// 
			this.optUpperCenter.Location = new System.Drawing.Point(111, 43);
			this.optUpperCenter.Name = "optUpperCenter";
			this.optUpperCenter.Size = new System.Drawing.Size(21, 15);
			this.optUpperCenter.TabIndex = 1;
			this.optUpperCenter.TabStop = false;
			this.optUpperCenter.Tag = "6";
			// 
			// optLowerRight
			// 
			this.optLowerRight.Location = new System.Drawing.Point(188, 110);
			this.optLowerRight.Name = "optLowerRight";
			this.optLowerRight.Size = new System.Drawing.Size(21, 15);
			this.optLowerRight.TabIndex = 1;
			this.optLowerRight.TabStop = false;
			this.optLowerRight.Tag = "1";
			// 
			// optUpperRight
			// 
			this.optUpperRight.Location = new System.Drawing.Point(188, 43);
			this.optUpperRight.Name = "optUpperRight";
			this.optUpperRight.Size = new System.Drawing.Size(21, 15);
			this.optUpperRight.TabIndex = 1;
			this.optUpperRight.TabStop = false;
			this.optUpperRight.Tag = "4";
			// 
			// optLowerLeft
			// 
			this.optLowerLeft.Location = new System.Drawing.Point(33, 110);
			this.optLowerLeft.Name = "optLowerLeft";
			this.optLowerLeft.Size = new System.Drawing.Size(19, 15);
			this.optLowerLeft.TabIndex = 1;
			this.optLowerLeft.TabStop = false;
			this.optLowerLeft.Tag = "2";
			// 
			// optUpperLeft
			// 
			this.optUpperLeft.Checked = true;
			this.optUpperLeft.Location = new System.Drawing.Point(33, 43);
			this.optUpperLeft.Name = "optUpperLeft";
			this.optUpperLeft.Size = new System.Drawing.Size(33, 15);
			this.optUpperLeft.TabIndex = 1;
			this.optUpperLeft.Tag = "5";
			this.optUpperLeft.CheckedChanged += new System.EventHandler(this.optUpperLeft_CheckedChanged);
			// 
			// lblCaption
			// 
			this.lblCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblCaption.Location = new System.Drawing.Point(15, 134);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(205, 25);
			this.lblCaption.Text = "Enter caption text:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(15, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 25);
			this.label1.Text = "Select a position:";
			// 
			// mnuOK
			// 
			this.mnuOK.Text = "OK";
			this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
			// 
			// Position
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(254, 314);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Position";
			this.Text = "Position";
			this.Load += new System.EventHandler(this.Position_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
