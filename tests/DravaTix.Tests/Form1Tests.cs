/*
 * End-to-end tests that drive Form1 against a device process running on this machine. A class
 * fixture launches that process once and waits until local port 22 accepts connections. Every test
 * then works in a fresh temporary working directory that holds a loop script, and it deletes the
 * files the device side writes. Open fills the form's named controls. Press clicks a button while
 * a timer answers the modal windows the click opens and reads their message text. The tests assert
 * on the Result box, the message text, and files under /mnt/jffs2.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms crashes the test host when forms are made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DravaTix
{
    // Starts stubs/device.py, the stand-in for the device, for the tests of this class.
    public class Device : IDisposable
    {
        readonly Process process;

        public Device()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binary folder, one parent at a time, until a folder contains
            // stubs/device.py.
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "device.py")))
                dir = dir.Parent;
            // Warnings are suppressed, and the script path is quoted so that spaces in the path
            // survive.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-W ignore \"" + Path.Combine(dir.FullName, "stubs", "device.py") + "\"") { UseShellExecute = false });
            // Polls up to 100 times, 200 ms apart (about 20 seconds), and returns at the first
            // successful connection to port 22.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 22).Close(); return; }
                catch (SocketException) { Thread.Sleep(200); }
            }
        }

        public void Dispose()
        {
            // xUnit disposes a class fixture once, after every test of the class has run, so the
            // device lives for the whole class.
            process.Kill();
        }
    }

    public class Form1Tests : IClassFixture<Device>
    {
        /// <summary>
        /// Reads -l as the loop count and -f as the output file, truncates the file, then appends
        /// one line per pass; for example, -l 3 gives "pass 1" to "pass 3".
        /// </summary>
        const string Script = "#!/bin/sh\n" +
            "while getopts l:f: o; do case $o in l) n=$OPTARG;; f) f=$OPTARG;; esac; done\n" +
            ": > \"$f\"; i=1; while [ $i -le $n ]; do echo \"pass $i\" >> \"$f\"; i=$((i+1)); done\n";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random directory.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests()
        {
            Directory.CreateDirectory(dir);
            // Relative names such as script.sh, copy.txt and u1 resolve inside this directory.
            Environment.CurrentDirectory = dir;
            File.WriteAllText("script.sh", Script);
            // Removes device-side files left by earlier tests so they cannot satisfy later
            // assertions.
            File.Delete("/mnt/jffs2/myScript.sh");
            File.Delete("/tmp/kp.txt");
        }

        static Form1 Open(string ip, string script, string loops)
        {
            var form = new Form1();
            form.Show();
            form.Controls["IpTextBox"].Text = ip;
            form.Controls["input_file_txt"].Text = script;
            form.Controls["LoopCount"].Text = loops;
            // A marker value that lets tests tell whether Result was replaced, cleared or kept.
            form.Controls["Result"].Text = "earlier text";
            return form;
        }

        // Presses the button and answers each modal form it opens (by default: closes it).
        // Returns the text of the last message box, or null where none came.
        static string Press(Form form, string button, Action<Form> answer = null)
        {
            string message = null;
            // The WinForms timer ticks on the UI thread, and a modal window pumps its own message
            // loop, so ticks fire while PerformClick is blocked inside it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null) return;
                // A modal form without a private msgbox_text field sets message to null, so the
                // value reflects only the last modal answered.
                var text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                message = text == null ? null : (string)text.GetValue(modal);
                (answer ?? (f => f.Close()))(modal);
            };
            timer.Start();
            ((Button)form.Controls[button]).PerformClick();
            // PerformClick returns only after every modal the click opened has closed, so polling
            // ends here.
            timer.Dispose();
            return message;
        }

        static void Choose(Form dialog, string path)
        {
            // Takes the last top-level control whose type is exactly ComboBox, which excludes
            // subclasses, as the dialog's path box.
            dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
            dialog.AcceptButton.PerformClick();
        }

        static bool Executable(string path)
        {
            // The shell test -x exits with 0 only when the path is executable.
            var test = Process.Start(new ProcessStartInfo("test", "-x \"" + path + "\"") { UseShellExecute = false });
            test.WaitForExit();
            return test.ExitCode == 0;
        }

        [Fact]
        public void StartOpensTheLogUtilityWindow()
        {
            string title = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Stopped first so the title is read once, and closing the main form ends
                // Application.Run so Invoke returns.
                timer.Stop();
                var main = Application.OpenForms[0];
                title = main.Text;
                main.Close();
            };
            timer.Start();
            // Main takes no parameters, so it is invoked with null arguments.
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal("Log Utility", title);
        }

        [Fact]
        public void BrowseFillsThePathBox()
        {
            using (var form = Open("", "", "1"))
            {
                Press(form, "button1", dialog => Choose(dialog, Path.Combine(dir, "script.sh")));
                Assert.Equal(Path.Combine(dir, "script.sh"), form.Controls["input_file_txt"].Text);
            }
        }

        [Theory]
        [InlineData("3", 3)]
        [InlineData("abc", 1)]
        public void RunShowsTheLogOfEachPass(string loops, int passes)
        {
            using (var form = Open("127.0.0.1", Path.Combine(dir, "script.sh"), loops))
            {
                Assert.Null(Press(form, "Run_button"));
                // For example, passes = 3 gives "pass 1\npass 2\npass 3\n".
                var log = string.Concat(Enumerable.Range(1, passes).Select(i => "pass " + i + "\n"));
                Assert.Equal(log, form.Controls["Result"].Text);
            }
        }

        [Theory]
        [InlineData("", "script.sh", "Please Enter correct IP")]
        [InlineData("127.0.0.1", "", "Please Enter correct Script path")]
        public void RunWithoutIpOrScriptSaysSoAndUploadsNothing(string ip, string script, string message)
        {
            using (var form = Open(ip, script, "1"))
            {
                Assert.Equal(message, Press(form, "Run_button"));
                // A rejected run must not reach the upload of myScript.sh.
                Assert.False(File.Exists("/mnt/jffs2/myScript.sh"));
            }
        }

        [Theory]
        [InlineData("127.0.0.2", Script)]
        [InlineData("127.0.0.1", "#!/bin/sh\nexit 3\n")]
        public void RunThatFailsShowsTheErrorAndKeepsTheLog(string ip, string script)
        {
            // The first case targets an address the fixture never waited on, and the second script
            // exits 3 without writing a log; the stale /tmp/kp.txt must not show up in Result.
            File.WriteAllText("script.sh", script);
            File.WriteAllText("/tmp/kp.txt", "old log");
            using (var form = Open(ip, Path.Combine(dir, "script.sh"), "1"))
            {
                Assert.NotEmpty(Press(form, "Run_button"));
                Assert.Equal("earlier text", form.Controls["Result"].Text);
            }
        }

        [Fact]
        public void DownloadLogsSavesTheResultBox()
        {
            using (var form = Open("", "", "1"))
            {
                Press(form, "DownloadLogs", dialog => Choose(dialog, Path.Combine(dir, "saved.log")));
                Assert.Equal("earlier text", File.ReadAllText(Path.Combine(dir, "saved.log")));
            }
        }

        [Fact]
        public void CancelledDownloadWritesNoFile()
        {
            using (var form = Open("", "", "1"))
            {
                Press(form, "DownloadLogs", dialog => dialog.CancelButton.PerformClick());
                // Only script.sh remains, so a cancelled save wrote nothing.
                Assert.Equal(new[] { "script.sh" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void ClearLogsEmptiesTheResultBox()
        {
            using (var form = Open("", "", "1"))
            {
                Press(form, "Clear");
                Assert.Equal("", form.Controls["Result"].Text);
            }
        }

        [Fact]
        public void CopyUtilsUploadsEachLineExecutable()
        {
            File.WriteAllText("u1", "one");
            File.WriteAllText("u2", "two");
            // Each line holds a local source and a remote target separated by a space; the
            // apostrophe in the second target checks that quoting survives on the device side.
            File.WriteAllText("copy.txt", "u1 /mnt/jffs2/u1\nu2 /mnt/jffs2/it's\n");
            File.Delete("/mnt/jffs2/u1");
            File.Delete("/mnt/jffs2/it's");
            using (var form = Open("127.0.0.1", "", "1"))
            {
                Assert.Equal("All utilities uploaded", Press(form, "copyUtilis"));
                Assert.Equal("one", File.ReadAllText("/mnt/jffs2/u1"));
                Assert.Equal("two", File.ReadAllText("/mnt/jffs2/it's"));
                // Both uploaded files must have the execute permission.
                Assert.True(Executable("/mnt/jffs2/u1") && Executable("/mnt/jffs2/it's"));
            }
        }

        [Fact]
        public void CopyUtilsStopsAtALineWithOneToken()
        {
            File.WriteAllText("u1", "one");
            File.WriteAllText("u2", "two");
            File.WriteAllText("copy.txt", "u1 /mnt/jffs2/u1\nu2\n");
            File.Delete("/mnt/jffs2/u1");
            using (var form = Open("127.0.0.1", "", "1"))
            {
                // The second line has a single token, so the message is the array bounds exception
                // text, yet the line before it was already uploaded.
                Assert.Equal("Index was outside the bounds of the array.", Press(form, "copyUtilis"));
                Assert.Equal("one", File.ReadAllText("/mnt/jffs2/u1"));
            }
        }
    }
}
