// Stand-in for Intermec.DataCollection, the imager device's .NET library. It keeps the settings
// that the program sets, as the device does across Imagers, draws a generated scene into the
// picture box while video runs and writes snapshots; the illumination level is held by the
// ITCImager.DLL stand-in.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Intermec.DataCollection
{
	public class ImagerException : Exception
	{
		public ImagerException(string message) : base(message)
		{
		}
	}

	public class Imager
	{
		public enum PictureResolutionSize
		{
			Full = 4,
			Quarter = 5,
			Sixteenth = 6
		}
		public enum FileModeType { ITCFileModeJPG, ITCFileModeBMP, ITCFileModeRAW }
		public enum ImagerLightModeType { ITCLmLightPrioirty, ITCLmIllumLedPriority }
		public enum ImagerModeType { ITCModeStandard, ITCModeBarcode }
		public enum AimerFlashingMode { ITCAfmAlwaysOn, ITCAfmAuto }
		public enum IllumFlashingMode
		{
			AlwaysOn = 0,
			Auto = 1
		}
		public enum IllumLEDStatus { AllEnabled, AllDisabled, AimerDisabled, AimerAndIllumDisabled }
		public enum PresetMode { Standard_1D_Only, Standard_1D_2D, BrightEnvironment_1D_2D, ReflectiveSurface_1D_2D }
		// Numbered as the Position dialog's tags: 1 lower right, 2 lower left, 3 lower centre,
		// 4 upper right, 5 upper left, 6 upper centre, 7 centre
		public enum OnscreenCaptionPos
		{
			Disable = 0,
			Center = 7
		}
		// Numbered as the Position dialog without centre places: 1 lower right, 2 lower left,
		// 3 upper right, 4 upper left
		public enum OnscreenDateTimePos
		{
			Disable = 0,
			BottomLeft = 2
		}
		public enum OnscreenDrawModeType { ITCModeNormal, ITCModeReverse }

		[DllImport("ITCImager.DLL")]
		static extern void ITCGetIllumLevel(ref int iLevel);
		[DllImport("ITCImager.DLL")]
		static extern void ITCSetIllumLevel(int iLevel);

		private PictureBox m_Box;
		private Size m_Size;
		private Timer m_Timer = new Timer();
		private int m_Frame;

		// The device's settings outlive an Imager: one built again at another size keeps them
		private static bool s_SetAimerOn;
		private static bool s_SetIllumOn;
		private static int s_LightGoal = 127;
		private static int s_Brightness = 127;
		private static ImagerLightModeType s_LightMode;
		private static ImagerModeType s_ImagerMode;
		private static AimerFlashingMode s_AimerFlashing;
		private static IllumFlashingMode s_IllumFlashing;
		private static IllumLEDStatus s_IlluminationStatus;
		private static bool s_EnhanceContrast;
		private static bool s_FlipPicture;
		private static bool s_MirrorPicture;
		private static bool s_OnScreenInfo;
		private static string s_OnScreenCaption = "";
		private static OnscreenCaptionPos s_OnScreenCaptionPosition;
		private static OnscreenDateTimePos s_OnScreenDateTime;
		private static OnscreenDrawModeType s_OnScreenDrawMode;
		// The device opens for one Imager at a time, until that one is disposed
		private static Imager s_Holder;

		public bool SetAimerOn { get => s_SetAimerOn; set => s_SetAimerOn = value; }
		public bool SetIllumOn { get => s_SetIllumOn; set => s_SetIllumOn = value; }
		public int LightGoal { get => s_LightGoal; set => s_LightGoal = value; }
		public int Brightness { get => s_Brightness; set => s_Brightness = value; }
		public ImagerLightModeType LightMode { get => s_LightMode; set => s_LightMode = value; }
		public ImagerModeType ImagerMode { get => s_ImagerMode; set => s_ImagerMode = value; }
		public AimerFlashingMode AimerFlashing { get => s_AimerFlashing; set => s_AimerFlashing = value; }
		public IllumFlashingMode IllumFlashing { get => s_IllumFlashing; set => s_IllumFlashing = value; }
		public IllumLEDStatus IlluminationStatus { get => s_IlluminationStatus; set => s_IlluminationStatus = value; }
		public bool EnhanceContrast { get => s_EnhanceContrast; set => s_EnhanceContrast = value; }
		public bool FlipPicture { get => s_FlipPicture; set => s_FlipPicture = value; }
		public bool MirrorPicture { get => s_MirrorPicture; set => s_MirrorPicture = value; }
		public bool OnScreenInfo { get => s_OnScreenInfo; set => s_OnScreenInfo = value; }
		public string OnScreenCaption { get => s_OnScreenCaption; set => s_OnScreenCaption = value; }
		public OnscreenCaptionPos OnScreenCaptionPosition { get => s_OnScreenCaptionPosition; set => s_OnScreenCaptionPosition = value; }
		public OnscreenDateTimePos OnScreenDateTime { get => s_OnScreenDateTime; set => s_OnScreenDateTime = value; }
		public OnscreenDrawModeType OnScreenDrawMode { get => s_OnScreenDrawMode; set => s_OnScreenDrawMode = value; }

		public Imager(PictureBox box, PictureResolutionSize size)
		{
			if(s_Holder != null)
				throw new ImagerException("Imager busy");
			m_Box = box;
			m_Size = FrameSize(size);
			m_Timer.Interval = 200;
			m_Timer.Tick += new EventHandler(OnTick);
			s_Holder = this;
		}

		public static explicit operator PictureBox(Imager img)
		{
			return img.m_Box;
		}

		public int IllumLevel
		{
			get
			{
				int iLevel = 0;
				ITCGetIllumLevel(ref iLevel);
				return iLevel;
			}
			set
			{
				ITCSetIllumLevel(value);
			}
		}

		public bool VideoRunning
		{
			get
			{
				return m_Timer.Enabled;
			}
			set
			{
				m_Timer.Enabled = value;
			}
		}

		public PresetMode Preset
		{
			set
			{
				switch(value)
				{
					case PresetMode.Standard_1D_Only:
						SetGroup(127, 127, ImagerLightModeType.ITCLmLightPrioirty, IllumFlashingMode.Auto);
						break;
					case PresetMode.Standard_1D_2D:
						SetGroup(150, 127, ImagerLightModeType.ITCLmLightPrioirty, IllumFlashingMode.Auto);
						break;
					case PresetMode.BrightEnvironment_1D_2D:
						SetGroup(80, 90, ImagerLightModeType.ITCLmLightPrioirty, IllumFlashingMode.Auto);
						break;
					case PresetMode.ReflectiveSurface_1D_2D:
						SetGroup(60, 110, ImagerLightModeType.ITCLmIllumLedPriority, IllumFlashingMode.AlwaysOn);
						break;
				}
			}
		}

		private void SetGroup(int goal, int bright, ImagerLightModeType light, IllumFlashingMode flashing)
		{
			LightGoal = goal;
			Brightness = bright;
			LightMode = light;
			IllumFlashing = flashing;
			ImagerMode = ImagerModeType.ITCModeBarcode;
		}

		public void SnapShot(string file, PictureResolutionSize size, FileModeType mode)
		{
			using(Bitmap frame = Render(FrameSize(size)))
			using(FileStream stream = File.Create(file))
			{
				if(mode == FileModeType.ITCFileModeRAW)
				{
					// One grey byte a pixel, rows top to bottom, no header
					for(int y = 0; y < frame.Height; y++)
					{
						for(int x = 0; x < frame.Width; x++)
						{
							stream.WriteByte(frame.GetPixel(x, y).R);
						}
					}
				}
				else
				{
					frame.Save(stream, mode == FileModeType.ITCFileModeJPG ? ImageFormat.Jpeg : ImageFormat.Bmp);
				}
			}
		}

		public void Dispose()
		{
			m_Timer.Dispose();
			if(s_Holder == this)
				s_Holder = null;
		}

		private static Size FrameSize(PictureResolutionSize size)
		{
			switch(size)
			{
				case PictureResolutionSize.Full:
					return new Size(640, 480);
				case PictureResolutionSize.Quarter:
					return new Size(320, 240);
				case PictureResolutionSize.Sixteenth:
					return new Size(160, 120);
			}
			throw new ImagerException("Unknown picture resolution " + size);
		}

		private void OnTick(object sender, EventArgs e)
		{
			m_Frame++;
			Image old = m_Box.Image;
			m_Box.Image = Render(m_Size);
			if(old != null)
				old.Dispose();
		}

		// A grey level as the imager delivers it: Brightness 127 leaves it, EnhanceContrast
		// spreads it away from mid grey
		private Color Grey(int level)
		{
			if(EnhanceContrast)
				level = 128 + (level - 128) * 3 / 2;
			level = Math.Max(0, Math.Min(255, level + Brightness - 127));
			return Color.FromArgb(level, level, level);
		}

		// A grey background with a label whose bar code drifts from frame to frame, then the
		// overlays
		private Bitmap Render(Size size)
		{
			Bitmap frame = new Bitmap(size.Width, size.Height);
			int unit = size.Width / 160;
			using(Graphics g = Graphics.FromImage(frame))
			{
				// FlipPicture turns the scene upside down, MirrorPicture left to right
				g.TranslateTransform(MirrorPicture ? size.Width : 0, FlipPicture ? size.Height : 0);
				g.ScaleTransform(MirrorPicture ? -1 : 1, FlipPicture ? -1 : 1);
				using(Brush back = new LinearGradientBrush(new Rectangle(Point.Empty, size), Grey(60), Grey(200), 45f))
				using(Brush label = new SolidBrush(Grey(240)))
				using(Brush bar = new SolidBrush(Grey(20)))
				{
					g.FillRectangle(back, 0, 0, size.Width, size.Height);
					int x = size.Width / 4 + (m_Frame % 10) * unit;
					g.FillRectangle(label, x - 4 * unit, size.Height / 3 - 4 * unit, 68 * unit, size.Height / 3 + 8 * unit);
					for(int i = 0; i < 30; i++)
					{
						int width = (1 + i * 7 % 3) * unit;
						if(i % 2 == 0)
							g.FillRectangle(bar, x, size.Height / 3, width, size.Height / 3);
						x += width;
					}
				}
			}
			using(Graphics g = Graphics.FromImage(frame))
			using(Font font = new Font(FontFamily.GenericSansSerif, size.Height / 16, GraphicsUnit.Pixel))
			{
				if(OnScreenInfo)
					DrawText(g, font, "Bright " + Brightness + " Goal " + LightGoal + " Illum " + IllumLevel + " " + ImagerMode, 5, size);
				if(OnScreenCaptionPosition != OnscreenCaptionPos.Disable)
					DrawText(g, font, OnScreenCaption, (int)OnScreenCaptionPosition, size);
				// The date and time has no centre places, so its 3 and 4 are the caption's 4 and 5
				int dateTime = (int)OnScreenDateTime;
				if(OnScreenDateTime != OnscreenDateTimePos.Disable)
					DrawText(g, font, DateTime.Now.ToString(), dateTime > 2 ? dateTime + 1 : dateTime, size);
			}
			return frame;
		}

		// Writes text at a place numbered as OnscreenCaptionPos, in a box of its own
		private void DrawText(Graphics g, Font font, string text, int place, Size size)
		{
			SizeF extent = g.MeasureString(text, font);
			float x = (size.Width - extent.Width) / 2;
			float y = (size.Height - extent.Height) / 2;
			if(place == 1 || place == 4)
				x = size.Width - extent.Width;
			if(place == 2 || place == 5)
				x = 0;
			if(place <= 3)
				y = size.Height - extent.Height;
			else if(place <= 6)
				y = 0;
			bool reverse = (OnScreenDrawMode == OnscreenDrawModeType.ITCModeReverse);
			g.FillRectangle(reverse ? Brushes.White : Brushes.Black, x, y, extent.Width, extent.Height);
			g.DrawString(text, font, reverse ? Brushes.Black : Brushes.White, x, y);
		}
	}
}
