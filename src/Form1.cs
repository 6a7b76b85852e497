/*
 * Pushes a chosen shell script to a remote host over SCP, runs it there over SSH with a loop
 * count, and shows the output file it writes in the Result box. Each remote step opens its own
 * connection as root to the address in IpTextBox, and the steps run in order: upload, chmod and
 * run, download. A separate button uploads the local-to-remote file pairs listed in copy.txt and
 * marks them executable, and the form's label says this must happen before the first run. The
 * Result text can be saved to a file or cleared.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renci.SshNet;

namespace DravaTix
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Anchored digits-only pattern: "0" and "12" match, while "", "-1" and "3x" do not.
        /// </summary>
        static readonly Regex regex = new System.Text.RegularExpressions.Regex(@"^\d+$");
       
        public Form1()
        {
            InitializeComponent();
        }


        private void button1_Click(object sender, EventArgs e)
        {
             if (openFileDialog1.ShowDialog() != DialogResult.OK)
             {
                 return;
             }
            input_file_txt.Text = openFileDialog1.FileName;

        }


        /// <summary>
        /// Rewinds first because Download leaves the position at the end, and ReadToEnd would
        /// otherwise return an empty string.
        /// </summary>
        string GetStringFromMemoryStream(MemoryStream ms)
        {
         ms.Position = 0;
              using (StreamReader sr = new StreamReader(ms))
              {
                return sr.ReadToEnd();
              }
        }

        // A command that exits nonzero throws its status and stderr, so the caller shows them.
        void CheckExitStatus(SshCommand command)
        {
            // RunCommand blocks until the remote command exits, so ExitStatus and Error are final
            // here.
            if (command.ExitStatus != 0)
            {
                throw new Exception("Exit status " + command.ExitStatus + ": " + command.Error);
            }
        }
        
        public void RunScript()
        {
            string ip = IpTextBox.Text;
            string username = "root";
            string password = "<password>";
            string formLoopCount = LoopCount.Text; //this will be passed to shell as loop count
                                                   //validate that loop count is number

            if (!regex.IsMatch(formLoopCount))
            {
                // Any text that is not all digits falls back to one loop, e.g. "abc" or "" becomes
                // "1".
                formLoopCount = "1";
            }

            // copy shell file
            using (var client = new ScpClient(ip, username, password))
            {
                // The script is written to a fixed remote path, replacing any earlier copy.
                client.Connect();
                using (var fileStream = File.OpenRead(input_file_txt.Text))
                {
                    client.Upload(fileStream, "/mnt/jffs2/myScript.sh");
                }
                client.Disconnect();
            }


            // make file executable
            using (var client = new SshClient(ip, username, password))
            {
                client.Connect();
                CheckExitStatus(client.RunCommand("chmod +x /mnt/jffs2/myScript.sh"));
                
                // The -f path must match the path downloaded below. Because RunCommand waits for
                // the script to finish, the output file is complete before the download starts.
                CheckExitStatus(client.RunCommand(@"/mnt/jffs2/myScript.sh  -l "+formLoopCount+" -f /tmp/kp.txt"));
               
                client.Disconnect();
            }

            // download logs and print logs in text box
            using (var client = new ScpClient(ip, username, password))
            {
                client.Connect();
                using (var fileStream = File.OpenRead(input_file_txt.Text))
                {
                    var memStream = new MemoryStream();
                    client.Download("/tmp/kp.txt",memStream);
                    Result.Clear();
                    // Result is replaced only after every earlier step succeeded, so a failed run
                    // leaves the previous output visible.
                    Result.Text = GetStringFromMemoryStream(memStream);
                }
                client.Disconnect();
            }


           

        }



        private void Run_button_Click(object sender, EventArgs e)
        {

            // Only empty input is rejected, so whitespace or a malformed address passes through to
            // the connection attempt.
            if (IpTextBox.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter correct IP");
                return;
            }

            if (input_file_txt.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Please Enter correct Script path");
                return;
            }


            try {
                // Connection failures, missing local files and nonzero exit statuses all end up in
                // this single message box.
                RunScript();

            } catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }

            


        }

       private void DownloadLogs_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "Results.log";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            File.WriteAllText(saveFileDialog1.FileName, Result.Text);

        }

        private void Clear_Click(object sender, EventArgs e)
        {
            Result.Clear();
        }

        private void copyUtilis_Click(object sender, EventArgs e)
        {
            string ip = IpTextBox.Text;
            string username = "root";
            string password = "<password>";

            try {
                // upload each tool
                using (var client = new ScpClient(ip, username, password))
                {
                    client.Connect();
                    // copy.txt is read relative to the working directory. Each line is split on
                    // whitespace into a local source path and a remote destination, and a line
                    // with fewer than two tokens throws.
                    foreach (var line in File.ReadLines(@"copy.txt"))
                    {

                        string[] tokens = line.Split();
                        
                        using (var fileStream = File.OpenRead(tokens[0]))
                        {

                            client.Upload(fileStream, tokens[1]);

                        }
                    }
                    client.Disconnect();
                }

                //apply permissions
                using (var client = new SshClient(ip, username, password))
                {
                    client.Connect();
                    foreach (var line in File.ReadLines(@"copy.txt"))
                    {

                        string[] tokens = line.Split();
                        // The local file is opened again, so a file deleted after the upload pass
                        // throws here before its chmod.
                        using (File.OpenRead(tokens[0]))
                        {
                            // The remote path is single-quoted with embedded quotes escaped, so /a
                            // b/it's becomes '/a b/it'\''s'.
                            CheckExitStatus(client.RunCommand("chmod +x  '" + tokens[1].Replace("'", "'\\''") + "'"));
                          
                        }
                    }
                    client.Disconnect();
                }

            }catch (Exception exception)
            {
                // Work stops at the first failure. Files already uploaded stay on the host, and
                // the success message is skipped.
                System.Windows.Forms.MessageBox.Show(exception.Message);
                return;
            }

            System.Windows.Forms.MessageBox.Show("All utilities uploaded");
        }
    }
}
