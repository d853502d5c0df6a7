/*
 * Tests the firmware update. The program is started and connected over the serial link to a
 * simulated drive, the update window is opened with the burn button, and a firmware image is sent
 * by YMODEM; the tests then check the drive's log and the image it wrote, and one test builds
 * frames directly with UpdateYmodem. The constructor gives each test an emptied temp directory,
 * and Dispose closes the project's port and resets the program. UpdateWindow needs a started
 * MainForm, and its act runs from Ui.Answer's timer tick while the burn click is being handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;
using workStation2.Update;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>The firmware update over the serial link, and its YMODEM rules.</summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// The drive's serial port, passed both to Drive and to ChooseCom so that the program's COM
        /// link and the simulated drive use the same port.
        /// </summary>
        const string Port = "/dev/ttyUSB14";
        const int TcpPort = 15024;
        /// <summary>
        /// One directory shared by every test in this class; both fw.bin and the drive's image.bin
        /// are written here.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "UpdateTests");

        public UpdateTests()
        {
            Directory.CreateDirectory(dir);
            // Emptied before each test so a leftover image.bin cannot satisfy the comparison or
            // the File.Exists check of an earlier run.
            foreach (string file in Directory.GetFiles(dir)) File.Delete(file);
        }

        public void Dispose()
        {
            // Update() leaves the project's port open.
            if (cf.MyProject != null && cf.MyProject.SerialPort != null) cf.MyProject.IsOpen = false;
            App.Reset();
        }

        /// <summary>A plain firmware image of the given size (a fixed byte pattern).</summary>
        string Firmware(int size)
        {
            string path = Path.Combine(dir, "fw.bin");
            // Since 31*256 is a multiple of 256, the i/256 term is what makes each 256-byte run
            // differ: byte 1 is 31, and byte 256 is 1 instead of 0.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 31 + i / 256)).ToArray());
            return path;
        }

        /// <summary>
        /// Connects the started project to the drive from the communication tab (the drive is then
        /// polled) and presses the burn-update button; act runs in the update window, which is
        /// closed after it.
        /// </summary>
        static FormUpdate UpdateWindow(MainForm main, Drive drive, Action<FormUpdate> act)
        {
            SerialLinkTests.ChooseCom(Port);
            Ui.Click(cf.formComNew.uiSymbolButton_connect);
            // The drive must log a station-1 read before the burn button is checked, so the link
            // is already polling.
            Assert.True(Ui.WaitFor(() => drive.Logged("RTU rx 01 03")));
            Control burn = Ui.Field<Control>(main, "uiSymbolButton_burn_update");
            Assert.True(burn.Visible);
            FormUpdate shown = null;
            // Answer returns false if the update window never opens, and shown then stays null.
            Assert.True(Ui.Answer<FormUpdate>(form =>
            {
                shown = form;
                try { act(form); }
                finally { form.Close(); }
            }, () => Ui.Click(burn)));
            return shown;
        }

        /// <summary>
        /// The update window's start button; it is enabled again when a run ends, and the waits
        /// below use that as their end condition.
        /// </summary>
        static Button Start(FormUpdate form) => Ui.Field<Button>(form, "button_update");

        [Fact]
        public void Update_sends_a_plain_file_refuses_an_encrypted_one_and_wants_a_file()
        {
            string image = Path.Combine(dir, "image.bin");
            // 4200 bytes make four full 1024-byte STX blocks (4096) and 104 bytes left over, which
            // go into a 128-byte SOH block 5.
            string file = Firmware(4200);
            using (var drive = new Drive(Port, TcpPort, "--image-out", image))
            {
                MainForm main = App.StartMain(4);
                string no_file = null, refused = null, error = null;
                // Starts as true so that the later Assert.False passes only if drive.Logged really
                // returned false.
                bool open_after_refusal = false, key_after_refusal = true;
                var progress = new List<int>();
                FormUpdate update = UpdateWindow(main, drive, form =>
                {
                    // Start with an empty path must raise the not_fund_source_file message box.
                    no_file = Ui.MessageOk(() => Ui.Click(Start(form)));
                    Ui.Field<TextBox>(form, "textBox_file_path").Text = file;
                    // With the debug box unchecked, the same plain file is refused; the port stays
                    // open and the drive never logs key '1'.
                    Ui.Click(Start(form));
                    refused = form.richTextBox_info.Text;
                    open_after_refusal = cf.MyProject.IsOpen;
                    key_after_refusal = drive.Logged("key '1'");

                    form.checkBox_debug.Checked = true;
                    error = Ui.MessageOk(() =>
                    {
                        Ui.Click(Start(form));
                        // Samples the progress bar on each pump until Start is enabled again, for
                        // at most 30 s.
                        Ui.WaitFor(() =>
                        {
                            progress.Add(form.uiProcessBar_update.Value);
                            return Start(form).Enabled;
                        }, 30000);
                    });
                });

                Assert.Equal(Text("not_fund_source_file"), no_file);
                Assert.StartsWith(Text("update_fail1") + ": The firmware file decryption is not available", refused);
                Assert.True(open_after_refusal);
                Assert.False(key_after_refusal);

                // A null result means no message box opened during the whole send.
                Assert.Null(error);
                Assert.EndsWith(Text("send_end_data") + "\n", update.richTextBox_info.Text);
                Assert.Contains(progress, v => v > 0 && v < 100);
                Assert.Equal(100, progress.Last());
                Assert.True(drive.Logged("SOH block 5"));
                // The drive's written image must match the source file byte for byte.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(image));
            }
        }

        [Fact]
        public void Frames_carry_name_and_size_pad_short_blocks_and_end_with_the_xmodem_crc()
        {
            // Block 0: name NUL size, in a 128-byte SOH frame padded with 00.
            byte[] header = UpdateYmodem.BuildYModemFrame(Encoding.ASCII.GetBytes("fw.bin\0" + "4200"), 0, true, 0);
            // 3 header bytes (SOH, number, complement) + 128 data bytes + 2 CRC bytes = 133.
            Assert.Equal(3 + 128 + 2, header.Length);
            Assert.Equal(new byte[] { 0x01, 0x00, 0xFF }, header.Take(3));
            Assert.Equal("fw.bin\0" + "4200", Encoding.ASCII.GetString(header, 3, 11));
            // "fw.bin\0" (7 bytes) plus "4200" (4 bytes) fill 11 bytes, so the remaining 117 must
            // be zero.
            Assert.All(header.Skip(14).Take(128 - 11), b => Assert.Equal(0x00, b));

            // Data: over 128 bytes an STX frame of 1024, up to 128 an SOH frame; both padded with 1A.
            byte[] long_block = UpdateYmodem.BuildYModemFrame(Enumerable.Repeat((byte)0x55, 129).ToArray(), 4, true, 1);
            Assert.Equal(3 + 1024 + 2, long_block.Length);
            // The complement is 255 minus the block number: 4 gives FB, and 5 gives FA below.
            Assert.Equal(new byte[] { 0x02, 0x04, 0xFB }, long_block.Take(3));
            Assert.All(long_block.Skip(3 + 129).Take(1024 - 129), b => Assert.Equal(0x1A, b));
            byte[] short_block = UpdateYmodem.BuildYModemFrame(Enumerable.Repeat((byte)0x55, 104).ToArray(), 5, true, 1);
            Assert.Equal(3 + 128 + 2, short_block.Length);
            Assert.Equal(new byte[] { 0x01, 0x05, 0xFA }, short_block.Take(3));
            Assert.All(short_block.Skip(3).Take(104), b => Assert.Equal(0x55, b));
            Assert.All(short_block.Skip(3 + 104).Take(128 - 104), b => Assert.Equal(0x1A, b));

            // CRC-16/XMODEM of the data area only, high byte first ("123456789" gives 31 C3).
            byte[] crc = UpdateYmodem.AppendCRC16(new byte[] { 0x01, 0x07, 0xF8 }.Concat(Encoding.ASCII.GetBytes("123456789")).ToArray());
            // The 3 header bytes are left out of the CRC, and the two CRC bytes follow the 9 data
            // bytes at index 12.
            Assert.Equal(new byte[] { 0x31, 0xC3 }, crc.Skip(12));

            // Block numbers are one byte: a 256th data block is refused.
            Assert.Throws<ArgumentException>(() => UpdateYmodem.BuildYModemFrame(new byte[1], 256, true, 1));
        }

        [Fact]
        public void A_nak_ends_the_update_without_sending_the_block_again()
        {
            string image = Path.Combine(dir, "image.bin");
            // 5000 bytes make four STX blocks and 904 bytes more, enough for a fifth block after
            // block 0.
            string file = Firmware(5000);
            using (var drive = new Drive(Port, TcpPort, "--image-out", image))
            {
                MainForm main = App.StartMain(4);
                string error = null;
                FormUpdate update = UpdateWindow(main, drive, form =>
                {
                    Ui.Field<TextBox>(form, "textBox_file_path").Text = file;
                    form.checkBox_debug.Checked = true;
                    error = Ui.MessageOk(() =>
                    {
                        Ui.Click(Start(form));
                        // A stray STX on the line once block 0 is in: the next block arrives
                        // shifted by one byte, and the drive answers NAK.
                        Ui.WaitFor(() => drive.Logged("file \"fw.bin\""));
                        cf.MyProject.SerialPort.Write(new byte[] { 0x02 }, 0, 1);
                        Ui.WaitFor(() => Start(form).Enabled, 30000);
                        // An extra 500 ms of pumping lets any late frames reach the drive's log
                        // before it is copied.
                        Ui.WaitFor(() => false, 500);
                    });
                });

                Assert.Null(error);
                List<string> lines;
                // A snapshot taken under the list's lock, so the checks below see one fixed set of
                // lines.
                lock (drive.Lines) lines = drive.Lines.ToList();
                int nak = lines.FindIndex(l => l.Contains("bad complement or CRC, NAK"));
                // The NAK must appear, and not as the first logged line.
                Assert.True(nak > 0);
                // After the NAK there is no further STX or SOH block and no RTU frame starting 04.
                Assert.DoesNotContain(lines.Skip(nak + 1), l => l.Contains("STX block") || l.Contains("SOH block") || l.Contains("RTU rx 04"));
                Assert.EndsWith(Text("update_fail1") + "\n", update.richTextBox_info.Text);
                // The aborted transfer leaves no image; because the constructor empties the
                // directory, a file here could only come from this test.
                Assert.False(File.Exists(image));
            }
        }
    }
}
