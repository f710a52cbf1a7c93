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

		public void Dispose()
		{
			Img.Dispose();
			m_Form.Dispose();
		}

		T Get<T>(string name)
		{
			return (T)typeof(ImagerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Form);
		}

		Imager Img
		{
			get { return Get<Imager>("img"); }
		}

		void Pump(int milliseconds)
		{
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
			Assert.Equal("LightMode", Get<ComboBox>("cboLightModeType").SelectedItem);
			Assert.Equal("AimerDisabled", Get<ComboBox>("cboIllumStatus").SelectedItem);
			Assert.Equal("None", Get<ComboBox>("cboPresetModes").SelectedItem);
			Assert.True(Get<MenuItem>("mnuResLow").Checked);
			Assert.True(Get<MenuItem>("mnuFileModeJPG").Checked);
			Assert.True(Img.VideoRunning);
			PictureBox box = Get<PictureBox>("ImagerBox");
			Pump(500);
			Image first = box.Image;
			Pump(500);
			Assert.NotNull(first);
			Assert.NotSame(first, box.Image);
		}
	}
}
