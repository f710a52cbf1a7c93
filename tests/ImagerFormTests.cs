/*
 * Drives the Imager screen through its own controls and menu items, reaching its private fields by
 * reflection, and checks the Imager settings that result. xUnit makes a new instance for each
 * test, so each test shows a fresh form, and Dispose releases that form's Imager so the next one
 * can open the device, which allows only one Imager at a time. A modal dialog is answered by a
 * timer that is armed before the click that opens it. It finds the next visible form other than
 * the screen and hands it to a delegate. Imager settings are static and outlive each form, so
 * tests compare against values they read first or set themselves.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Intermec.DataCollection;
using Xunit;

namespace ScanDemo.Tests
{
	/// <summary>
	/// The Imager screen as the program shows it, driven through its own controls and menus.
	/// </summary>
	public class ImagerFormTests : IDisposable
	{
		ImagerForm m_Form = new ImagerForm();

		public ImagerFormTests()
		{
			m_Form.Show();
		}

		/// <summary>
		/// Disposing the Imager clears its one-holder slot; without this the next test's form would
		/// meet "Imager busy".
		/// </summary>
		public void Dispose()
		{
			Img.Dispose();
			m_Form.Dispose();
		}

		/// <summary>
		/// GetType gives the runtime type, and a wrong name makes GetField return null, so GetValue
		/// then throws NullReferenceException.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		T Get<T>(string name)
		{
			return Field<T>(m_Form, name);
		}

		void Click(string item)
		{
			// PerformClick runs the form's Click handler synchronously, as a tap would.
			Get<MenuItem>(item).PerformClick();
		}

		// Hands the next modal form that is shown to answer
		void Answer(Action<Form> answer)
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
			// dialog's own message loop and may touch that form.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach(Form form in Application.OpenForms)
				{
					if(form != m_Form && form.Visible)
					{
						// The timer is disposed before answer runs, so at most one form is handed
						// over even if answer opens another.
						timer.Dispose();
						answer(form);
						return;
					}
				}
			};
			timer.Start();
		}

		// Clicks a menu item whose handler shows a modal form, and hands that form to answer
		void ClickModal(string item, Action<Form> answer)
		{
			// Answer must be armed first, because Click does not return until the modal form
			// closes.
			Answer(answer);
			Click(item);
		}

		// Turns a check item on through its click, where it is off
		void Check(string item)
		{
			// Clicking only when unchecked makes this repeatable, given that the handler toggles
			// the check mark.
			if(!Get<MenuItem>(item).Checked)
				Click(item);
		}

		Imager Img
		{
			// The field is read on each use, so after a resolution change or a settings load this
			// returns the rebuilt Imager.
			get { return Get<Imager>("img"); }
		}

		void Pump(int milliseconds)
		{
			// DoEvents lets the preview timer tick at its 200 ms interval, so 500 ms gives about
			// two frames; Sleep keeps the loop from spinning.
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while(DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		[Fact]
		public void StartShowsTheImagerSettingsAndRunsThePreview()
		{
			Assert.Equal(100, Get<TrackBar>("tbBrightness").Value);
			Assert.Equal(100, Get<TrackBar>("tbLighGoal").Value);
			Assert.Equal(Imager.ImagerLightModeType.ITCLmIllumLedPriority, Img.LightMode);
			Assert.Equal("LedMode", Get<ComboBox>("cboLightModeType").SelectedItem);
			Assert.Equal("AimerDisabled", Get<ComboBox>("cboIllumStatus").SelectedItem);
			Assert.Equal("None", Get<ComboBox>("cboPresetModes").SelectedItem);
			Assert.True(Get<MenuItem>("mnuResLow").Checked);
			Assert.True(Get<MenuItem>("mnuFileModeJPG").Checked);
			Assert.True(Img.VideoRunning);
			PictureBox box = Get<PictureBox>("ImagerBox");
			Pump(500);
			Image first = box.Image;
			// Each tick puts a new bitmap in the box and disposes the old one. A different
			// reference after another 500 ms therefore shows the preview kept running.
			Pump(500);
			Assert.NotNull(first);
			Assert.NotSame(first, box.Image);
		}

		[Fact]
		public void StartEndsWithAMessageWhenTheImagerIsBusy()
		{
			// The form's Imager is released and another one takes the device, so the Imager built
			// by the screen that Main starts is refused with ImagerException.
			Img.Dispose();
			Imager other = new Imager(new PictureBox(), Imager.PictureResolutionSize.Sixteenth);
			string shown = null;
			// The message is modal inside Main, so it is answered by the timer and its caption is
			// kept for the assert.
			Answer(delegate(Form message)
			{
				shown = message.Text;
				message.Close();
			});
			try
			{
				typeof(ImagerForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			finally
			{
				// Released in finally so later tests can open the device even if Main throws.
				other.Dispose();
			}
			Assert.Equal("Error in Imager Control", shown);
		}
	
		[Fact]
		public void SlidersSetTheImager()
		{
			Get<TrackBar>("tbBrightness").Value = 200;
			Get<TrackBar>("tbLighGoal").Value = 30;
			// IllumLevel goes through ITCSetIllumLevel and ITCGetIllumLevel rather than a static
			// field, so this checks the slider reaches the native call.
			Get<TrackBar>("tbIllumLevel").Value = 12;
			Assert.Equal(200, Img.Brightness);
			Assert.Equal(30, Img.LightGoal);
			Assert.Equal(12, Img.IllumLevel);
			// Setting the level behind the form's back and calling the private UpdateGUI shows
			// that the form copies device values into its controls.
			Img.IllumLevel = 3;
			typeof(ImagerForm).GetMethod("UpdateGUI", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Form, null);
			Assert.Equal(3, Get<TrackBar>("tbIllumLevel").Value);
		}

		[Fact]
		public void CheckBoxesSetVideoAndImagerMode()
		{
			// Setting Checked raises CheckedChanged, which runs the form's handler without a
			// click.
			Get<CheckBox>("chkVideoRunning").Checked = false;
			Assert.False(Img.VideoRunning);
			Get<CheckBox>("chkVideoRunning").Checked = true;
			Assert.True(Img.VideoRunning);
			Get<CheckBox>("chkBarcodeMode").Checked = true;
			Assert.Equal(Imager.ImagerModeType.ITCModeBarcode, Img.ImagerMode);
			Get<CheckBox>("chkBarcodeMode").Checked = false;
			Assert.Equal(Imager.ImagerModeType.ITCModeStandard, Img.ImagerMode);
		}

		[Fact]
		public void CombosSetLightModeAndLedStatus()
		{
			// Index 1 gives LED priority and index 0 gives light priority; index 3 of the LED list
			// gives AimerAndIllumDisabled, so both lists follow their enum order.
			Get<ComboBox>("cboLightModeType").SelectedIndex = 1;
			Assert.Equal(Imager.ImagerLightModeType.ITCLmIllumLedPriority, Img.LightMode);
			Get<ComboBox>("cboLightModeType").SelectedIndex = 0;
			Assert.Equal(Imager.ImagerLightModeType.ITCLmLightPrioirty, Img.LightMode);
			Get<ComboBox>("cboIllumStatus").SelectedIndex = 3;
			Assert.Equal(Imager.IllumLEDStatus.AimerAndIllumDisabled, Img.IlluminationStatus);
		}

		[Fact]
		public void PresetRefreshesTheControlsAndNoneLeavesTheImager()
		{
			// Index 3 must move brightness away from 100, and the sliders must follow the Imager's
			// new goal and brightness.
			Get<ComboBox>("cboPresetModes").SelectedIndex = 3;
			Assert.Equal(Img.LightGoal, Get<TrackBar>("tbLighGoal").Value);
			Assert.Equal(Img.Brightness, Get<TrackBar>("tbBrightness").Value);
			Assert.NotEqual(100, Img.Brightness);
			Get<TrackBar>("tbBrightness").Value = 50;
			// Index 4 is None, so choosing it applies no group: brightness stays at the 50 set
			// just before, and only m_PresetMode records the choice.
			Get<ComboBox>("cboPresetModes").SelectedIndex = 4;
			Assert.Equal(50, Img.Brightness);
			Assert.Equal(4, m_Form.m_PresetMode);
		}

		[Fact]
		public void ImageItemsToggle()
		{
			// The starting values are read first, because static settings may be left either way
			// by earlier tests.
			bool info = Img.OnScreenInfo, flip = Img.FlipPicture, mirror = Img.MirrorPicture, contrast = Img.EnhanceContrast;
			Click("mnuOnScreenInfo");
			Click("menuItemFlipImage");
			Click("menuItemMirrorImage");
			Click("mnuEnhanceContrast");
			Assert.True(Img.OnScreenInfo != info && Img.FlipPicture != flip && Img.MirrorPicture != mirror && Img.EnhanceContrast != contrast);
			Assert.Equal(!flip, Get<MenuItem>("menuItemFlipImage").Checked);
			// A second click turns both the setting and its check mark back.
			Click("menuItemFlipImage");
			Assert.Equal(flip, Img.FlipPicture);
			Assert.Equal(flip, Get<MenuItem>("menuItemFlipImage").Checked);
		}

		[Fact]
		public void PictureDisplaySetsTheSizeMode()
		{
			Click("mnuImgStretch");
			Assert.Equal(PictureBoxSizeMode.StretchImage, Get<PictureBox>("ImagerBox").SizeMode);
			Click("mnuImgCenter");
			Assert.Equal(PictureBoxSizeMode.CenterImage, Get<PictureBox>("ImagerBox").SizeMode);
			// The picture display items act as a radio group: checking centre clears stretch.
			Assert.True(Get<MenuItem>("mnuImgCenter").Checked);
			Assert.False(Get<MenuItem>("mnuImgStretch").Checked);
		}

		[Fact]
		public void DateTimeEnablesAndMovesWithoutCentrePlaces()
		{
			ClickModal("mnuDateTimePos", delegate(Form position)
			{
				// Date and time has no centre place, so its dialog disables that option. Upper
				// right is 3 in its numbering: 1 lower right, 2 lower left, 3 upper right, 4 upper
				// left.
				Assert.False(Field<RadioButton>(position, "optCenter").Enabled);
				Field<RadioButton>(position, "optUpperRight").Checked = true;
				Field<Button>(position, "btnOK").PerformClick();
			});
			Assert.Equal(3, (int)Img.OnScreenDateTime);
			// Disabling gives Disable, and enabling again gives BottomLeft (2), not the 3 chosen
			// in the dialog.
			Click("mnuDateTimeEnable");
			Assert.Equal(Imager.OnscreenDateTimePos.Disable, Img.OnScreenDateTime);
			Click("mnuDateTimeEnable");
			Assert.Equal(Imager.OnscreenDateTimePos.BottomLeft, Img.OnScreenDateTime);
		}

		[Fact]
		public void CaptionEnablesAndTakesPositionAndText()
		{
			ClickModal("mnuCaptionPos", delegate(Form position)
			{
				// The caption dialog opens with "ScanDemo". Upper right is 4 in the caption
				// numbering, which runs 1 lower right to 7 centre.
				Assert.Equal("ScanDemo", Field<TextBox>(position, "txtCaption").Text);
				Field<RadioButton>(position, "optUpperRight").Checked = true;
				Field<TextBox>(position, "txtCaption").Text = "Dock 7";
				Field<Button>(position, "btnOK").PerformClick();
			});
			Assert.Equal(4, (int)Img.OnScreenCaptionPosition);
			Assert.Equal("Dock 7", Img.OnScreenCaption);
			Click("mnuCaptionEnabled");
			Assert.Equal(Imager.OnscreenCaptionPos.Disable, Img.OnScreenCaptionPosition);
			// Enabling again gives Center (7), and the caption text chosen earlier is kept.
			Click("mnuCaptionEnabled");
			Assert.Equal(Imager.OnscreenCaptionPos.Center, Img.OnScreenCaptionPosition);
			Assert.Equal("Dock 7", Img.OnScreenCaption);
			Click("menuItemReverseColors");
			Assert.Equal(Imager.OnscreenDrawModeType.ITCModeReverse, Img.OnScreenDrawMode);
			Click("menuItemReverseColors");
			Assert.Equal(Imager.OnscreenDrawModeType.ITCModeNormal, Img.OnScreenDrawMode);
		}

		[Fact]
		public void AimerOffDisablesItsFlashing()
		{
			// The flashing mode is read first because it is static; the test only checks that a
			// click changes it.
			Imager.AimerFlashingMode flashing = Img.AimerFlashing;
			Click("mnuAimerFlashing");
			Assert.NotEqual(flashing, Img.AimerFlashing);
			Click("mnuAimerOn");
			Assert.False(Img.SetAimerOn);
			// With the aimer off, its flashing item is greyed out, and switching the aimer on
			// enables it again.
			Assert.False(Get<MenuItem>("mnuAimerFlashing").Enabled);
			Click("mnuAimerOn");
			Assert.True(Img.SetAimerOn && Get<MenuItem>("mnuAimerFlashing").Enabled);
		}

		[Fact]
		public void IlluminationOffDisablesLevelAndFlashing()
		{
			Imager.IllumFlashingMode flashing = Img.IllumFlashing;
			Click("mnuIlluminationFlashing");
			Assert.NotEqual(flashing, Img.IllumFlashing);
			Click("mnuIlluminationON");
			Assert.False(Img.SetIllumOn);
			// With illumination off, both the level slider and the flashing item are disabled.
			Assert.False(Get<TrackBar>("tbIllumLevel").Enabled || Get<MenuItem>("mnuIlluminationFlashing").Enabled);
			Click("mnuIlluminationON");
			Assert.True(Img.SetIllumOn && Get<TrackBar>("tbIllumLevel").Enabled && Get<MenuItem>("mnuIlluminationFlashing").Enabled);
		}

		[Fact]
		public void ResolutionRebuildsTheImager()
		{
			Imager before = Img;
			// The new Imager can only be built once the old one has released the device, since the
			// constructor refuses while another holds it.
			Click("mnuResFull");
			Assert.NotSame(before, Img);
			Assert.True(Img.VideoRunning);
			Assert.True(Get<MenuItem>("mnuResFull").Checked);
			Assert.False(Get<MenuItem>("mnuResLow").Checked);
			Pump(500);
			// Full resolution gives 640 by 480 frames once the preview has ticked.
			Assert.Equal(640, Get<PictureBox>("ImagerBox").Image.Width);
		}

		// Saves in the given file mode, closes the message and returns the file written
		string Save(string mode, string extension)
		{
			Click(mode);
			// Start is set a second back to allow for file times coarser than the clock.
			DateTime start = DateTime.Now.AddSeconds(-1);
			ClickModal("mnuSave", delegate(Form message)
			{
				message.Close();
			});
			// The newest img file of this extension is chosen by write time, starting from the
			// last listed, because GetFiles gives no order.
			string[] files = System.IO.Directory.GetFiles("\\My Documents\\My Pictures", "img*" + extension);
			string file = files[files.Length - 1];
			foreach(string name in files)
				if(System.IO.File.GetLastWriteTime(name) > System.IO.File.GetLastWriteTime(file))
					file = name;
			Assert.True(System.IO.File.GetLastWriteTime(file) >= start);
			return file;
		}

		[Fact]
		public void SaveWritesEachFileMode()
		{
			// The clock is put at two in the morning, an hour that needs its zero in the name
			string zone = Environment.GetEnvironmentVariable("TZ");
			// This gives the hours to add to UTC to reach 02, folded into -11..12. Example: UTC 10
			// gives 16, folded to -8, giving TZ "Etc/GMT+8". Etc names invert the sign, so that
			// zone is UTC-8, where the local hour is 02. UTC 23 gives 3, so "Etc/GMT-3" is UTC+3,
			// again 02.
			int offset = (26 - DateTime.UtcNow.Hour) % 24;
			offset = (offset > 12 ? offset - 24 : offset);
			Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
			// Cached zone data is cleared so later local-time reads use the new TZ.
			TimeZoneInfo.ClearCachedData();
			// The preview is stopped first, to check that saving leaves video in the state it
			// found.
			Get<CheckBox>("chkVideoRunning").Checked = false;
			string file = Save("mnuFileModeJPG", ".jpg");
			// ParseExact needs HH, so an hour written as "2" instead of "02" would fail here. The
			// time must also fall within five seconds before now.
			Assert.InRange(DateTime.ParseExact(System.IO.Path.GetFileNameWithoutExtension(file), "'img'yyyyMMddHHmmss", null), DateTime.Now.AddSeconds(-5), DateTime.Now);
			// The zone is restored right after the name check, before the file is inspected.
			Environment.SetEnvironmentVariable("TZ", zone);
			TimeZoneInfo.ClearCachedData();
			using(Image jpg = Image.FromStream(System.IO.File.OpenRead(file)))
			{
				Assert.True(jpg.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg));
				// The first save comes out 160 pixels wide; the BMP save below, made with video
				// running, comes out 320 wide.
				Assert.Equal(160, jpg.Width);
			}
			Assert.False(Img.VideoRunning);
			Get<CheckBox>("chkVideoRunning").Checked = true;
			using(Image bmp = Image.FromStream(System.IO.File.OpenRead(Save("mnuFileModeBMP", ".bmp"))))
			{
				Assert.True(bmp.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp));
				Assert.Equal(320, bmp.Width);
			}
			Assert.True(Get<MenuItem>("mnuFileModeBMP").Checked && !Get<MenuItem>("mnuFileModeJPG").Checked);
			// RAW is one grey byte per pixel with no header, so a 320 by 240 picture is 76800
			// bytes.
			Assert.Equal(320 * 240, new System.IO.FileInfo(Save("mnuFileModeRAW", ".raw")).Length);
			// Saving with video running leaves it running, as the JPG save left it stopped.
			Assert.True(Img.VideoRunning);
		}

		[Fact]
		public void ViewerStopsTheVideo()
		{
			// The viewer stops the preview and clears the check box that shows it.
			Click("mnuViewer");
			Assert.False(Get<CheckBox>("chkVideoRunning").Checked);
			Assert.False(Img.VideoRunning);
		}

		[Fact]
		public void HelpOpensModallyAndVideoReturns()
		{
			Form help = null;
			ClickModal("mnuHelp", delegate(Form form)
			{
				help = form;
				// While help is open the preview is stopped. Closing help through its OK item
				// starts it again.
				Assert.False(Img.VideoRunning);
				Field<MenuItem>(form, "mnuOK").PerformClick();
			});
			Assert.IsType<imgHelp>(help);
			Assert.True(Img.VideoRunning);
		}

		[Fact]
		public void CloseSwitchesOffAndEnds()
		{
			// The Imager is taken before the click, because closing disposes the form.
			Imager img = Img;
			Click("mnuClose");
			Assert.False(img.SetAimerOn || img.SetIllumOn || img.VideoRunning);
			Assert.True(m_Form.IsDisposed);
		}

		/// <summary>
		/// Sets a spread of values, saves them, changes each one, loads, and checks that the
		/// Imager, menus, lists and slider come back.
		/// </summary>
		[Fact]
		public void SettingsLoadBringsBackWhatWasSaved()
		{
			Get<ComboBox>("cboPresetModes").SelectedIndex = 0;
			Check("menuItemFlipImage");
			Check("menuItemMirrorImage");
			Check("mnuOnScreenInfo");
			Check("mnuEnhanceContrast");
			Get<ComboBox>("cboIllumStatus").SelectedIndex = 1;
			Get<CheckBox>("chkBarcodeMode").Checked = true;
			ClickModal("mnuDateTimePos", delegate(Form position)
			{
				Field<RadioButton>(position, "optLowerRight").Checked = true;
				Field<Button>(position, "btnOK").PerformClick();
			});
			ClickModal("mnuCaptionPos", delegate(Form position)
			{
				Field<RadioButton>(position, "optUpperCenter").Checked = true;
				Field<TextBox>(position, "txtCaption").Text = "Gate";
				Field<Button>(position, "btnOK").PerformClick();
			});
			Get<TrackBar>("tbIllumLevel").Value = 11;
			Get<TrackBar>("tbBrightness").Value = 180;
			Click("mnuImgStretch");
			Click("mnuAimerFlashing");
			// The aimer flashing mode is captured after the click, since its starting value
			// depends on earlier tests.
			Imager.AimerFlashingMode aimerFlashing = Img.AimerFlashing;
			Click("mnuSettingsSave");
			Click("mnuAimerFlashing");
			Click("menuItemFlipImage");
			Click("menuItemMirrorImage");
			Click("mnuOnScreenInfo");
			Click("mnuEnhanceContrast");
			Get<ComboBox>("cboIllumStatus").SelectedIndex = 0;
			Get<CheckBox>("chkBarcodeMode").Checked = false;
			Click("mnuDateTimeEnable");
			Click("mnuCaptionEnabled");
			Get<TrackBar>("tbIllumLevel").Value = 2;
			Get<TrackBar>("tbBrightness").Value = 20;
			Click("mnuImgNormal");
			Click("mnuIlluminationFlashing");
			Click("mnuSettingsLoad");
			// Auto is expected because illumination flashing is otherwise left as the preset
			// chosen at the start set it before the save.
			Assert.Equal(Imager.IllumFlashingMode.Auto, Img.IllumFlashing);
			Assert.Equal(aimerFlashing, Img.AimerFlashing);
			Assert.True(Img.FlipPicture && Img.MirrorPicture && Img.OnScreenInfo && Img.EnhanceContrast);
			Assert.Equal(Imager.IllumLEDStatus.AllDisabled, Img.IlluminationStatus);
			Assert.Equal(Imager.ImagerModeType.ITCModeBarcode, Img.ImagerMode);
			foreach(string item in new string[] { "menuItemFlipImage", "menuItemMirrorImage", "mnuOnScreenInfo", "mnuEnhanceContrast", "mnuDateTimeEnable", "mnuCaptionEnabled" })
				Assert.True(Get<MenuItem>(item).Checked, item);
			Assert.Equal("AllDisabled", Get<ComboBox>("cboIllumStatus").SelectedItem);
			Assert.True(Get<CheckBox>("chkBarcodeMode").Checked);
			// Lower right is 1 in the date numbering and upper centre is 6 in the caption
			// numbering.
			Assert.Equal(1, (int)Img.OnScreenDateTime);
			Assert.Equal(6, (int)Img.OnScreenCaptionPosition);
			Assert.Equal("Gate", Img.OnScreenCaption);
			Assert.Equal(11, Get<TrackBar>("tbIllumLevel").Value);
			Assert.Equal(180, Get<TrackBar>("tbBrightness").Value);
			Assert.Equal(PictureBoxSizeMode.StretchImage, Get<PictureBox>("ImagerBox").SizeMode);
			Assert.True(Get<MenuItem>("mnuImgStretch").Checked);
			// XMLINI keeps one element per key in Settings.xml in the program folder, so each
			// saved key shows as an opening tag.
			string settings = System.IO.File.ReadAllText(System.IO.Path.Combine(JalroRex.API.GetLoadPath(), "Settings.xml"));
			foreach(string key in new string[] { "FlipPicture", "MirrorPicture", "OnScreenInfo", "DateTimePos", "CaptionPos", "IlluminationLevel", "SizeMode" })
				Assert.Contains("<" + key + ">", settings);
		}

		[Fact]
		public void SettingsLoadKeepsAimerAndIlluminationWithTheirItems()
		{
			Click("mnuSettingsSave");
			Click("mnuSettingsLoad");
			Assert.True(Img.SetAimerOn && Img.SetIllumOn);
			Click("mnuAimerOn");
			Click("mnuIlluminationON");
			Click("mnuSettingsSave");
			Click("mnuAimerOn");
			Click("mnuIlluminationON");
			Click("mnuSettingsLoad");
			// With both saved off, loading also disables the items that depend on them.
			Assert.False(Img.SetAimerOn || Img.SetIllumOn);
			Assert.False(Get<MenuItem>("mnuAimerFlashing").Enabled || Get<TrackBar>("tbIllumLevel").Enabled || Get<MenuItem>("mnuIlluminationFlashing").Enabled);
		}

		[Fact]
		public void SettingsLoadBuildsTheImagerAtTheSavedResolution()
		{
			Click("mnuResFull");
			Click("mnuSettingsSave");
			Click("mnuResLow");
			Click("mnuSettingsLoad");
			// Loading rebuilds the Imager at the saved full resolution, with video running.
			Assert.True(Get<MenuItem>("mnuResFull").Checked && Img.VideoRunning);
			Pump(500);
			Assert.Equal(640, Get<PictureBox>("ImagerBox").Image.Width);
		}

		[Fact]
		public void SettingsLoadResetsALightGoalTheSliderCannotShow()
		{
			Click("mnuSettingsSave");
			// The saved LightGoal element is replaced by 256 after the save. Loading must bring
			// back 127 on both the Imager and the slider.
			JalroRex.XMLINI.WriteInteger("LightGoal", 256);
			Click("mnuSettingsLoad");
			Assert.Equal(127, Img.LightGoal);
			Assert.Equal(127, Get<TrackBar>("tbLighGoal").Value);
		}
	}
}
