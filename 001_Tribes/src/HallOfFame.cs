/*
 * A borderless, always-on-top form that paints a ten-row score table onto a picture box. ShowHall
 * splits HallOfFameText into comma-separated rows of semicolon-separated fields and draws each
 * row, green where the row index equals HallOfFameRank and orange otherwise. Text drawn through
 * CreateGraphics is not kept by the control, so the timer calls ShowHall again on each tick while
 * the form is visible. The OK button stops the timer and hides the form, while clicking the
 * picture only hides it. HttpPost posts form-encoded text and returns the trimmed reply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Tribes
{
	public class HallOfFame : Form
	{
	private IContainer components;
	private Button button1;
	public PictureBox pictureBox1;
	private Timer timer1;
	public string HallOfFameText = string.Empty;
	/// <summary>
	/// -1 matches no row index from 0 to 9, so every row is drawn orange.
	/// </summary>
	public int HallOfFameRank = -1;

	public HallOfFame()
	{
		 InitializeComponent();
	}

	private void button1_Click(object sender, EventArgs e)
	{
		timer1.Stop();
		Hide();
	}

	private void pictureBox1_Click(object sender, EventArgs e)
	{
		Hide();
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
		if (Visible)
		{
			ShowHall();
		}
	}

	public void ShowHall()
	{
		// Null text returns before the form is shown or the timer started; an empty string still
		// shows the form and restarts the timer but draws nothing.
		if (HallOfFameText == null)
		{
			return;
		}
		if (!Visible)
		{
			Show();
		}

		Font font = new Font("Arial", 12f, FontStyle.Regular);
		SolidBrush ourBrush = new SolidBrush(Color.Green);
		SolidBrush themBrush = new SolidBrush(Color.Orange);
		Graphics g = pictureBox1.CreateGraphics();
		StringFormat sFormat = new StringFormat();
		int x = 162;
		int y = 135;
		if (HallOfFameText.Length > 0)
		{
			string str = HallOfFameText;
			char[] separator = new char[1];
			separator[0] = ',';
			string[] cols = str.Split(separator);
			// Fewer than ten entries draws no rows at all, and entries past the tenth are ignored.
			if (cols.Length >= 10)
			{
				for (int i = 0; i < 10; i++)
				{
					char[] chArray2 = new char[1];
					chArray2[0] = ';';
					string[] strArray2 = cols[i].Split(chArray2);
					// Rows with fewer than four fields are skipped.
					if (strArray2.Length > 3)
					{
						string str2 = strArray2[1];
						// The second field is cut to seven characters, so "123456789" becomes
						// "1234567".
						if (str2.Length > 7)
						{
							str2 = str2.Substring(0, 7);
						}
						if (i == HallOfFameRank)
						{
							// Rows sit 29 pixels apart, so row 2 is drawn at y = 135 + 58 = 193,
							// with columns at x = 162, 292, 362 and 452.
							g.DrawString(strArray2[0], font, ourBrush, (float) x, (float) (y + (0x1d * i)), sFormat);
							g.DrawString(str2, font, ourBrush, (float) (x + 130), (float) (y + (0x1d * i)), sFormat);
							g.DrawString(strArray2[2], font, ourBrush, (float) (x + 200), (float) (y + (0x1d * i)), sFormat);
							g.DrawString(strArray2[3], font, ourBrush, (float) (x + 290), (float) (y + (0x1d * i)), sFormat);
						}
						else
						{
							g.DrawString(strArray2[0], font, themBrush, (float) x, (float) (y + (0x1d * i)), sFormat);
							g.DrawString(str2, font, themBrush, (float) (x + 130), (float) (y + (0x1d * i)), sFormat);
							g.DrawString(strArray2[2], font, themBrush, (float) (x + 200), (float) (y + (0x1d * i)), sFormat);
							g.DrawString(strArray2[3], font, themBrush, (float) (x + 290), (float) (y + (0x1d * i)), sFormat);
						}
					}
				}
			}
		}
		g.Dispose();
		font.Dispose();
		ourBrush.Dispose();
		themBrush.Dispose();
		timer1.Start();
	}

	private string HttpPost(string uri, string parameters)
	{
		WebRequest request = WebRequest.Create(uri);
		request.ContentType = "application/x-www-form-urlencoded";
		request.Method = "POST";
		byte[] bytes = Encoding.ASCII.GetBytes(parameters);
		Stream requestStream = null;
		try
		{
			request.ContentLength = bytes.Length;
			requestStream = request.GetRequestStream();
			requestStream.Write(bytes, 0, bytes.Length);
		}
		catch (WebException exception)
		{
			// The error is only shown, and execution still goes on to GetResponse.
			MessageBox.Show(exception.Message, "HttpPost: Request error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		finally
		{
			if (requestStream != null)
			{
				requestStream.Close();
			}
		}
		try
		{
			WebResponse response = request.GetResponse();
			if (response == null)
			{
				return null;
			}
			StreamReader reader = new StreamReader(response.GetResponseStream());
			string str = reader.ReadToEnd().Trim();
			return str;
		}
		catch (WebException exception2)
		{
			MessageBox.Show(exception2.Message, "HttpPost: Response error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		return null;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(HallOfFame));
		button1 = new Button();
		pictureBox1 = new PictureBox();
		timer1 = new Timer(components);
		((ISupportInitialize)pictureBox1).BeginInit();
		SuspendLayout();
		button1.BackgroundImage = (Image) resources.GetObject("button1.BackgroundImage");
		button1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		button1.Location = new Point(0xd1, 480);
		button1.Name = "button1";
		button1.Size = new Size(0xc1, 0x13);
		button1.TabIndex = 1;
		button1.Text = "OK";
		button1.UseVisualStyleBackColor = true;
		button1.Click += new EventHandler(button1_Click);
		pictureBox1.BackgroundImage = (Image) resources.GetObject("pictureBox1.BackgroundImage");
		pictureBox1.BackgroundImageLayout = ImageLayout.None;
		pictureBox1.Location = new Point(0, 0);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new Size(0x281, 0x1da);
		pictureBox1.TabIndex = 0;
		pictureBox1.TabStop = false;
		pictureBox1.Click += new EventHandler(pictureBox1_Click);
		timer1.Enabled = true;
		timer1.Tick += new EventHandler(timer1_Tick);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.Black;
		ClientSize = new Size(640, 0x1da);
		ControlBox = false;
		Controls.Add(button1);
		Controls.Add(pictureBox1);
		FormBorderStyle = FormBorderStyle.None;
		Name = "HallOfFame";
		StartPosition = FormStartPosition.CenterScreen;
		TopMost = true;
		((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
		}
	}
}
