/*
 * Shows a live imager preview in ImagerBox and lets the user adjust the Intermec Imager's
 * lighting, aimer, picture and overlay options, save snapshots, and save or reload settings. Most
 * handlers write a control's value to the shared img instance and then copy what the imager
 * reports into a public m_ field. UpdateGUI works the other way: it reads the imager and refreshes
 * the menu checks, track bars and combo boxes. Changing the resolution or loading settings
 * disposes img and builds a new Imager on the same PictureBox, since resolution is passed only to
 * the constructor; after a load, ApplySettings replays the m_ fields onto the new instance. Video
 * is stopped around snapshots, rebuilds, help and the external viewer; all but the viewer restore
 * it from the VideoRunning check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Intermec.DataCollection;
using System.ComponentModel;

namespace ScanDemo
{
    public class ImagerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Number of preset entries that map to the imager's PresetMode;
		/// cboPresetModes_SelectedIndexChanged applies a preset only for indices below this, so the
		/// fifth entry, "None", at index 4, changes nothing.
		/// </summary>
		private const int BarcodeModes = 4;
		/// <summary>
		/// Size of LModeTypes and the number of entries InitLMTypes puts into cboLightModeType, so
		/// combo indices 0..3 index the table directly.
		/// </summary>
		private const int LightModes = 4;
		/// <summary>
		/// Pairs an imager light mode with the text shown for it in cboLightModeType.
		/// </summary>
		private struct LModeType
		{
			public Intermec.DataCollection.Imager.ImagerLightModeType LMType;
			public string LMTypeText;
		}
		/// <summary>
		/// Its names match, in the same order, the first four entries that InitPresets adds to
		/// cboPresetModes.
		/// </summary>
		public enum PresetMode 
		{
			Standard_1D_Only = 0,
			Standard_1D_2D = 1,
			BrightEnvironment_1D_2D = 2,
			ReflectiveSurface_1D_2D = 3		
		}

		/// <summary>
		/// AlwaysOn is used as the default for IllumFlashing when settings are loaded; the form
		/// stores that setting as a plain int in m_IllumFlashing.
		/// </summary>
		public enum IllumFlashingMode
		{
			AlwaysOn = 0,
			Auto = 1
		}
		public enum PictureResolutionSize
		{
			Full	= 4,
			Quarter = 5,
			Sixteenth = 6
		}

		#region Variables

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TrackBar tbBrightness;
		private System.Windows.Forms.TrackBar tbLighGoal;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Intermec.DataCollection.Imager img;
		private System.Windows.Forms.CheckBox chkBarcodeMode;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemFlipImage;
		private System.Windows.Forms.MenuItem menuItemMirrorImage;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItemDateTime;
		private System.Windows.Forms.MenuItem menuItemReverseColors;
		private System.Windows.Forms.CheckBox chkVideoRunning;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuOnScreenInfo;
		private System.Windows.Forms.ComboBox cboLightModeType;
		private System.Windows.Forms.TrackBar tbIllumLevel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MenuItem mnuEnhanceContrast;
		private System.Windows.Forms.MenuItem mnuAimer;
		private System.Windows.Forms.MenuItem mnuAimerOn;
		private System.Windows.Forms.MenuItem mnuAimerFlashing;
		private System.Windows.Forms.MenuItem mnuIllumination;
		private System.Windows.Forms.MenuItem mnuIlluminationON;
		private System.Windows.Forms.MenuItem mnuIlluminationFlashing;
		private System.Windows.Forms.MenuItem menuItemCaption;

		/// <summary>
		/// Indexed by cboLightModeType.SelectedIndex. Entries 0 and 3 hold the same light mode, and
		/// so do entries 1 and 2, under different labels.
		/// </summary>
		private LModeType [] LModeTypes = new LModeType[LightModes];

		/// <summary>
		/// The public m_ fields hold the last value each handler applied or read back.
		/// mnuSettingsSave_Click writes them out, and mnuSettingsLoad_Click fills them before
		/// ApplySettings pushes them to the imager.
		/// </summary>
		public bool m_AimerON;
		public Intermec.DataCollection.Imager.AimerFlashingMode m_AimerFlashing;
		public int m_Brightness;

		public bool m_EnhanceContrast;
		public bool m_FlipPicture;

		public int m_IllumFlashing;
		public int m_IllumLevel;
		public bool m_IlluminationOn;

		public Intermec.DataCollection.Imager.OnscreenDateTimePos m_OnscreenDateTimePos;
		public Intermec.DataCollection.Imager.OnscreenCaptionPos m_CaptionPos;
		public bool m_OnScreenInfo;

		public Intermec.DataCollection.Imager.FileModeType m_FileModeType;
		public Intermec.DataCollection.Imager.ImagerModeType m_ImagerMode;
		public int m_LightGoal;
		public Intermec.DataCollection.Imager.ImagerLightModeType m_LightMode;
		/// <summary>
		/// Caption text shown on screen when the caption is enabled; the Position dialog can change
		/// it.
		/// </summary>
		public string m_Caption = "ScanDemo";
		public bool m_MirrorPicture;
		public bool m_SetIllumOn;
		public bool m_VideoRunning;

		public System.Windows.Forms.PictureBoxSizeMode m_SizeMode;
		/// <summary>
		/// The constructor builds the imager at this size, so the form starts at the lowest
		/// resolution and UpdateGUI checks the Low menu item.
		/// </summary>
		public Intermec.DataCollection.Imager.PictureResolutionSize m_PictureResolutionSize = (Imager.PictureResolutionSize.Sixteenth);
		public PictureResolutionSize PicResolution;

		public Intermec.DataCollection.Imager.IllumLEDStatus m_IlluminationStatus;
		public int m_PresetMode;

		private System.Windows.Forms.ComboBox cboPresetModes;
        private MenuItem mnuClose;
        private MenuItem mnuViewer;
        private MenuItem mnuHelp;
        private Button btnHelp;
        private MenuItem mnuResolution;
        private MenuItem mnuResLow;
        private MenuItem mnuResMid;
        private MenuItem mnuResFull;
        private MenuItem mnuImgCenter;
        private MenuItem mnuImgStretch;
        private MenuItem mnuDateTimeEnable;
        private MenuItem mnuDateTimePos;
        private MenuItem mnuPictDisplay;
        private MenuItem mnuImgNormal;
        private MenuItem mnuCaptionEnabled;
        private MenuItem mnuCaptionPos;
        private MenuItem mnuFileMode;
        private MenuItem mnuFileModeJPG;
        private MenuItem mnuFileModeBMP;
        private MenuItem mnuFileModeRAW;
        private MenuItem mnuSettings;
        private MenuItem mnuSettingsSave;
        private MenuItem mnuSettingsLoad;
        private PictureBox ImagerBox;
        private ComboBox cboIllumStatus;

		#endregion

		#region FormStuff
		/// <summary>
		/// Native call that writes the current illumination level into iLevel; UpdateGUI uses it to
		/// set tbIllumLevel, whose range is 0..15.
		/// </summary>
		[DllImport("ITCImager.DLL")]
		internal static extern void ITCGetIllumLevel(ref int iLevel);

		/// <summary>
		/// Runs the message loop only for a form whose constructor did not close it.
		/// </summary>
		static void Main()
		{
			ImagerForm form = new ImagerForm();
			if(!form.IsDisposed)
			{
				Application.Run(form);
			}
		}

		public ImagerForm()
		{
			// Must run first, because the Imager is built on ImagerBox and the Init methods fill
			// combo boxes that it creates.
			InitializeComponent();
			try
			{
				//Create Imager Control
                img = new Intermec.DataCollection.Imager(ImagerBox, m_PictureResolutionSize);
				//Set-up
				img.VideoRunning = false;
                // Video stays off while the aimer, illumination, light goal, light mode,
                // brightness and mode are set, and it is switched on only after the controls have
                // been synced.
                img.SetAimerOn = true;
                img.SetIllumOn = true;
                img.LightGoal = 100; 				
                img.LightMode = Imager.ImagerLightModeType.ITCLmLightPrioirty; 
                img.Brightness = 100; 
                img.ImagerMode = Imager.ImagerModeType.ITCModeStandard;

				// Each Init method sets a combo's SelectedIndex, which runs that combo's
				// SelectedIndexChanged handler and writes to img. For presets, index 4 runs the
				// handler without applying a preset, but it still calls UpdateGUI and sets
				// m_PresetMode to 4.
				InitLMTypes();
				InitIllumStatus();
				InitPresets();

				// Snapshots default to JPG; this must be set before UpdateGUI so that the JPG menu
				// item is the one checked.
				m_FileModeType = Imager.FileModeType.ITCFileModeJPG;

				// Syncing the controls here can fire their change handlers. For example, the
				// brightness track bar moves from its designer value of 127 to the 100 set above,
				// which runs tbBrightness_ValueChanged and records m_Brightness as 100.
				UpdateGUI();
				img.VideoRunning = true;
			}
			catch(ImagerException ex)
			{
				// Closing from inside the constructor disposes the form, so Main does not run it
				// without its img.
				MessageBox.Show(ex.Message, "Error in Imager Control");
				Close();
			}

		}
		
		/// <summary>
		/// Reads the imager's state and sets every menu check, enabled flag, track bar and combo to
		/// match, also refreshing several m_ fields. Setting a combo index or track bar value can
		/// fire its handler, which writes the same value back to img.
		/// </summary>
		private void UpdateGUI()
		{
			if(img.AimerFlashing == Imager.AimerFlashingMode.ITCAfmAlwaysOn)
			{
				mnuAimerFlashing.Checked = true;
			}
			else
			{
				mnuAimerFlashing.Checked = false;
			}

			// The aimer-flashing menu and the illumination level and flashing controls are enabled
			// only while their feature is on, the same rule that mnuAimerOn_Click and
			// mnuIlluminationON_Click keep.
			mnuIlluminationON.Checked = img.SetIllumOn;
			mnuAimerOn.Checked = img.SetAimerOn;
			m_IlluminationOn = img.SetIllumOn;
			m_AimerON = img.SetAimerOn;
			m_AimerFlashing = img.AimerFlashing;
			m_IllumFlashing = (int)img.IllumFlashing;
			mnuAimerFlashing.Enabled = img.SetAimerOn;
			tbIllumLevel.Enabled = img.SetIllumOn;
			mnuIlluminationFlashing.Enabled = img.SetIllumOn;
			mnuOnScreenInfo.Checked = img.OnScreenInfo;
			menuItemFlipImage.Checked = img.FlipPicture;
			menuItemMirrorImage.Checked = img.MirrorPicture;
			mnuEnhanceContrast.Checked = img.EnhanceContrast;
			mnuDateTimeEnable.Checked = (img.OnScreenDateTime != Imager.OnscreenDateTimePos.Disable);
			mnuCaptionEnabled.Checked = (img.OnScreenCaptionPosition != Imager.OnscreenCaptionPos.Disable);
			chkBarcodeMode.Checked = (img.ImagerMode == Imager.ImagerModeType.ITCModeBarcode);
			// The imager's IllumLEDStatus value is used directly as a combo index, so the item
			// order in InitIllumStatus must match that enum.
			cboIllumStatus.SelectedIndex = (int)img.IlluminationStatus;

			if(img.IllumFlashing == Imager.IllumFlashingMode.AlwaysOn)
			{
				mnuIlluminationFlashing.Checked = true;
			}
			else
			{
				mnuIlluminationFlashing.Checked = false;
			}

			// Light goal is accepted only in the track bar's range 2..255 and otherwise reset to 127
			if(img.LightGoal > 1 && img.LightGoal <= 255)
			{
				tbLighGoal.Value = img.LightGoal;
			}
			else
			{
				img.LightGoal = 127;
				tbLighGoal.Value = img.LightGoal;	
			}
			// Brightness must be within the track bar's range of 0..255 for this assignment to be
			// accepted.
			tbBrightness.Value = img.Brightness;
			int iLevel = 0; 
			// Illumination level comes from the native call rather than from img.IllumLevel; it
			// must fit the track bar's range of 0..15.
			ITCGetIllumLevel(ref iLevel);
			tbIllumLevel.Value = iLevel;
			m_IllumLevel = iLevel;

			// Maps the imager's light mode to a combo index whose LModeTypes entry has the same
			// mode. For example, ITCLmLightPrioirty selects index 3, and the combo handler then
			// sets LModeTypes[3].LMType, which is the same mode, so the round trip is stable.
			// Other modes leave the selection unchanged.
			switch(img.LightMode)
			{
				case Imager.ImagerLightModeType.ITCLmIllumLedPriority:
					cboLightModeType.SelectedIndex = 2;
					break;

				case Imager.ImagerLightModeType.ITCLmLightPrioirty:
					cboLightModeType.SelectedIndex = 3;
					break;
			}

			// Each of these three groups is cleared first so that exactly one item, matching the
			// current value, ends up checked.
			UncheckAllRes();
			switch(m_PictureResolutionSize)
			{
				case Imager.PictureResolutionSize.Full:
					mnuResFull.Checked = true;
					break;

				case Imager.PictureResolutionSize.Quarter:
					mnuResMid.Checked = true;
					break;

				case Imager.PictureResolutionSize.Sixteenth:
					mnuResLow.Checked = true;
					break;
			}

			// m_SizeMode is taken from ImagerBox, so it follows whatever mode ImagerBox currently
			// has.
			UnCheckAllSizeModes();
			m_SizeMode = ImagerBox.SizeMode;
			switch(m_SizeMode)
			{
				case System.Windows.Forms.PictureBoxSizeMode.CenterImage:
					mnuImgCenter.Checked = true;
					break;
				case System.Windows.Forms.PictureBoxSizeMode.StretchImage:
					mnuImgStretch.Checked= true;
					break;
				case System.Windows.Forms.PictureBoxSizeMode.Normal:
					mnuImgNormal.Checked = true;
					break;
			}


			UncheckAllFileModeTypes();
			switch(m_FileModeType)
			{
				case Imager.FileModeType.ITCFileModeJPG:
					mnuFileModeJPG.Checked = true;
					break;
				case Imager.FileModeType.ITCFileModeBMP:
					mnuFileModeBMP.Checked = true;
					break;
				case Imager.FileModeType.ITCFileModeRAW:
					mnuFileModeRAW.Checked = true;
					break;
			}

		}

		/// <summary>
		/// Fills LModeTypes and cboLightModeType in the same order, so that a combo index is a
		/// table index.
		/// </summary>
		private void InitLMTypes()
		{
			//Light Mode Stuff
			LModeTypes [0].LMType = Imager.ImagerLightModeType.ITCLmLightPrioirty;
			LModeTypes [0].LMTypeText = "AperturePriority";

			LModeTypes [1].LMType = Imager.ImagerLightModeType.ITCLmIllumLedPriority;		
			LModeTypes [1].LMTypeText = "IllumLedPriority";

			LModeTypes [2].LMType = Imager.ImagerLightModeType.ITCLmIllumLedPriority;
			LModeTypes [2].LMTypeText = "LedMode";

			LModeTypes [3].LMType = Imager.ImagerLightModeType.ITCLmLightPrioirty; 
			LModeTypes [3].LMTypeText = "LightMode";

			// Items are inserted at their loop index, keeping entry i in the combo equal to
			// LModeTypes[i].
			cboLightModeType.Items.Clear();
			for(int i = 0; i < LightModes; i++)
			{
				cboLightModeType.Items.Insert(i, LModeTypes [i].LMTypeText);
			}
			// Selecting index 0 fires the combo handler, which already sets LightMode; the next
			// line sets the same mode again.
			cboLightModeType.SelectedIndex = 0;
			img.LightMode = LModeTypes [cboLightModeType.SelectedIndex].LMType;
		}
	
		/// <summary>
		/// Lists the four presets in the imager's preset order, followed by a "None" entry that the
		/// handler ignores.
		/// </summary>
		private void InitPresets()
		{
			cboPresetModes.Items.Clear();
			cboPresetModes.Items.Insert(0, "Standard_1D_Only");
			cboPresetModes.Items.Insert(1, "Standard_1D_2D");
			cboPresetModes.Items.Insert(2, "BrightEnvironment_1D_2D");
			cboPresetModes.Items.Insert(3, "ReflectiveSurface_1D_2D"); 
			cboPresetModes.Items.Insert(4, "None");

			// Starts on "None", so opening the form applies no preset.
			cboPresetModes.SelectedIndex = 4;
		}

		/// <summary>
		/// Items must keep this order, because the selected index is cast directly to
		/// IllumLEDStatus by cboIllumStatus_SelectedIndexChanged.
		/// </summary>
		private void InitIllumStatus()
		{
			cboIllumStatus.Items.Clear();
			cboIllumStatus.Items.Insert(0, "AllEnabled");
			cboIllumStatus.Items.Insert(1, "AllDisabled");
			cboIllumStatus.Items.Insert(2, "AimerDisabled");
			cboIllumStatus.Items.Insert(3, "AimerAndIllumDisabled");

			// Index 2 is "AimerDisabled"; the handler and the next line both set that status.
			cboIllumStatus.SelectedIndex = 2;
			img.IlluminationStatus = Imager.IllumLEDStatus.AimerDisabled;
		}
	
		/// <summary>
		/// Only calls the base Dispose; the imager is disposed in mnuClose_Click and before each
		/// rebuild.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cboIllumStatus = new System.Windows.Forms.ComboBox();
            this.cboPresetModes = new System.Windows.Forms.ComboBox();
            this.cboLightModeType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBrightness = new System.Windows.Forms.TrackBar();
            this.tbIllumLevel = new System.Windows.Forms.TrackBar();
            this.tbLighGoal = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkVideoRunning = new System.Windows.Forms.CheckBox();
            this.chkBarcodeMode = new System.Windows.Forms.CheckBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuOnScreenInfo = new System.Windows.Forms.MenuItem();
            this.menuItemFlipImage = new System.Windows.Forms.MenuItem();
            this.menuItemMirrorImage = new System.Windows.Forms.MenuItem();
            this.mnuEnhanceContrast = new System.Windows.Forms.MenuItem();
            this.mnuPictDisplay = new System.Windows.Forms.MenuItem();
            this.mnuImgStretch = new System.Windows.Forms.MenuItem();
            this.mnuImgNormal = new System.Windows.Forms.MenuItem();
            this.mnuImgCenter = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemDateTime = new System.Windows.Forms.MenuItem();
            this.mnuDateTimeEnable = new System.Windows.Forms.MenuItem();
            this.mnuDateTimePos = new System.Windows.Forms.MenuItem();
            this.menuItemCaption = new System.Windows.Forms.MenuItem();
            this.mnuCaptionEnabled = new System.Windows.Forms.MenuItem();
            this.mnuCaptionPos = new System.Windows.Forms.MenuItem();
            this.menuItemReverseColors = new System.Windows.Forms.MenuItem();
            this.mnuAimer = new System.Windows.Forms.MenuItem();
            this.mnuAimerOn = new System.Windows.Forms.MenuItem();
            this.mnuAimerFlashing = new System.Windows.Forms.MenuItem();
            this.mnuIllumination = new System.Windows.Forms.MenuItem();
            this.mnuIlluminationON = new System.Windows.Forms.MenuItem();
            this.mnuIlluminationFlashing = new System.Windows.Forms.MenuItem();
            this.mnuResolution = new System.Windows.Forms.MenuItem();
            this.mnuResLow = new System.Windows.Forms.MenuItem();
            this.mnuResMid = new System.Windows.Forms.MenuItem();
            this.mnuResFull = new System.Windows.Forms.MenuItem();
            this.mnuFileMode = new System.Windows.Forms.MenuItem();
            this.mnuFileModeJPG = new System.Windows.Forms.MenuItem();
            this.mnuFileModeBMP = new System.Windows.Forms.MenuItem();
            this.mnuFileModeRAW = new System.Windows.Forms.MenuItem();
            this.mnuSettings = new System.Windows.Forms.MenuItem();
            this.mnuSettingsSave = new System.Windows.Forms.MenuItem();
            this.mnuSettingsLoad = new System.Windows.Forms.MenuItem();
            this.mnuViewer = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.ImagerBox = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.btnHelp);
            this.panel1.Controls.Add(this.cboIllumStatus);
            this.panel1.Controls.Add(this.cboPresetModes);
            this.panel1.Controls.Add(this.cboLightModeType);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tbBrightness);
            this.panel1.Controls.Add(this.ImagerBox);
            this.panel1.Controls.Add(this.tbIllumLevel);
            this.panel1.Controls.Add(this.tbLighGoal);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.chkVideoRunning);
            this.panel1.Controls.Add(this.chkBarcodeMode);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 296);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(129, 205);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(22, 22);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = "?";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // cboIllumStatus
            // 
            this.cboIllumStatus.Location = new System.Drawing.Point(155, 193);
            this.cboIllumStatus.Name = "cboIllumStatus";
            this.cboIllumStatus.Size = new System.Drawing.Size(82, 23);
            this.cboIllumStatus.TabIndex = 16;
            this.cboIllumStatus.SelectedIndexChanged += new System.EventHandler(this.cboIllumStatus_SelectedIndexChanged);
            // 
            // cboPresetModes
            // 
            this.cboPresetModes.Location = new System.Drawing.Point(155, 246);
            this.cboPresetModes.Name = "cboPresetModes";
            this.cboPresetModes.Size = new System.Drawing.Size(82, 23);
            this.cboPresetModes.TabIndex = 16;
            this.cboPresetModes.SelectedIndexChanged += new System.EventHandler(this.cboPresetModes_SelectedIndexChanged);
            // 
            // cboLightModeType
            // 
            this.cboLightModeType.Location = new System.Drawing.Point(155, 217);
            this.cboLightModeType.Name = "cboLightModeType";
            this.cboLightModeType.Size = new System.Drawing.Size(82, 23);
            this.cboLightModeType.TabIndex = 11;
            this.cboLightModeType.SelectedIndexChanged += new System.EventHandler(this.cboLightModeType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(4, 193);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 16);
            this.label1.Text = "Bright:";
            // 
            // tbBrightness
            // 
            this.tbBrightness.AutoSize = false;
            this.tbBrightness.Location = new System.Drawing.Point(65, 192);
            this.tbBrightness.Maximum = 255;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Size = new System.Drawing.Size(69, 17);
            this.tbBrightness.TabIndex = 2;
            this.tbBrightness.Value = 127;
            this.tbBrightness.ValueChanged += new System.EventHandler(this.tbBrightness_ValueChanged);
            // 
            // tbIllumLevel
            // 
            this.tbIllumLevel.AutoSize = false;
            this.tbIllumLevel.Location = new System.Drawing.Point(65, 208);
            this.tbIllumLevel.Maximum = 15;
            this.tbIllumLevel.Name = "tbIllumLevel";
            this.tbIllumLevel.Size = new System.Drawing.Size(69, 17);
            this.tbIllumLevel.TabIndex = 5;
            this.tbIllumLevel.Value = 7;
            this.tbIllumLevel.ValueChanged += new System.EventHandler(this.tbIllumLevel_ValueChanged);
            // 
            // tbLighGoal
            // 
            this.tbLighGoal.AutoSize = false;
            this.tbLighGoal.Location = new System.Drawing.Point(65, 224);
            this.tbLighGoal.Maximum = 255;
            this.tbLighGoal.Minimum = 2;
            this.tbLighGoal.Name = "tbLighGoal";
            this.tbLighGoal.Size = new System.Drawing.Size(69, 17);
            this.tbLighGoal.TabIndex = 5;
            this.tbLighGoal.Value = 127;
            this.tbLighGoal.ValueChanged += new System.EventHandler(this.tbLightGoal_ValueChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(4, 209);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 16);
            this.label3.Text = "IllumLevel:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 16);
            this.label2.Text = "LighGoal:";
            // 
            // chkVideoRunning
            // 
            this.chkVideoRunning.Checked = true;
            this.chkVideoRunning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVideoRunning.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkVideoRunning.Location = new System.Drawing.Point(4, 243);
            this.chkVideoRunning.Name = "chkVideoRunning";
            this.chkVideoRunning.Size = new System.Drawing.Size(96, 16);
            this.chkVideoRunning.TabIndex = 9;
            this.chkVideoRunning.Text = "VideoRunning";
            this.chkVideoRunning.CheckedChanged += new System.EventHandler(this.chkVideoRunning_CheckedChanged);
            // 
            // chkBarcodeMode
            // 
            this.chkBarcodeMode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkBarcodeMode.Location = new System.Drawing.Point(4, 265);
            this.chkBarcodeMode.Name = "chkBarcodeMode";
            this.chkBarcodeMode.Size = new System.Drawing.Size(98, 16);
            this.chkBarcodeMode.TabIndex = 10;
            this.chkBarcodeMode.Text = "Barcode Mode";
            this.chkBarcodeMode.CheckedChanged += new System.EventHandler(this.chkBarcodeMode_CheckedChanged);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.mnuSave);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem2);
            this.menuItem1.MenuItems.Add(this.mnuPictDisplay);
            this.menuItem1.MenuItems.Add(this.menuItem5);
            this.menuItem1.MenuItems.Add(this.mnuAimer);
            this.menuItem1.MenuItems.Add(this.mnuIllumination);
            this.menuItem1.MenuItems.Add(this.mnuResolution);
            this.menuItem1.MenuItems.Add(this.mnuFileMode);
            this.menuItem1.MenuItems.Add(this.mnuSettings);
            this.menuItem1.MenuItems.Add(this.mnuViewer);
            this.menuItem1.MenuItems.Add(this.mnuHelp);
            this.menuItem1.MenuItems.Add(this.mnuClose);
            this.menuItem1.Text = "Options";
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.mnuOnScreenInfo);
            this.menuItem2.MenuItems.Add(this.menuItemFlipImage);
            this.menuItem2.MenuItems.Add(this.menuItemMirrorImage);
            this.menuItem2.MenuItems.Add(this.mnuEnhanceContrast);
            this.menuItem2.Text = "Image";
            // 
            // mnuOnScreenInfo
            // 
            this.mnuOnScreenInfo.Text = "OnScreenInfo";
            this.mnuOnScreenInfo.Click += new System.EventHandler(this.mnuOnScreenInfo_Click);
            // 
            // menuItemFlipImage
            // 
            this.menuItemFlipImage.Text = "FlipImage";
            this.menuItemFlipImage.Click += new System.EventHandler(this.menuItemFlipImage_Click);
            // 
            // menuItemMirrorImage
            // 
            this.menuItemMirrorImage.Text = "MirrorImage";
            this.menuItemMirrorImage.Click += new System.EventHandler(this.menuItemMirrorImage_Click);
            // 
            // mnuEnhanceContrast
            // 
            this.mnuEnhanceContrast.Text = "Enhance Contrast";
            this.mnuEnhanceContrast.Click += new System.EventHandler(this.mnuEnhanceContrast_Click);
            // 
            // mnuPictDisplay
            // 
            this.mnuPictDisplay.MenuItems.Add(this.mnuImgStretch);
            this.mnuPictDisplay.MenuItems.Add(this.mnuImgNormal);
            this.mnuPictDisplay.MenuItems.Add(this.mnuImgCenter);
            this.mnuPictDisplay.Text = "Picture Display";
            // 
            // mnuImgStretch
            // 
            this.mnuImgStretch.Text = "Stretch";
            this.mnuImgStretch.Click += new System.EventHandler(this.mnuImgStretch_Click);
            // 
            // mnuImgNormal
            // 
            this.mnuImgNormal.Text = "Normal";
            this.mnuImgNormal.Click += new System.EventHandler(this.mnuImgNormal_Click);
            // 
            // mnuImgCenter
            // 
            this.mnuImgCenter.Text = "Center";
            this.mnuImgCenter.Click += new System.EventHandler(this.mnuImgCenter_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.MenuItems.Add(this.menuItemDateTime);
            this.menuItem5.MenuItems.Add(this.menuItemCaption);
            this.menuItem5.MenuItems.Add(this.menuItemReverseColors);
            this.menuItem5.Text = "Caption";
            // 
            // menuItemDateTime
            // 
            this.menuItemDateTime.MenuItems.Add(this.mnuDateTimeEnable);
            this.menuItemDateTime.MenuItems.Add(this.mnuDateTimePos);
            this.menuItemDateTime.Text = "DateTime";
            // 
            // mnuDateTimeEnable
            // 
            this.mnuDateTimeEnable.Text = "Enable";
            this.mnuDateTimeEnable.Click += new System.EventHandler(this.mnuDateTimeEnable_Click);
            // 
            // mnuDateTimePos
            // 
            this.mnuDateTimePos.Text = "Position";
            this.mnuDateTimePos.Click += new System.EventHandler(this.mnuDateTimePos_Click);
            // 
            // menuItemCaption
            // 
            this.menuItemCaption.MenuItems.Add(this.mnuCaptionEnabled);
            this.menuItemCaption.MenuItems.Add(this.mnuCaptionPos);
            this.menuItemCaption.Text = "Caption";
            // 
            // mnuCaptionEnabled
            // 
            this.mnuCaptionEnabled.Text = "Enabled";
            this.mnuCaptionEnabled.Click += new System.EventHandler(this.mnuCaptionEnabled_Click);
            // 
            // mnuCaptionPos
            // 
            this.mnuCaptionPos.Text = "Position and Text";
            this.mnuCaptionPos.Click += new System.EventHandler(this.mnuCaptionPos_Click);
            // 
            // menuItemReverseColors
            // 
            this.menuItemReverseColors.Text = "ReverseColors";
            this.menuItemReverseColors.Click += new System.EventHandler(this.menuItemReverseColors_Click);
            // 
            // mnuAimer
            // 
            this.mnuAimer.MenuItems.Add(this.mnuAimerOn);
            this.mnuAimer.MenuItems.Add(this.mnuAimerFlashing);
            this.mnuAimer.Text = "Aimer";
            // 
            // mnuAimerOn
            // 
            this.mnuAimerOn.Text = "Aimer ON";
            this.mnuAimerOn.Click += new System.EventHandler(this.mnuAimerOn_Click);
            // 
            // mnuAimerFlashing
            // 
            this.mnuAimerFlashing.Text = "Aimer flashing";
            this.mnuAimerFlashing.Click += new System.EventHandler(this.mnuAimerFlashing_Click);
            // 
            // mnuIllumination
            // 
            this.mnuIllumination.MenuItems.Add(this.mnuIlluminationON);
            this.mnuIllumination.MenuItems.Add(this.mnuIlluminationFlashing);
            this.mnuIllumination.Text = "Illumination";
            // 
            // mnuIlluminationON
            // 
            this.mnuIlluminationON.Text = "Illumination ON";
            this.mnuIlluminationON.Click += new System.EventHandler(this.mnuIlluminationON_Click);
            // 
            // mnuIlluminationFlashing
            // 
            this.mnuIlluminationFlashing.Text = "Illumination flashing";
            this.mnuIlluminationFlashing.Click += new System.EventHandler(this.mnuIlluminationFlashing_Click);
            // 
            // mnuResolution
            // 
            this.mnuResolution.MenuItems.Add(this.mnuResLow);
            this.mnuResolution.MenuItems.Add(this.mnuResMid);
            this.mnuResolution.MenuItems.Add(this.mnuResFull);
            this.mnuResolution.Text = "Resolution";
            // 
            // mnuResLow
            // 
            this.mnuResLow.Text = "Low";
            this.mnuResLow.Click += new System.EventHandler(this.mnuResLow_Click);
            // 
            // mnuResMid
            // 
            this.mnuResMid.Text = "Medium";
            this.mnuResMid.Click += new System.EventHandler(this.mnuResMid_Click);
            // 
            // mnuResFull
            // 
            this.mnuResFull.Text = "Full";
            this.mnuResFull.Click += new System.EventHandler(this.mnuResFull_Click);
            // 
            // mnuFileMode
            // 
            this.mnuFileMode.MenuItems.Add(this.mnuFileModeJPG);
            this.mnuFileMode.MenuItems.Add(this.mnuFileModeBMP);
            this.mnuFileMode.MenuItems.Add(this.mnuFileModeRAW);
            this.mnuFileMode.Text = "File Mode";
            // 
            // mnuFileModeJPG
            // 
            this.mnuFileModeJPG.Text = "JPG";
            this.mnuFileModeJPG.Click += new System.EventHandler(this.mnuFileModeJPG_Click);
            // 
            // mnuFileModeBMP
            // 
            this.mnuFileModeBMP.Text = "BMP";
            this.mnuFileModeBMP.Click += new System.EventHandler(this.mnuFileModeBMP_Click);
            // 
            // mnuFileModeRAW
            // 
            this.mnuFileModeRAW.Text = "RAW";
            this.mnuFileModeRAW.Click += new System.EventHandler(this.mnuFileModeRAW_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.MenuItems.Add(this.mnuSettingsSave);
            this.mnuSettings.MenuItems.Add(this.mnuSettingsLoad);
            this.mnuSettings.Text = "Settings";
            // 
            // mnuSettingsSave
            // 
            this.mnuSettingsSave.Text = "Save";
            this.mnuSettingsSave.Click += new System.EventHandler(this.mnuSettingsSave_Click);
            // 
            // mnuSettingsLoad
            // 
            this.mnuSettingsLoad.Text = "Load";
            this.mnuSettingsLoad.Click += new System.EventHandler(this.mnuSettingsLoad_Click);
            // 
            // mnuViewer
            // 
            this.mnuViewer.Text = "Viewer";
            this.mnuViewer.Click += new System.EventHandler(this.mnuViewer_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Text = "Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "CLOSE";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Text = "SAVE";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // ImagerBox
            // 
            this.ImagerBox.Location = new System.Drawing.Point(4, 4);
            this.ImagerBox.Name = "ImagerBox";
            this.ImagerBox.Size = new System.Drawing.Size(233, 182);
            // 
            // ImagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 297);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ImagerForm";
            this.Text = "Imager";
            this.LostFocus += new System.EventHandler(this.ImagerForm_LostFocus);
            this.Load += new System.EventHandler(this.Imager_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Removes the window buttons, maximizes the form, switches the imager to
		/// ITCLmIllumLedPriority and resyncs the controls; that mode makes UpdateGUI select combo
		/// index 2, "LedMode".
		/// </summary>
		private void Imager_Load(object sender, System.EventArgs e)
		{
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false;
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
            img.LightMode = Intermec.DataCollection.Imager.ImagerLightModeType.ITCLmIllumLedPriority; 
			UpdateGUI();
			// The form is maximized both before and after UpdateGUI runs.
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}
	
		#endregion
		
		#region Buttons Handlers
		
		/// <summary>
		/// Turns the aimer and illumination off before disposing the imager, then closes the form.
		/// </summary>
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			img.SetAimerOn = false;
			img.SetIllumOn = false;
            img.Dispose();
            Close();
		}

		/// <summary>
		/// m_Brightness is read back from the imager, not from the track bar. DoEvents lets pending
		/// messages run while the slider is being dragged.
		/// </summary>
		private void tbBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			img.Brightness = tbBrightness.Value;
			m_Brightness = img.Brightness;
			Application.DoEvents();
		}
	
		private void tbLightGoal_ValueChanged(object sender, System.EventArgs e)
		{
			img.LightGoal = tbLighGoal.Value;
			m_LightGoal = img.LightGoal;
			Application.DoEvents();
		}
		
		/// <summary>
		/// Resets the cursor to the default in case a wait cursor is still showing when the form
		/// loses focus.
		/// </summary>
		private void ImagerForm_LostFocus(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Default; 
		}

		/// <summary>
		/// Takes a snapshot into \My Documents\My Pictures, naming it from the current time and the
		/// selected file mode.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// Disabling the SAVE item keeps it from being clicked again while DoEvents runs during
			// the save.
			mnuSave.Enabled = false;
			img.VideoRunning = false;

            Cursor.Current = Cursors.WaitCursor; 
			string imgName = "";
			string filename = "";
			
			Application.DoEvents();

			try
			{    
				// Creates the folder if it is missing, so the snapshot has a directory to be
				// written to.
				System.IO.Directory.CreateDirectory("\\My Documents\\My Pictures");
				// The 14-digit timestamp has a resolution of one second, so two saves within the
				// same second get the same name.
				imgName = DateTime.Now.ToString("yyyyMMddHHmmss");
				if(m_FileModeType == Imager.FileModeType.ITCFileModeJPG)
				{
					filename = "\\My Documents\\My Pictures\\img" + imgName+".jpg";
					img.SnapShot(filename, m_PictureResolutionSize, (Intermec.DataCollection.Imager.FileModeType.ITCFileModeJPG)); 
				}
				
				if(m_FileModeType == Imager.FileModeType.ITCFileModeBMP)
				{
					filename = "\\My Documents\\My Pictures\\img" + imgName+".bmp";
					// JPG snapshots use the current preview resolution; BMP and RAW snapshots are
					// taken at Quarter size whatever resolution is selected.
					img.SnapShot(filename, Imager.PictureResolutionSize.Quarter, (Intermec.DataCollection.Imager.FileModeType.ITCFileModeBMP)); 
				}

				if(m_FileModeType == Imager.FileModeType.ITCFileModeRAW)
				{
					filename = "\\My Documents\\My Pictures\\img" + imgName+".raw";
					img.SnapShot(filename, Imager.PictureResolutionSize.Quarter, (Intermec.DataCollection.Imager.FileModeType.ITCFileModeRAW));
				}
				Cursor.Current = Cursors.Default; 
				MessageBox.Show("Image has been saved to '"+filename);
			}
        
			catch(ImagerException ex)
			{
				MessageBox.Show(ex.Message, "Imager-Error in SnapShot");
			}
			catch(System.SystemException ex)
			{
				MessageBox.Show(ex.Message, "System-Error in SnapShot");
			}

			finally
			{
				Application.DoEvents();
				Cursor.Current = Cursors.Default; 
		
				// Video is restored from the check box rather than from its state before the save,
				// whether the snapshot worked or not.
				if(chkVideoRunning.Checked)
				{
					img.VideoRunning = true;
				}
				else
				{
					img.VideoRunning = false;
				}
				mnuSave.Enabled = true; 

			}
		}
	
		/// <summary>
		/// A checked box selects barcode mode and an unchecked box selects standard mode;
		/// m_ImagerMode records what the imager then reports.
		/// </summary>
		private void chkBarcodeMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBarcodeMode.Checked)
			{
                img.ImagerMode = Intermec.DataCollection.Imager.ImagerModeType.ITCModeBarcode;
			}
			else
			{
                img.ImagerMode = Intermec.DataCollection.Imager.ImagerModeType.ITCModeStandard;
			}
			m_ImagerMode = img.ImagerMode;
		}
	
		
		/// <summary>
		/// Starts the external picture viewer and does not turn video back on; it stays off until
		/// the VideoRunning box is checked again.
		/// </summary>
		private void mnuViewer_Click(object sender, System.EventArgs e)
		{
			// Unchecking the box stops video through its CheckedChanged handler before the
			// external viewer starts.
			chkVideoRunning.Checked = false;
			System.Diagnostics.Process.Start("\\windows\\pimg.exe","");
		}

		/// <summary>
		/// The menu check is toggled first, and the new state decides the flip; m_FlipPicture is
		/// read back from the imager. MirrorImage below follows the same pattern.
		/// </summary>
		private void menuItemFlipImage_Click(object sender, System.EventArgs e)
		{
			menuItemFlipImage.Checked = !menuItemFlipImage.Checked;
			if(menuItemFlipImage.Checked)
			{
				img.FlipPicture = true;
			}
			else
			{
				img.FlipPicture = false;
			}
			m_FlipPicture = img.FlipPicture;
		}

		private void menuItemMirrorImage_Click(object sender, System.EventArgs e)
		{
			menuItemMirrorImage.Checked = !menuItemMirrorImage.Checked;
			if(menuItemMirrorImage.Checked)
			{
				img.MirrorPicture = true;
			}
			else
			{			
				img.MirrorPicture = false;
			}
			m_MirrorPicture = img.MirrorPicture;
		}

		/// <summary>
		/// Switches the on-screen draw mode between reversed and normal. This state is not kept in
		/// any m_ field, so saving and loading settings leave it out.
		/// </summary>
		private void menuItemReverseColors_Click(object sender, System.EventArgs e)
		{
			menuItemReverseColors.Checked = !menuItemReverseColors.Checked;
			if (menuItemReverseColors.Checked)
			{
				img.OnScreenDrawMode = Imager.OnscreenDrawModeType.ITCModeReverse;
			}
			else
			{
				img.OnScreenDrawMode = Imager.OnscreenDrawModeType.ITCModeNormal;
			}

			
		}

		/// <summary>
		/// Also runs when other handlers set chkVideoRunning.Checked in code, such as the viewer
		/// and help actions.
		/// </summary>
		private void chkVideoRunning_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkVideoRunning.Checked)
			{
				img.VideoRunning = true;
			}
			else
			{
				img.VideoRunning = false;
			}
			m_VideoRunning = img.VideoRunning;
		}

		private void mnuOnScreenInfo_Click(object sender, System.EventArgs e)
		{
			mnuOnScreenInfo.Checked = !mnuOnScreenInfo.Checked;

			img.OnScreenInfo = mnuOnScreenInfo.Checked;
			m_OnScreenInfo = img.OnScreenInfo;

		}

		/// <summary>
		/// Indices 0..3 pick a light mode from LModeTypes; m_LightMode is read back from the imager
		/// after DoEvents.
		/// </summary>
		private void cboLightModeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboLightModeType.SelectedIndex < LightModes)
			{
				img.LightMode = LModeTypes [cboLightModeType.SelectedIndex].LMType;
			}
			Application.DoEvents();
			m_LightMode = img.LightMode;
		}


		/// <summary>
		/// Unlike most handlers, m_IllumLevel comes from the track bar, not from the imager.
		/// </summary>
		private void tbIllumLevel_ValueChanged(object sender, System.EventArgs e)
		{
			img.IllumLevel = tbIllumLevel.Value;
			m_IllumLevel = tbIllumLevel.Value;
			Application.DoEvents();
		}
			
		private void mnuEnhanceContrast_Click(object sender, System.EventArgs e)
		{
			mnuEnhanceContrast.Checked = !mnuEnhanceContrast.Checked;

			img.EnhanceContrast = mnuEnhanceContrast.Checked;		
			m_EnhanceContrast = img.EnhanceContrast;
			Application.DoEvents();
		}
	
		/// <summary>
		/// Turns the aimer on or off to match the toggled check. The flashing option is enabled
		/// only while the aimer is on.
		/// </summary>
		private void mnuAimerOn_Click(object sender, System.EventArgs e)
		{
			mnuAimerOn.Checked = !mnuAimerOn.Checked;

			img.SetAimerOn = mnuAimerOn.Checked;
			mnuAimerFlashing.Enabled = mnuAimerOn.Checked;
			Application.DoEvents();
			m_AimerON = mnuAimerOn.Checked;
		}
	
		/// <summary>
		/// A checked item means ITCAfmAlwaysOn and an unchecked item means ITCAfmAuto.
		/// m_AimerFlashing is read from the imager after the attempt, so if the set throws, it
		/// keeps the mode the imager still reports.
		/// </summary>
		private void mnuAimerFlashing_Click(object sender, System.EventArgs e)
		{
			mnuAimerFlashing.Checked = !mnuAimerFlashing.Checked;
			try
			{
				if(mnuAimerFlashing.Checked)
				{
					img.AimerFlashing = Imager.AimerFlashingMode.ITCAfmAlwaysOn;
				}
				else
				{
					img.AimerFlashing = Imager.AimerFlashingMode.ITCAfmAuto;
				}
			}
			catch(ImagerException ex)
			{
				MessageBox.Show("ImagerException in AimerFlashing \r\n" + ex.Message );
			}
			Application.DoEvents(); 
			m_AimerFlashing = img.AimerFlashing;
		}
	
		/// <summary>
		/// Switches illumination to match the toggled check. When it is turned on, the current
		/// track bar level is applied again and the level and flashing controls are enabled; when
		/// it is off, they are disabled.
		/// </summary>
		private void mnuIlluminationON_Click(object sender, System.EventArgs e)
		{
			mnuIlluminationON.Checked = !mnuIlluminationON.Checked;

			img.SetIllumOn = mnuIlluminationON.Checked;
			Application.DoEvents();
			m_IlluminationOn = mnuIlluminationON.Checked;

			if(mnuIlluminationON.Checked)
			{
				img.IllumLevel = tbIllumLevel.Value;
				tbIllumLevel.Enabled = true;
				mnuIlluminationFlashing.Enabled = true;
			}
			else
			{
				tbIllumLevel.Enabled = false;
				mnuIlluminationFlashing.Enabled = false;
			}
		}
	
		/// <summary>
		/// A checked item means IllumFlashingMode.AlwaysOn and an unchecked item means Auto.
		/// m_IllumFlashing stores the imager's reported mode as an int.
		/// </summary>
		private void mnuIlluminationFlashing_Click(object sender, System.EventArgs e)
		{
			mnuIlluminationFlashing.Checked = !mnuIlluminationFlashing.Checked;
			try
			{
				if(mnuIlluminationFlashing.Checked)
				{
					img.IllumFlashing = Imager.IllumFlashingMode.AlwaysOn;
				}
				else
				{
					img.IllumFlashing = Imager.IllumFlashingMode.Auto;
				}
			}
			catch(ImagerException ex)
			{
				MessageBox.Show("ImagerException in IllumFlashing \r\n" + ex.Message );

			}
			Application.DoEvents();
			m_IllumFlashing = (int)img.IllumFlashing;

		}
	
		/// <summary>
		/// Applies the selected preset and then reloads all controls from the imager with
		/// UpdateGUI. For example, index 2 applies preset 2, while index 4 ("None") applies nothing
		/// but still refreshes the controls.
		/// </summary>
		private void cboPresetModes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int presetIndex = cboPresetModes.SelectedIndex;
			if(presetIndex < BarcodeModes)
			{
				img.Preset = (Intermec.DataCollection.Imager.PresetMode)presetIndex;
			}
			UpdateGUI();
			m_PresetMode = presetIndex;
		}
		
		/// <summary>
		/// Stops video while the modal help dialog is open and restores the check box state the
		/// user had before.
		/// </summary>
		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			bool VideoRunning = chkVideoRunning.Checked; 
			chkVideoRunning.Checked = false;

			imgHelp HelpForm = new imgHelp();
			HelpForm.ShowDialog();
			HelpForm.Dispose();

			// Restoring the check fires chkVideoRunning_CheckedChanged only if the value actually
			// changes, so video restarts only if it was running before.
			chkVideoRunning.Checked = VideoRunning;

		}
		/// <summary>
		/// The combo index is used directly as the LED status; for example, index 1, "AllDisabled",
		/// casts to enum value 1.
		/// </summary>
		private void cboIllumStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            img.IlluminationStatus = (Intermec.DataCollection.Imager.IllumLEDStatus)cboIllumStatus.SelectedIndex;
            m_IlluminationStatus = (Intermec.DataCollection.Imager.IllumLEDStatus)cboIllumStatus.SelectedIndex;
		}

		/// <summary>
		/// Rebuilds the imager at Sixteenth size. mnuResMid_Click and mnuResFull_Click do the same
		/// for Quarter and Full.
		/// </summary>
		private void mnuResLow_Click(object sender, System.EventArgs e)
		{
			// The menu check moves before the rebuild is attempted, so it shows the new choice
			// even if an exception is caught.
			UncheckAllRes();
			mnuResLow.Checked = true;
			try
			{
				img.VideoRunning = false;
                img.Dispose();
				Application.DoEvents();

                // The old imager is disposed before this one is built, so video is stopped and
                // pending messages drained first; video restarts only on an imager that was built.
                img = new Imager(ImagerBox, Imager.PictureResolutionSize.Sixteenth);
                m_PictureResolutionSize = Imager.PictureResolutionSize.Sixteenth;
				UpdateGUI();
				Application.DoEvents();
				img.VideoRunning = true;
			}
			catch(ImagerException ex)
			{
				MessageBox.Show("Imager Exception " + ex.Message + " in ChangeRes");
			}
			catch (SystemException ex)
			{
				MessageBox.Show("System Exception " + ex.Message + " in ChangeRes");

			}
			Application.DoEvents();
		}

		/// <summary>
		/// Clears all three resolution checks so the caller can check exactly one.
		/// </summary>
		private void UncheckAllRes()
		{
			mnuResLow.Checked = false;
			mnuResMid.Checked = false;
			mnuResFull.Checked = false;
		}
		/// <summary>
		/// Same steps as mnuResLow_Click at Quarter size; UpdateGUI runs after
		/// m_PictureResolutionSize is set, so the Medium item stays checked.
		/// </summary>
		private void mnuResMid_Click(object sender, System.EventArgs e)
		{
			UncheckAllRes();
			mnuResMid.Checked = true;
			try
			{
				img.VideoRunning = false;
                img.Dispose();
				Application.DoEvents();

                img = new Intermec.DataCollection.Imager(ImagerBox, Imager.PictureResolutionSize.Quarter);
                m_PictureResolutionSize = Imager.PictureResolutionSize.Quarter;
				UpdateGUI();
				Application.DoEvents();
				img.VideoRunning = true;
			}
			catch(Intermec.DataCollection.ImagerException ex)
			{ MessageBox.Show("Imager Exception " + ex.Message + " in ChangeRes");
			}
			catch (SystemException ex)
			{
				MessageBox.Show("System Exception " + ex.Message + " in ChangeRes");

			}
			Application.DoEvents();

		}

		/// <summary>
		/// Same steps as mnuResLow_Click at Full size, with DoEvents run before UpdateGUI rather
		/// than after.
		/// </summary>
		private void mnuResFull_Click(object sender, System.EventArgs e)
		{
			UncheckAllRes();
			mnuResFull.Checked = true;
			try
			{
				img.VideoRunning = false;
				img.Dispose();
				Application.DoEvents();

                img = new Imager(ImagerBox, Imager.PictureResolutionSize.Full);
                m_PictureResolutionSize = Imager.PictureResolutionSize.Full;
				Application.DoEvents();
				UpdateGUI();
				img.VideoRunning = true;
			}
			catch(Intermec.DataCollection.ImagerException ex)
			{ MessageBox.Show("Imager Exception " + ex.Message + " in ChangeRes");
			}
			catch (SystemException ex)
			{
				MessageBox.Show("System Exception " + ex.Message + " in ChangeRes");

			}
			Application.DoEvents();

		}

		/// <summary>
		/// Sets the display mode on ImagerBox, passes the same mode to the imager through its
		/// PictureBox cast, and records it. Normal and Center below do the same.
		/// </summary>
		private void mnuImgStretch_Click(object sender, System.EventArgs e)
		{
			UnCheckAllSizeModes();
			mnuImgStretch.Checked = true;

			ImagerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			((PictureBox)img).SizeMode = ImagerBox.SizeMode;
			m_SizeMode = ImagerBox.SizeMode;
		}

		private void UnCheckAllSizeModes()
		{
			mnuImgCenter.Checked = false;
			mnuImgNormal.Checked = false;
			mnuImgStretch.Checked = false;
		}
		private void mnuImgNormal_Click(object sender, System.EventArgs e)
		{
			UnCheckAllSizeModes();
			mnuImgNormal.Checked = true;
			ImagerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			((PictureBox)img).SizeMode = ImagerBox.SizeMode;
			m_SizeMode = ImagerBox.SizeMode;

		}

		private void mnuImgCenter_Click(object sender, System.EventArgs e)
		{
			UnCheckAllSizeModes();
			mnuImgCenter.Checked = true;
			ImagerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			((PictureBox)img).SizeMode = ImagerBox.SizeMode;
			m_SizeMode = ImagerBox.SizeMode;
		}

		/// <summary>
		/// Enabling always places the date and time at BottomLeft; a position chosen earlier
		/// through the Position dialog is not restored.
		/// </summary>
		private void mnuDateTimeEnable_Click(object sender, System.EventArgs e)
		{
			mnuDateTimeEnable.Checked = !mnuDateTimeEnable.Checked;
			if(mnuDateTimeEnable.Checked)
			{
				img.OnScreenDateTime = Imager.OnscreenDateTimePos.BottomLeft;
			}
			else
			{
				img.OnScreenDateTime = Imager.OnscreenDateTimePos.Disable;
			}
			m_OnscreenDateTimePos = img.OnScreenDateTime;
		}

		/// <summary>
		/// Opens the Position dialog without the center option and applies the chosen position
		/// however the dialog was closed; the date and time are then marked as enabled.
		/// </summary>
		private void mnuDateTimePos_Click(object sender, System.EventArgs e)
		{
			Position position = new Position();
			position.m_ShowCenterPos = false;
			position.ShowDialog();
			// The dialog's position value is cast directly to OnscreenDateTimePos, so Position's
			// numbering must match that enum.
			img.OnScreenDateTime = (Imager.OnscreenDateTimePos)position.m_position;
			m_OnscreenDateTimePos = img.OnScreenDateTime;
			mnuDateTimeEnable.Checked = true;
			position.Dispose();

		}
		
		/// <summary>
		/// Enabling shows the stored caption text at Center; disabling only sets the position to
		/// Disable and keeps the text.
		/// </summary>
		private void mnuCaptionEnabled_Click(object sender, System.EventArgs e)
		{
			mnuCaptionEnabled.Checked = !mnuCaptionEnabled.Checked;
			if(mnuCaptionEnabled.Checked)
			{
				img.OnScreenCaption = m_Caption;
				img.OnScreenCaptionPosition = Imager.OnscreenCaptionPos.Center;
			}
			else
			{
				img.OnScreenCaptionPosition = Imager.OnscreenCaptionPos.Disable;
			}
			m_CaptionPos = img.OnScreenCaptionPosition;
		}

		/// <summary>
		/// Passes the current caption into the Position dialog with the center option shown, then
		/// applies the returned position and text and marks the caption as enabled.
		/// </summary>
		private void mnuCaptionPos_Click(object sender, System.EventArgs e)
		{
			Position position = new Position();
			position.m_ShowCenterPos = true;
			position.m_CaptionText = m_Caption;
			position.ShowDialog();
			img.OnScreenCaptionPosition = (Imager.OnscreenCaptionPos)position.m_position;
			m_CaptionPos = img.OnScreenCaptionPosition;
            m_Caption = position.m_CaptionText;
            img.OnScreenCaption = m_Caption;

            mnuCaptionEnabled.Checked = true;
            position.Dispose();
		}

		/// <summary>
		/// Clears all three file-mode checks so the caller can check exactly one.
		/// </summary>
		private void UncheckAllFileModeTypes()
		{
			mnuFileModeBMP.Checked = false;
			mnuFileModeJPG.Checked = false;
			mnuFileModeRAW.Checked = false;
		}
		/// <summary>
		/// The file-mode handlers only record the format; mnuSave_Click reads m_FileModeType when a
		/// snapshot is saved.
		/// </summary>
		private void mnuFileModeJPG_Click(object sender, System.EventArgs e)
		{
			UncheckAllFileModeTypes();
			mnuFileModeJPG.Checked = true;

			m_FileModeType = Imager.FileModeType.ITCFileModeJPG;

		}

		private void mnuFileModeBMP_Click(object sender, System.EventArgs e)
		{
			UncheckAllFileModeTypes();
			mnuFileModeBMP.Checked = true;

			m_FileModeType = Imager.FileModeType.ITCFileModeBMP;
		}

		private void mnuFileModeRAW_Click(object sender, System.EventArgs e)
		{
			UncheckAllFileModeTypes();
			mnuFileModeRAW.Checked = true;

			m_FileModeType = Imager.FileModeType.ITCFileModeRAW;					
		}

		/// <summary>
		/// Writes the m_ fields, not values read from the imager, so each key holds what a handler
		/// or a load last stored there.
		/// </summary>
		private void mnuSettingsSave_Click(object sender, System.EventArgs e)
		{
			JalroRex.XMLINI.WriteInteger("AimerFlashingMode", (int)m_AimerFlashing);
			JalroRex.XMLINI.WriteInteger("FileModeType", (int)m_FileModeType);
			JalroRex.XMLINI.WriteInteger("Brightness", m_Brightness);
			JalroRex.XMLINI.WriteBOOL   ("AimerON", m_AimerON);
			JalroRex.XMLINI.WriteString ("Caption", m_Caption);
			JalroRex.XMLINI.WriteInteger("CaptionPos", (int)m_CaptionPos);
			JalroRex.XMLINI.WriteInteger("DateTimePos", (int)m_OnscreenDateTimePos);
			JalroRex.XMLINI.WriteBOOL   ("EnhanceContrast", m_EnhanceContrast);
			JalroRex.XMLINI.WriteBOOL   ("FlipPicture", m_FlipPicture);
			JalroRex.XMLINI.WriteInteger("IllumFlashing", m_IllumFlashing);
			JalroRex.XMLINI.WriteBOOL   ("IlluminationOn", m_IlluminationOn);
			JalroRex.XMLINI.WriteInteger("IlluminationStatus", (int)m_IlluminationStatus);
			JalroRex.XMLINI.WriteInteger("IlluminationLevel", m_IllumLevel);
			JalroRex.XMLINI.WriteInteger("ImagerModeType", (int)m_ImagerMode);
			JalroRex.XMLINI.WriteInteger("LightGoal", m_LightGoal);
			JalroRex.XMLINI.WriteInteger("LightMode", (int)m_LightMode);
			JalroRex.XMLINI.WriteBOOL   ("MirrorPicture", m_MirrorPicture);
			JalroRex.XMLINI.WriteInteger("PictureResolutionSize", (int)m_PictureResolutionSize);
			JalroRex.XMLINI.WriteInteger("SizeMode", (int)m_SizeMode);
			JalroRex.XMLINI.WriteBOOL   ("OnScreenInfo", m_OnScreenInfo);
			// The imager mode is written under two keys, "ImagerModeType" and "ImagerMode", and
			// the load reads both.
			JalroRex.XMLINI.WriteInteger("ImagerMode", (int)m_ImagerMode);
		}

		/// <summary>
		/// Reads every setting with a default for missing keys, rebuilds the imager at the loaded
		/// resolution, applies the settings, then resyncs the controls.
		/// </summary>
		private void mnuSettingsLoad_Click(object sender, System.EventArgs e)
		{
               
			// Stored integers are cast straight to the enum types, and each call's second argument
			// is the value used when the key is absent.
			m_AimerFlashing = (Imager.AimerFlashingMode)JalroRex.XMLINI.ReadInteger("AimerFlashingMode",(int)Imager.AimerFlashingMode.ITCAfmAlwaysOn);
			m_FileModeType = (Imager.FileModeType)JalroRex.XMLINI.ReadInteger("FileModeType", (int)Imager.FileModeType.ITCFileModeBMP);
			m_Brightness = JalroRex.XMLINI.ReadInteger("Brightness", 127);
			m_AimerON = JalroRex.XMLINI.ReadBOOL("AimerON", false);
			m_Caption = JalroRex.XMLINI.ReadString("Caption", "ScanDemo");
			m_CaptionPos = (Imager.OnscreenCaptionPos)JalroRex.XMLINI.ReadInteger("CaptionPos", (int)Imager.OnscreenCaptionPos.Disable);
			m_OnscreenDateTimePos = (Imager.OnscreenDateTimePos)JalroRex.XMLINI.ReadInteger("DateTimePos", (int)Imager.OnscreenDateTimePos.Disable);
			m_EnhanceContrast = JalroRex.XMLINI.ReadBOOL("EnhanceContrast", true);
			m_FlipPicture = JalroRex.XMLINI.ReadBOOL("FlipPicture", false);
			m_IllumFlashing = JalroRex.XMLINI.ReadInteger("IllumFlashing", (int)IllumFlashingMode.AlwaysOn);
			m_IlluminationOn = JalroRex.XMLINI.ReadBOOL("IlluminationOn", true);
			m_IlluminationStatus = (Imager.IllumLEDStatus)JalroRex.XMLINI.ReadInteger("IlluminationStatus", (int)Imager.IllumLEDStatus.AllEnabled);
			m_IllumLevel = JalroRex.XMLINI.ReadInteger("IlluminationLevel", 7);
			m_ImagerMode = (Imager.ImagerModeType)JalroRex.XMLINI.ReadInteger("ImagerModeType", (int)Imager.ImagerModeType.ITCModeStandard);
			m_LightGoal = JalroRex.XMLINI.ReadInteger("LightGoal", 128);
			m_LightMode = (Imager.ImagerLightModeType)JalroRex.XMLINI.ReadInteger("LightMode", (int)Imager.ImagerLightModeType.ITCLmIllumLedPriority);
			m_MirrorPicture = JalroRex.XMLINI.ReadBOOL("MirrorPicture", false);
			m_PictureResolutionSize = (Imager.PictureResolutionSize)JalroRex.XMLINI.ReadInteger("PictureResolutionSize", (int)Imager.PictureResolutionSize.Quarter);
			m_SizeMode = (PictureBoxSizeMode)JalroRex.XMLINI.ReadInteger("SizeMode", (int)PictureBoxSizeMode.StretchImage);
			m_OnScreenInfo = JalroRex.XMLINI.ReadBOOL("OnScreenInfo", false);
			// Read after "ImagerModeType", so this value is the one that is finally kept in
			// m_ImagerMode.
			m_ImagerMode = (Imager.ImagerModeType)JalroRex.XMLINI.ReadInteger("ImagerMode", (int)Imager.ImagerModeType.ITCModeStandard);
			// Resolution is passed only to the Imager constructor, so a new instance is built for
			// it. Video is stopped and the old imager disposed first.
			img.VideoRunning = false;
			img.Dispose();
			img = new Imager(ImagerBox, m_PictureResolutionSize);
			ApplySettings();
			UpdateGUI();
			img.VideoRunning = chkVideoRunning.Checked;
		
		}

		/// <summary>
		/// Pushes every m_ field onto the current imager. Resolution is not set here because it was
		/// given when the imager was built, and the reverse-colors draw mode is not part of the
		/// stored settings.
		/// </summary>
		private void ApplySettings()
		{
			img.AimerFlashing = m_AimerFlashing;
			img.Brightness = m_Brightness; 
			img.EnhanceContrast = m_EnhanceContrast;
			img.FlipPicture = m_FlipPicture;
			img.IllumFlashing = (Imager.IllumFlashingMode)m_IllumFlashing;
			img.IlluminationStatus = m_IlluminationStatus;
			img.IllumLevel = m_IllumLevel;
			img.ImagerMode = m_ImagerMode;
			img.LightGoal = m_LightGoal;
			img.LightMode = m_LightMode;
			img.MirrorPicture = m_MirrorPicture;
			img.OnScreenCaption = m_Caption;
			img.OnScreenCaptionPosition = m_CaptionPos;
			img.OnScreenDateTime = m_OnscreenDateTimePos;
			img.OnScreenDateTime = m_OnscreenDateTimePos;
			img.OnScreenInfo = m_OnScreenInfo;
			img.SetAimerOn = m_AimerON;
			img.SetIllumOn = m_IlluminationOn;
			((PictureBox)img).SizeMode = m_SizeMode;
			img.ImagerMode = m_ImagerMode;


		}
		#endregion 
	}

		

}
