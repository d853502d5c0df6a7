/*
 * Uploads a firmware file to a serial device over YModem in three stages, which Update runs in
 * order. DevicePreUpdate puts the device into its boot and update modes with framed hex commands,
 * and can switch both ends to 115200 baud. YmodemPreUpdate waits for the receiver's readiness
 * byte. Update then sends a header frame, the file in 1024-byte frames, and an EOT. All stages
 * share the SerialPort in sp and the project from CommonField; each reply is printed with
 * PrintByteArray and matched as text, and my_sleep picks the wait between a write and its read
 * from the current baud rate.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO.Ports;
using workStation2.Language;
using System.Windows.Forms;

namespace workStation2.Update
{
    public class UpdateYmodemNew : UpdateYmodem
    {
        /// <summary>
        /// Payload size of each data frame, the YModem 1024-byte block, so a 2500-byte file goes
        /// out as 1024, 1024 and 452 bytes.
        /// </summary>
        private int data_length = 1024;
        /// <summary>
        /// Delays in milliseconds that my_sleep waits at 9600 baud (also used for any unknown rate)
        /// and at 115200 baud.
        /// </summary>
        private int sleep_time_9600 = 100;
        private int sleep_time_115200 = 33;
        private BaseLanguage bsl;
        /// <summary>
        /// When true, DevicePreUpdate moves the link to 115200 baud after boot and Update sets 9600
        /// again at the end.
        /// </summary>
        public bool high_speed = false;
        /// <summary>
        /// Text placed in the fourth field of every device command and searched for in replies as
        /// the sign that the device answered.
        /// </summary>
        public string axis;
        public SerialPort sp;

        /// <summary>
        /// Drives the device through boot, optional high-speed and update-mode commands, returning
        /// true once update mode answers and false on a write error or when boot never answers.
        /// </summary>
        public async Task<bool> DevicePreUpdate()
        {
            Console.WriteLine("开始升级");
            MyProject mp = CommonField.cf.MyProject;
            // BLDC devices skip all device commands and go straight to the YModem handshake.
            if (CommonField.cf.funcBase.IsBLDC())
            {
                return true;
            }

            // 进入boot
            bool pre_update = false;
            string cmd = $"40 41 42 {axis} 01 59 5A 5B";
            byte[] data = CommonField.cf.funcCom.HandleSendMsg(cmd, false);
            string send_data = CommonField.cf.funcBase.PrintByteArray(data);
            // Like send_data, the boot command is tried at most ten times before the stage fails.
            int boot_retry = 0;
            while (boot_retry++ < 10)
            {

                if (pre_update)
                {
                    break;
                }
                else
                {
                    CommonField.cf.funcBase.SetRunningLog($"发送 {send_data}", 0, true);
                    try
                    {
                        sp.Write(data, 0, data.Length);
                        CommonField.cf.funcBase.PrintByteArray(data);
                    }
                    catch(Exception e)
                    {
                        CommonField.cf.funcBase.SetRunningLog(e.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }
                    // Gives the device 50 ms before reading whatever has arrived; a reply counts
                    // when its printed form contains axis anywhere.
                    await Task.Delay(50);
                    byte[] buffer = CommonField.cf.funcCom.receive_data(mp);
                    string rds = CommonField.cf.funcBase.PrintByteArray(buffer);
                    CommonField.cf.funcBase.SetRunningLog($"接收 {rds}", 1, true);
                    if (rds.Contains(axis))
                    {
                        pre_update = true;
                        break;
                    }
                    buffer = null;
                }
            }
            if (!pre_update)
            {
                return false;
            }
            if (high_speed)
            {
                // 进入升级模式并设置成高速模式
                CommonField.cf.funcBase.SetRunningLog("进入高速模式",2, true);


                // Command 04 asks for update mode at high speed. The port is then closed, set to
                // 115200 and reopened with 300 ms pauses, so the device has time to switch too.
                cmd = $"40 41 42 {axis} 04 59 5A 5B";
                data = CommonField.cf.funcCom.HandleSendMsg(cmd, false);

                try
                {
                    sp.Write(data, 0, data.Length);
                }
                catch (Exception e)
                {
                    CommonField.cf.funcBase.SetRunningLog(e.StackTrace, 2, true);
                    CommonField.cf.funcBase.ComConnectError2();
                    return false;
                }
                string send_data_boot = CommonField.cf.funcBase.PrintByteArray(data);
                CommonField.cf.funcBase.SetRunningLog($"发送: {send_data_boot}", 0, true);
                await my_sleep();
                mp.IsOpen = false;
                CommonField.cf.funcBase.SetRunningLog($"当前波特率{this.sp.BaudRate}", 2, true);
                await Task.Delay(300);
                this.sp.BaudRate = 115200;
                await Task.Delay(300);
                mp.IsOpen = true;
                pre_update = false;
                CommonField.cf.funcBase.SetRunningLog($"当前波特率{this.sp.BaudRate}", 2, true);
                await Task.Delay(300);
                // At the new rate the boot command 01 is resent every 30 ms with no retry limit
                // until a reply contains axis; only a write failure ends the loop early.
                cmd = $"40 41 42 {axis} 01 59 5A 5B";
                data = CommonField.cf.funcCom.HandleSendMsg(cmd, false);
                while (true)
                {
                    if (pre_update)
                    {
                        break;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog($"发送 {send_data_boot}", 0, true);
                        try
                        {
                            sp.Write(data, 0, data.Length);
                        }
                        catch (Exception e)
                        {
                            CommonField.cf.funcBase.SetRunningLog(e.StackTrace, 2, true);
                            CommonField.cf.funcBase.ComConnectError2();
                            return false;
                        }
                        await Task.Delay(30);
                        byte[] buffer = CommonField.cf.funcCom.receive_data(mp);
                        string rds = CommonField.cf.funcBase.PrintByteArray(buffer, true, false);
                        CommonField.cf.funcBase.SetRunningLog($"接收 {rds}", 1, true);
                        if (rds.Contains(axis))
                        {
                            pre_update = true;
                            break;
                        }
                        buffer = null;
                    }
                }
            }

            // Command 02 enters update mode. It is resent after each my_sleep wait until any reply
            // whose printed text is longer than two characters arrives, which returns true; there
            // is no retry limit, so only a write error returns false.
            bool into_update = false;
            // 升级模式
            cmd = $"40 41 42 {axis} 02 59 5A 5B";
            data = CommonField.cf.funcCom.HandleSendMsg(cmd, false);
            string send_data_update = CommonField.cf.funcBase.PrintByteArray(data);
            while (true)
            {
                if (into_update)
                {
                    break;
                }
                CommonField.cf.funcBase.SetRunningLog($"发送 {send_data_update} 当前波特率 {this.sp.BaudRate}", 0, true);
                try
                {
                    sp.Write(data, 0, data.Length);
                }
                catch (Exception e)
                {
                    CommonField.cf.funcBase.SetRunningLog(e.StackTrace, 2, true);
                    CommonField.cf.funcBase.ComConnectError2();
                    return false;
                }

                await my_sleep();
                byte[] buffer1 = CommonField.cf.funcCom.receive_data(mp);
                string rds = CommonField.cf.funcBase.PrintByteArray(buffer1, true, false);
                CommonField.cf.funcBase.SetRunningLog($"接收 {rds}", 1, true);
                if (rds.Length > 2)
                {
                    return true;
                }
                buffer1 = null;
            }
            return false;
        }

        /// <summary>
        /// Sends the byte 0x31 every 10 ms for twelve rounds. After that it keeps reading whatever
        /// has arrived every 10 ms until a short reply containing 43 shows the device is ready; 43
        /// is the YModem 'C' a receiver sends to ask for CRC frames. There is no time limit, and a
        /// failed write or read returns false.
        /// </summary>
        public async Task<bool> YmodemPreUpdate()
        {
            MyProject mp = CommonField.cf.MyProject;
            int count = 0;
            CommonField.cf.funcBase.SetRunningLog($"PreUpdate 开始时间戳 {CommonField.cf.funcBase.GetTimeStamp("s")}", 2, true);
            while (true)
            {
                try
                {
                    byte[] cmd = new byte[1] { 0x31 };
                    try
                    {
                        // count runs 0 to 11 across the first twelve passes, so twelve bytes are
                        // written; the increment makes count 12 in the twelfth pass, which is the
                        // first pass that also reads.
                        if (count <= 11)
                        {
                            sp.Write(cmd, 0, 1);
                        }
                    }
                    catch (Exception e)
                    {
                        CommonField.cf.funcBase.SetRunningLog(e.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }
                    await Task.Delay(10);
                    count++;
                    if (count > 11)
                    {
                        int len = sp.BytesToRead;
                        byte[] buffer = new byte[len];
                        try
                        {
                            sp.Read(buffer, 0, len);
                            string str = CommonField.cf.funcBase.PrintByteArray(buffer, true, false);
                            // The token limit rejects longer replies that merely contain 43 among
                            // other bytes: "43" or "43 43" pass, a five-byte reply does not.
                            if (str.Contains("43") && str.Split(' ').Length < 5)
                            {
                                CommonField.cf.funcBase.SetRunningLog("PreUpdate 接收到Ymoden预升级内容: " + str, 2, true);
                                CommonField.cf.funcBase.SetRunningLog("PreUpdate 进入升级模式", 2, true);
                                return true;
                            }
                            CommonField.cf.funcBase.SetRunningLog("PreUpdate 接收到: " + str, 2, true);
                        }
                        catch
                        {
                            CommonField.cf.funcBase.ComConnectError2();
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the stages in order and stops with the update_fail1 message at the first one that
        /// fails, so no file data is sent unless both handshakes succeeded.
        /// </summary>
        public async Task Update()
        {
            // Language table for the current user; the ?? "" fallbacks below show an empty message
            // when GetProperty returns null.
            bsl = CommonField.cf.dict_language[CommonField.cf.User.language_name];
            MyProject mp = CommonField.cf.MyProject;
            if (!mp.IsOpen)
            {
                mp.IsOpen = true;
            }

            AddTextBox("设备预更新");
            bool is_pre_update = await DevicePreUpdate();
            if (!is_pre_update)
            {
                CommonField.cf.funcBase.SetRunningLog("升级失败",2, true);
                AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                return;
            }
            await Task.Delay(50);
            AddTextBox("Ymodem预更新");
           bool is_ymodem_pre_update = await YmodemPreUpdate();
            if (!is_ymodem_pre_update)
            {
                CommonField.cf.funcBase.SetRunningLog("升级失败", 2, true);
                AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                return;
            }

            await Task.Delay(50);
            CommonField.cf.funcBase.SetRunningLog("进入升级页面",2, true);
            AddTextBox(bsl.GetProperty("enter_update") ?? "");
            int totalLength = file_data.Length; // 总数据长度
            // Frame count rounded up: 2500 bytes give ceil(2.44) = 3. An empty file gives zero
            // frames, so only the header and EOT are sent.
            int iterations = (int)Math.Ceiling((double)totalLength / data_length); // 迭代次数
            // 发送头帧
            byte[] fileName = Encoding.ASCII.GetBytes($"{file_name}\0{totalLength}");
            // The header carries the file name and its decimal length separated by a NUL and uses
            // sequence number 0. Its reply is not checked, because rd is overwritten by the first
            // data frame.
            byte[] header_tick = BuildYModemFrame(fileName, 0, true, 0);
            CommonField.cf.funcBase.SetRunningLog(bsl.GetProperty("send_head_tick") ?? "", 2, true);
            CommonField.cf.funcBase.PrintByteArray(header_tick);
            string rd = await send_data(header_tick, this.sp);

            // 发送数据
            for (int i = 0; i < iterations; i++)
            {
                CommonField.cf.funcBase.SetRunningLog($"{bsl.GetProperty("di")} {i + 1} {bsl.GetProperty("ci")}/ {iterations}", 2, true);
                int currentOffset = i * data_length;
                // The last frame takes only what remains, e.g. 2500 - 2048 = 452 bytes, so the
                // array below is always currentLength long.
                int currentLength = Math.Min(data_length, totalLength - currentOffset);
                byte[] currentArray;

                if (currentLength == data_length)
                {
                    currentArray = new byte[data_length];
                }
                else
                {
                    currentArray = new byte[currentLength];
                }
                Array.Copy(file_data, currentOffset, currentArray, 0, currentLength);
                // Sequence numbers start at 1 after the header's 0 and wrap modulo 256, so frame
                // 256 goes out as 0.
                byte[] array_data = BuildYModemFrame(currentArray, (i + 1) % 256, true, 1);
                CommonField.cf.funcBase.PrintByteArray(array_data);
                rd = await send_data(array_data, this.sp);

                // Percent done, rounded away from zero to a whole number: after frame 2 of a
                // 2500-byte file, 2048/2500 gives 81.92 and then 82.
                float progress = ((float)(currentOffset + currentLength) / totalLength) * 100; // 计算进度百分比
                string progress_str = Math.Round(progress, MidpointRounding.AwayFromZero).ToString();
                float progress_bar_float = (float)Math.Round(int.Parse(progress_str) / 100.00, 2) * 100;
                // Replies are compared as printed hex. 15 (NAK) aborts, and 06 (ACK) alone or
                // followed by 43 continues. Anything else aborts and closes the port, including
                // the empty string send_data returns on timeout.
                if (rd == "15")
                {
                    AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                    return;
                }
                else if (rd == "06" || rd.Contains("06 43"))
                {
                    // The bar is redrawn every third frame and on each of the last ten, so the
                    // final 100 is always shown; with 20 frames that is i = 0, 3, 6, 9 and 10
                    // through 19.
                    if (i % 3 == 0 || (i >= (iterations - 10)))
                    {
                        CommonField.cf.form_update.SetProgressBar((int)progress_bar_float);
                        await Task.Delay(16);
                    }
                }
                else
                {
                    AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                    mp.IsOpen = false;
                    return;
                }
                await my_sleep();
            }
            AddTextBox(bsl.GetProperty("data_block_success") ?? "");
            // 0x04 is EOT, ending the transfer; its reply in rds1 is not inspected.
            byte[] array_end = new byte[1] { 0x04 };
            CommonField.cf.funcBase.PrintByteArray(array_end);
            string rds1 = await send_data(array_end, this.sp);
            AddTextBox(bsl.GetProperty("send_end_data") ?? "");
            // After a high-speed transfer, waits one my_sleep interval and then sets the port back
            // to 9600.
            if (this.high_speed)    
            {
                await my_sleep();
                this.sp.BaudRate = 9600;
            }
        }
        /// <summary>
        /// 睡眠
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="sleep_time"></param>
        /// <returns></returns>
        public async Task my_sleep(bool flag = false, int sleep_time = 50)
        {
            MyProject mp = CommonField.cf.MyProject;
            // With flag false the delay follows the current baud rate and sleep_time is ignored:
            // 100 ms at 9600 or any unknown rate, 33 ms at 115200. Only flag true uses sleep_time.
            if (flag == false)
            {
                switch (this.sp.BaudRate)
                {
                    case 9600:
                        await Task.Delay(sleep_time_9600);
                        break;
                    case 115200:
                        await Task.Delay(sleep_time_115200);
                        break;
                    default:
                        await Task.Delay(sleep_time_9600);
                        break;
                }
            }
            else
            {
                await Task.Delay(sleep_time);
            }
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sp"></param>
        /// <param name="is_wait"></param>
        /// <returns></returns>
        public async Task<string> send_data(byte[] data, SerialPort sp,bool is_wait = true)
        {
            CommonField.cf.funcBase.SetRunningLog($"发送 {CommonField.cf.funcBase.PrintByteArray(data)} 波特率:{CommonField.cf.MyProject.SerialPort.BaudRate}", 2, true);
            // The write sits outside the try, so a write failure reaches the caller instead of
            // becoming an empty string.
            sp.Write(data, 0, data.Length);
            if (is_wait == false)
            {
                return "";
            }
            try
            {
                // Polls up to ten times, each after a my_sleep wait, and returns the first
                // non-empty read as printed hex. Ten empty polls (about 1 s at 9600 or 330 ms at
                // 115200) or a read exception give an empty string.
                for (int i = 0; i < 10; i++)
                {
                    await my_sleep(false, 50);
                    int len = sp.BytesToRead;
                    byte[] buffer = new byte[len];
                    sp.Read(buffer, 0, len);
                    if (buffer.Length == 0)
                    {
                        continue;
                    }
                    else
                    {
                        return CommonField.cf.funcBase.PrintByteArray(buffer);
                    }
                }
                return "";
            }
            catch (Exception)
            {
               return "";
            }
        }
    }
}
