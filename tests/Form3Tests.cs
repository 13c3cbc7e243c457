/*
 * Runs Form3's publish path end to end against real external programs: an RTSP server, ffmpeg to
 * make a test video and ffprobe as a player. The process's current directory is switched to a
 * fresh temp folder so the relative video1.mp4 lives there. Form3 is opened through Form2's
 * button, and Form3's button is clicked while a background thread plays the stream. The test then
 * counts the packets the player received. Everything started is killed and the folder deleted in
 * finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TestProject.Tests
{
    public class Form3Tests
    {
        static Process Run(string file, string arguments)
        {
            // Output and error are redirected rather than shown; only the probe's standard output
            // is ever read.
            return Process.Start(new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
        }

        static bool Listening(int port)
        {
            try
            {
                // A successful connect means something accepts on the port; a refused connect
                // throws SocketException and counts as not listening.
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the RTSP server (publishers on 554, players on 8554) and, in a folder of its own,
        /// a 3-second video1.mp4. A player on 8554 counts the packets it receives while Form3's
        /// button pushes the video. A comment of many lines makes ffmpeg's log outgrow a pipe's
        /// buffer, as a long video does; a push still running when the player ends is killed.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1000)]
        public void Form3sButtonPublishesVideo1ToTheRtspServer(int commentLines)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string working = Environment.CurrentDirectory;
            Process server = Run("rtsp-server-perl", "-s 554 -c 8554");
            try
            {
                Environment.CurrentDirectory = folder;
                // Each comment line is 100 c characters, joined by a backslash-newline that
                // FFMETADATA reads as a continuation, so 1000 lines make one comment of about 100
                // KB; with 0 lines the comment is empty.
                File.WriteAllText("comment.txt", ";FFMETADATA1\ncomment=" + string.Join("\\\n", Enumerable.Repeat(new string('c', 100), commentLines)));
                // testsrc at 10 frames a second for 3 seconds makes 30 frames, and -map_metadata 1
                // copies the comment file's metadata into the mp4.
                Process make = Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=3:size=320x240:rate=10 -i comment.txt -map_metadata 1 -pix_fmt yuv420p video1.mp4");
                make.WaitForExit();
                Assert.Equal(0, make.ExitCode);
                // Polls at most 50 times, 100 ms apart, giving the server about 5 seconds to start
                // accepting players.
                for (int i = 0; i < 50 && !Listening(8554); i++)
                {
                    Thread.Sleep(100);
                }

                using (Form2 form2 = new Form2())
                {
                    form2.Show();
                    ((Button)form2.Controls["button1"]).PerformClick();
                    // Single throws unless Form2's button has opened exactly one Form3.
                    Form3 form3 = Application.OpenForms.OfType<Form3>().Single();
                    string packets = null;
                    Thread player = new Thread(() =>
                    {
                        // The half-second delay lets the push start before the probe connects.
                        Thread.Sleep(500);
                        Process probe = Run("ffprobe", "-v error -timeout 2000000 -show_entries packet=pts_time -of csv rtsp://127.0.0.1:8554/s/1");
                        packets = probe.StandardOutput.ReadToEnd();
                        if (!probe.WaitForExit(20000))
                        {
                            probe.Kill();
                        }
                        // The kill goes by process name, so any ffmpeg running on the machine is
                        // ended too.
                        foreach (Process push in Process.GetProcessesByName("ffmpeg"))
                        {
                            push.Kill();
                        }
                    });
                    player.Start();

                    Stopwatch watch = Stopwatch.StartNew();
                    ((Button)form3.Controls["button1"]).PerformClick();
                    // The click runs on this thread and must take over 2 seconds of the 3-second
                    // video, so a push that exits early fails here.
                    Assert.True(watch.Elapsed.TotalSeconds > 2, "ffmpeg ended after " + watch.Elapsed);
                    Assert.True(player.Join(30000));
                    // With csv output each received packet is a line starting with "packet,"; at
                    // least 10 of the 30 frames must arrive.
                    Assert.True(packets.Split('\n').Count(line => line.StartsWith("packet,")) >= 10, packets);
                    form3.Close();
                }
            }
            finally
            {
                // The directory is restored before the folder is deleted, since Windows will not
                // delete a process's current directory.
                Environment.CurrentDirectory = working;
                if (!server.HasExited)
                {
                    server.Kill();
                }
                Directory.Delete(folder, true);
            }
        }
    }
}
