using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TestProject
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }

        private void Form3_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string url = @"rtsp://127.0.0.1/s/1";

            ProcessStartInfo info = new ProcessStartInfo()
            {
                FileName = "ffmpeg",
                Arguments = @"-re -i video1.mp4 -c copy -f rtsp " + url,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };

            using (Process proc = Process.Start(info))
            {
                // Blocks the UI thread until ffmpeg exits. With -re the input is read at its
                // native rate, so the wait lasts about the video's length. ffmpeg's log is read
                // meanwhile, or a full pipe would stall ffmpeg and the wait would never end.
                proc.StandardError.ReadToEnd();
                proc.WaitForExit();
            }


        }
    }
}
