/*
 * Runs a firmware upgrade of a serial-connected device using a YMODEM-style transfer, with the
 * shared project's serial port for traffic and the update form for log text and progress. Update
 * runs the stages in a fixed order: DevicePreUpdate switches a BLDC device into upgrade mode
 * (optionally moving the link to 115200 baud), YmodemPreUpdate polls until the device answers 0x43
 * ('C'), and only then are the header frame, the data frames and EOT sent. Each frame is built by
 * BuildYModemFrame, which pads the payload and appends a CRC-16 from AppendCRC16, and send_data
 * writes it and returns the reply as hex text. The wait between writing and reading comes from
 * my_sleep, which picks it by the current baud rate. UI calls are marshalled onto the form's
 * thread. Update reads file_data, file_name and axis, so they must be set before it runs.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using System.Data;
using System.Diagnostics;
using OxyPlot;
using OxyPlot.Series;
using Newtonsoft.Json.Linq;
using OxyPlot.Axes;
using System.IO.Ports;

namespace workStation2.Update
{
    public class UpdateYmodem
    {
        /// <summary>
        /// Language table used to look up UI strings by key. Every GetProperty result in this class
        /// is coalesced to "" before display. It is assigned at the start of Update and in
        /// ChangeVersion's message branch.
        /// </summary>
        Language.BaseLanguage bsl;



        /// <summary>
        /// Read delay in milliseconds that my_sleep uses at 9600 baud and for any baud rate it does
        /// not recognise.
        /// </summary>
        private int sleep_time_9600 = 100;

        /// <summary>
        /// Read delay in milliseconds that my_sleep uses at 115200 baud.
        /// </summary>
        private int sleep_time_115200 = 20;

        /// <summary>
        /// Payload bytes per data frame. It equals BuildYModemFrame's STX block size, so every
        /// chunk except the last exactly fills one 1024-byte frame.
        /// </summary>
        private int data_length = 1024;
        /// <summary>
        /// Name sent in the header frame, followed by a NUL byte and the decimal file length.
        /// </summary>
        public string file_name;

        public string file_path;

        /// <summary>
        /// Firmware image that Update splits into frames. It must be non-null when Update runs.
        /// </summary>
        public byte[] file_data;

        /// <summary>
        /// Text placed in the axis slot of the space-separated hex commands built in
        /// DevicePreUpdate. The group-0 command fills that same slot with "00".
        /// </summary>
        public string axis;

        /// <summary>
        /// 执行升级要执行的程序
        /// </summary>
        /// <returns></returns>
        public async Task Update()
        {
            // 获取多语言
            this.bsl = CommonField.cf.dict_language[CommonField.cf.User.language_name];

            // 获得设备列表
            MyProject myProject = CommonField.cf.MyProject;

            // 首先进行设备是否BLDC的判断
            bool is_device_preupdate = await this.DevicePreUpdate();
            // A failed device stage stops the upgrade before any YMODEM traffic is sent.
            if (!is_device_preupdate)
            {
                CommonField.cf.funcBase.SetRunningLog("升级失败", 2, true);
                this.AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                return;

            }


            // One-second pause between the device stage and the YMODEM handshake.
            await Task.Delay(1000);
            // 进行Ymodem预处理
                bool is_ymodem_preupdate = await this.YmodemPreUpdate();

            // 如果预处理失败则停止升级
            if (!is_ymodem_preupdate)
            {
                // No 'C' handshake means no frames are sent.
                CommonField.cf.funcBase.SetRunningLog("升级失败", 2, true);
                this.AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                return;
            }


            await Task.Delay(1000);
            CommonField.cf.funcBase.SetRunningLog("进入升级页面", 2, true);
            this.AddTextBox(bsl.GetProperty("enter_update") ?? "");


            // Worked example: a 2500-byte image gives ceil(2500/1024) = 3 data frames, at offsets
            // 0, 1024 and 2048, with the last carrying 452 bytes.
            int totalLength = file_data.Length;
            int iterations = (int)Math.Ceiling((double)totalLength / data_length);

            // Header payload is the name, a NUL byte and the length as decimal text, for example
            // "fw.bin\0" followed by "2500". BuildYModemFrame sends it as block 0 in mode 0, so
            // unused bytes are zero-filled, in a 128-byte SOH frame unless the text exceeds 128
            // bytes.
            byte[] fileName = Encoding.ASCII.GetBytes($"{file_name}\x00{totalLength}");

            byte[] header_tick = BuildYModemFrame(fileName, 0, true);
            CommonField.cf.funcBase.SetRunningLog(bsl.GetProperty("send_head_tick") ?? "", 2, true); // 发送文件名帧和帧标志

            CommonField.cf.funcBase.PrintByteArray(header_tick, true, true);
            // 等待设备返回信息 发送数据获得返回数据
            string rd = await this.send_data(header_tick, myProject.SerialPort);
            // Data blocks are numbered from 1. Block number (i + 1) % 256 wraps, so the 256th
            // block is sent as 0, keeping BuildYModemFrame's 0-255 range.
            for (int i = 0; i < iterations; i++)
            {
                CommonField.cf.funcBase.SetRunningLog($"{bsl.GetProperty("di")} {i + 1} {bsl.GetProperty("ci")}/ {iterations}", 2, true);

                int currentOffset = i * data_length;
                // Math.Min trims only the last chunk, for example 2500 - 2048 = 452.
                int currentLength = Math.Min(data_length, totalLength - currentOffset);
                byte[] currentArray = new byte[data_length];
                // The last chunk gets an array of its exact length, so BuildYModemFrame sees the
                // real size. It then pads with 0x1A (mode 1) and picks a 128-byte SOH frame when
                // 128 bytes or fewer remain.
                if (currentLength != data_length)
                    currentArray = new byte[currentLength];
                Array.Copy(file_data, currentOffset, currentArray, 0, currentLength);

                // 创建dataframe

                byte[] array_data = BuildYModemFrame(currentArray, (i + 1) % 256, true, 1);
                CommonField.cf.funcBase.PrintByteArray(array_data, true, true);

                rd = await this.send_data(array_data, myProject.SerialPort);

                // Percentage of bytes sent after this block, for example 2048 / 2500 * 100 = 81.92
                // after block 2.
                float progress = ((float)(currentOffset + currentLength) / totalLength) * 100;

                string progressStr = Math.Round(progress, MidpointRounding.AwayFromZero).ToString();

                // The rounded percentage (82 in that example) is parsed, divided by 100, rounded
                // to two decimals and scaled back to a 0-100 value for the progress bar.
                float progress_bar_float = (float)((float)Math.Round((decimal)(int.Parse(progressStr) / 100.0f), 2)) * 100;

                // "15" is a NAK (0x15) reply, which ends the upgrade at once.
                if (rd == "15")
                {
                    this.AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                    return;
                }
                // An ACK ("06"), alone or followed by 'C', accepts the block. Any other reply,
                // including the empty string that send_data returns after a timeout, falls through
                // to the failure branch.
                if (rd == "06" || rd.Contains("06 43"))
                {
                    // To limit UI work, the bar is refreshed only on every third block and on the
                    // last ten blocks, each refresh followed by a 16 ms pause.
                    if (i % 3 == 0 || i >= iterations - 10)
                    {
                        CommonField.cf.form_update.SetProgressBar((int)(progress_bar_float));
                        await Task.Delay(16);
                    }
                }
                else
                {
                    this.AddTextBox(bsl.GetProperty("update_fail1") ?? "");
                    // On failure the port is closed before returning.
                    myProject.IsOpen = false;

                    return;
                }

            }
            this.AddTextBox(bsl.GetProperty("data_block_success") ?? "");

            // A single 0x04 (EOT) byte ends the transfer once every data block has been
            // acknowledged.
            byte[] array_end = new byte[] { 0x04 };
            CommonField.cf.funcBase.PrintByteArray(array_end, true, true);
            var rds = await this.send_data(array_end, myProject.SerialPort);

            this.AddTextBox(bsl.GetProperty("send_end_data") ?? "");

            // 关闭端口
            myProject.IsOpen = false;
        }


        /// <summary>
        /// Forces the port to 9600 baud, opens it if needed, then sends the character '1' about
        /// every 10 ms until the device answers. Returns true only on that answer and false on any
        /// serial exception, so the loop has no other exit.
        /// </summary>
        public async Task<bool> YmodemPreUpdate()
        {
            // 获得设备列表
            MyProject myProject = CommonField.cf.MyProject;

            myProject.SerialPort.BaudRate = 9600;
            // 打开端口
            if (!myProject.IsOpen)
                myProject.IsOpen = true;

            int count = 0;
            CommonField.cf.funcBase.SetRunningLog($"PreUpdate 开始时间戳 {CommonField.cf.funcBase.GetTimeStamp("s")}", 2, true);
            while (true)
            {
                try
                {
                    // The ASCII byte '1' (0x31) is written on every pass of the loop.
                    byte[] cmd = new byte[] { (byte)'1' };
                    try
                    {
                        myProject.SerialPort.Write(cmd, 0, cmd.Length);
                    }
                    catch (Exception ex)
                    {
                        CommonField.cf.funcBase.SetRunningLog(ex.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }

                    await Task.Delay(10);
                    count += 1;
                    // The first eleven writes are sent without reading. From the twelfth pass on,
                    // each pass drains everything pending, which discards stale bytes.
                    if (count > 11)
                    {
                        int len = myProject.SerialPort.BytesToRead;
                        byte[] arrayReceivedData = new byte[len];

                        try
                        {
                            myProject.SerialPort.Read(arrayReceivedData, 0, len);
                            String msg_rec = CommonField.cf.funcBase.PrintByteArray(arrayReceivedData, true);
                            // Success needs the drained bytes to be exactly one 0x43 ('C'). A 'C'
                            // that arrives together with other bytes in the same read does not
                            // match.
                            if (msg_rec == "43")
                            {
                                CommonField.cf.funcBase.SetRunningLog($"PreUpdate 接收到Ymoden预升级内容: {msg_rec}", 2, true);
                                CommonField.cf.funcBase.SetRunningLog("PreUpdate 进入升级模式", 2, true);
                                return true;
                            }

                        }
                        catch (Exception)
                        {
                            CommonField.cf.funcBase.ComConnectError2();
                            return false;
                        }

                    }
                }
                catch (Exception)
                {

                    return false;
                }

            }
        }

        /// <summary>
        /// 进行设备是否BLDC的判断
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DevicePreUpdate()
        {
            // Returns true at once when IsBLDC is false. Otherwise it returns true only after the
            // upgrade command gets a reply, and false if any write throws; the retry loops have no
            // count limit.
            MyProject myProject = CommonField.cf.MyProject;

            // 查看文件是否为BLDC
            if (CommonField.cf.funcBase.IsBLDC())
            {
                bool is_bldc = false;
                // The command bytes are written as hex text and turned into bytes by
                // HandleSendMsg, with the axis inserted into the fifth slot.
                string cmd = "40 41 42 01 " + this.axis + " 59 5A 5B"; //切换到BLDC下


                byte[] data = CommonField.cf.funcCom.HandleSendMsg(cmd);
                string print_str = CommonField.cf.funcBase.PrintByteArray(data, true);
                // Resends every 30 ms until the reply's hex text contains "63".
                while (!is_bldc)
                {
                    CommonField.cf.funcBase.SetRunningLog("发送 " + print_str, 0, true);
                    try
                    {
                        myProject.SerialPort.Write(data, 0, data.Length);
                    }
                    catch (Exception ex)
                    {
                        CommonField.cf.funcBase.SetRunningLog(ex.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }

                    await Task.Delay(30);
                    byte[] rd = CommonField.cf.funcCom.receive_data(myProject);
                    string s = CommonField.cf.funcBase.PrintByteArray(rd, true);
                    CommonField.cf.funcBase.SetRunningLog("接收 " + s, 1, true);
                    if (s.Contains("63"))
                        is_bldc = true;
                }


                // High-speed mode sends command 04, closes the port, reopens it at 115200 baud and
                // sends command 01 with group 00. After this, my_sleep waits 20 ms instead of 100
                // ms.
                if (CommonField.cf.form_update.checkBox_high_speed.Checked)
                {
                    CommonField.cf.funcBase.SetRunningLog($"进入高速模式", 2, true);

                    // 切换到第一组 写高速指令去升级 切换波特率

                    cmd = "40 41 42 04 " + this.axis + " 59 5A 5B"; //下发高速指令

                    data = CommonField.cf.funcCom.HandleSendMsg(cmd);
                    try
                    {


                        myProject.SerialPort.Write(data, 0, data.Length);
                    }
                    catch (Exception ex)
                    {
                        CommonField.cf.funcBase.SetRunningLog(ex.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }
                    //
                    print_str = CommonField.cf.funcBase.PrintByteArray(data, true);
                    CommonField.cf.funcBase.SetRunningLog($"发送: {print_str}", 0, true);

                    await this.my_sleep(false);
                    
                    byte[] rd = CommonField.cf.funcCom.receive_data(myProject);
                    string s = CommonField.cf.funcBase.PrintByteArray(rd, true);
                    CommonField.cf.funcBase.SetRunningLog("接收 " + s, 1, true);

                    // The baud rate is changed only while the port is closed, with 30 ms pauses
                    // around the reopen.
                    myProject.IsOpen = false;

                    CommonField.cf.funcBase.SetRunningLog($"当前波特率{myProject.SerialPort.BaudRate}", 2, true);

                    await Task.Delay(30);
                    myProject.SerialPort.BaudRate = 115200;

                    await Task.Delay(30);
                    myProject.IsOpen = true;
                    CommonField.cf.funcBase.SetRunningLog($"当前波特率{myProject.SerialPort.BaudRate}", 2, true);

                    await Task.Delay(30);

                    // 切换到第0组参数去升级

                    cmd = "40 41 42 01 00 59 5A 5B"; //切换到第0组参数

                    data = CommonField.cf.funcCom.HandleSendMsg(cmd);
                    try
                    {
                        
                        myProject.SerialPort.Write(data, 0, data.Length);
                    }
                    catch (Exception ex)
                    {
                        CommonField.cf.funcBase.SetRunningLog(ex.StackTrace, 2, true);

                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }

                    print_str = CommonField.cf.funcBase.PrintByteArray(data, true);
                    CommonField.cf.funcBase.SetRunningLog($"发送: {print_str}", 0, true);

                    await this.my_sleep(false);
                    rd = CommonField.cf.funcCom.receive_data(myProject);
                    s = CommonField.cf.funcBase.PrintByteArray(rd, true);
                    CommonField.cf.funcBase.SetRunningLog("接收 " + s, 1, true);

                    await this.my_sleep(false);

               }

                // 下发进入升级指令，直到设备应答
                cmd = "40 41 42 02 " + this.axis + " 59 5A 5B";

                // Upgrade-entry command 02 for the axis, resent until a reply arrives.
                data = CommonField.cf.funcCom.HandleSendMsg(cmd);
                print_str = CommonField.cf.funcBase.PrintByteArray(data, true);
                while (true)
                {
                    CommonField.cf.funcBase.SetRunningLog($"发送 {print_str} 当前波特率 {myProject.SerialPort.BaudRate}", 0, true);
                    try
                    {
                        myProject.SerialPort.Write(data, 0, data.Length);
                    }
                    catch (Exception ex)
                    {
                        CommonField.cf.funcBase.SetRunningLog(ex.StackTrace, 2, true);
                        CommonField.cf.funcBase.ComConnectError2();
                        return false;
                    }

                    await this.my_sleep(false);
                    byte[] rd = CommonField.cf.funcCom.receive_data(myProject);
                    string s = CommonField.cf.funcBase.PrintByteArray(rd, true);
                    CommonField.cf.funcBase.SetRunningLog("接收 " + s, 1, true);
                    // Any reply whose hex text is longer than two characters counts as the
                    // device's acknowledgement.
                    if (s.Length > 2)
                        return true;
                }
            }

            return true;
        }


        /// <summary>
        /// Appends a line to the update form's log box, re-entering itself through a synchronous
        /// Invoke when called off the UI thread.
        /// </summary>
        public void AddTextBox(string text)
        {
            if (CommonField.cf.form_update.InvokeRequired)
            {

                CommonField.cf.form_update.Invoke(new Action(() => { this.AddTextBox(text); }));
                return;
            }
            // When the text already splits into more than 200 parts on '\n', the box is cleared
            // before the new line is added.
            if (CommonField.cf.form_update.richTextBox_info.Text.Split('\n').Length > 200)
                CommonField.cf.form_update.richTextBox_info.Text = "";
            CommonField.cf.form_update.richTextBox_info.Text = CommonField.cf.form_update.richTextBox_info.Text + text + "\n";
            CommonField.cf.form_update.richTextBox_info.SelectionStart = CommonField.cf.form_update.richTextBox_info.Text.Length - 1;//Set the current caret position at the end
            CommonField.cf.form_update.richTextBox_info.ScrollToCaret();//Now scroll it automatically
        }

        /// <summary>
        /// Wait between a write and the following read. With flag false (every call in this class),
        /// the delay follows the port's current baud: 100 ms at 9600, 20 ms at 115200, 100 ms
        /// otherwise. With flag true it waits sleep_time instead.
        /// </summary>
        private async Task my_sleep(bool flag = false, int sleep_time = 50)
        {
            MyProject mp = CommonField.cf.MyProject;
            if (!flag)
                switch (mp.SerialPort.BaudRate)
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

            else
            {
                await Task.Delay(sleep_time);
            }
        }


        /// <summary>
        /// Returns null when the path is empty or the file does not exist. In debug mode it returns
        /// the raw bytes.
        /// </summary>
        public byte[] DecryptFile(string filePath)
        {
            byte[] forwardHash = null;
            // 查看文件是否存在
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                // 读取文件内容
                byte[] fileData = File.ReadAllBytes(filePath);
                String fileName = Path.GetFileName(filePath);

                // 非调试模式下进行解密
                if (CommonField.cf.form_update.checkBox_debug.Checked == false)
                {
                    // 读取前16字节
                    byte[] md5 = new byte[16];
                    // 读取剩余的数据为密文内容
                    byte[] fileDataContent = new byte[fileData.Length - 16];

                    // The first 16 bytes and the remainder are passed separately to the decryptor.
                    // A file shorter than 16 bytes gives a negative array size above and throws.
                    Array.Copy(fileData, 0, md5, 0, 16);
                    Array.Copy(fileData, 16, fileDataContent, 0, fileData.Length - 16);

                    // 进行双文件解密
                    forwardHash = Crypto.DecryptFromCombinedFile(md5, fileDataContent);
                }
                else
                {
                    forwardHash = fileData;
                }
            }
            return forwardHash;
        }

        /// <summary>
        /// 构建Ymodem帧
        /// </summary>
        /// <param name="blockNumber">块编号(0-255)</param>
        /// <param name="includeCRC">是否包含CRC校验</param>
        /// <returns>完整的Ymodem数据帧</returns>
        public static byte[] BuildYModemFrame(byte[] fileData, int blockNumber, bool includeCRC = true, int mode = 0)
        {
            if (fileData == null)
                throw new ArgumentNullException(nameof(fileData));

            // Callers wrap the block counter modulo 256 before passing it, so any value outside
            // 0-255 throws here.
            if (blockNumber < 0 || blockNumber > 255)
                throw new ArgumentException("块编号必须在0-255之间", nameof(blockNumber));

            // 确定数据包头类型：SOH(128字节)或STX(1024字节)
            byte headerByte = 0x02;

            // 计算数据区大小
            int dataSize;
            // Payloads longer than 128 bytes use an STX (0x02) 1024-byte block, and shorter ones
            // use an SOH (0x01) 128-byte block. Math.Min below copies only the first 1024 bytes of
            // anything longer.
            if (fileData.Length > 128)
            {
                headerByte = 0x02;
                dataSize = 1024;
            }
            else
            {
                headerByte = 0x01;
                dataSize = 128;
            }

            // 准备数据区（不足的用特定字符填充）
            byte[] dataBlock = new byte[dataSize];
            Array.Copy(fileData, 0, dataBlock, 0, Math.Min(fileData.Length, dataSize));

            // 如果数据不足，按模式用0x00或0x1A填充
            if (fileData.Length < dataSize)
            {
                // Mode 0 (the header frame) pads with 0x00. Any other mode pads with 0x1A.
                if (mode == 0)
                {

                    for (int i = fileData.Length; i < dataSize; i++)
                    {
                        dataBlock[i] = 0x00;
                    }
                }
                else
                {
                    for (int i = fileData.Length; i < dataSize; i++)
                    {
                        dataBlock[i] = 0x1A; // Ymodem标准填充字符
                    }
                }
            }


            // 构建帧
            byte blockNum = (byte)blockNumber;
            // The complement byte of block 1 is (byte)~1 = 0xFE, so block number plus complement
            // is always 0xFF.
            byte nBlockNum = (byte)(~blockNumber); // 块编号的反码

            // 计算帧长度 = 头字节 + 块编号 + 反码 + 数据区（CRC另行追加）
            byte[] frame = new byte[3 + dataSize];

            // The frame layout is header byte, block number, complement, then the data area.
            // AppendCRC16 adds two more bytes, so the result is 1029 bytes for STX and 133 for
            // SOH.
            frame[0] = headerByte;
            frame[1] = blockNum;
            frame[2] = nBlockNum;
            Array.Copy(dataBlock, 0, frame, 3, dataSize);

            // 添加CRC校验
            return includeCRC ? AppendCRC16(frame) : frame;
        }

        /// <summary>
        /// 计算并追加CRC-16校验（CCITT算法）
        /// </summary>
        /// <param name="data">需要计算CRC的数据</param>
        /// <returns>添加CRC后的数据</returns>
        public static byte[] AppendCRC16(byte[] data)
        {
            // CRC-16 with polynomial 0x1021 and an initial value of 0, processed most-significant
            // bit first.
            const ushort polynomial = 0x1021; // CCITT多项式
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            ushort crc = 0;

            // The CRC covers only the data area. The first three bytes (header, block number and
            // complement) are skipped, so the input must be at least three bytes long.
            byte[] dataNew = new byte[data.Length - 3];
            Array.Copy(data, 3, dataNew, 0, data.Length - 3);

            foreach (byte b in dataNew)
            {
                // Worked example: for a single data byte 0x01, crc becomes 0x0100. Seven shifts
                // move the 1 bit to 0x8000, and the eighth shift overflows to 0 and XORs in the
                // polynomial, leaving 0x1021.
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (ushort)((crc << 1) ^ polynomial);
                    else
                        crc <<= 1;
                }
            }

            // 追加CRC（高位在前，低位在后）
            byte[] result = new byte[data.Length + 2];
            Array.Copy(data, 0, result, 0, data.Length);
            // The CRC is appended big-endian: 0x1021 is sent as 0x10, 0x21.
            result[data.Length] = (byte)(crc >> 8);     // CRC高8位
            result[data.Length + 1] = (byte)crc;        // CRC低8位

            return result;
        }


        /// <summary>
        /// Writes data and, when is_wait is true, polls up to ten times with my_sleep between
        /// polls. It returns the first non-empty read as hex text, or "" after ten empty polls
        /// (about 1 s at 9600 baud, 200 ms at 115200). Exceptions from the write are not caught
        /// here and reach the caller; exceptions while reading return "".
        /// </summary>
        public async Task<string> send_data(byte[] data, SerialPort sp, bool is_wait = true)
        {
            sp.Write(data, 0, data.Length);


            if (is_wait == false)
            {
                return "";
            }
            else
            {
                try
                {
                    int count = 0;

                    while (true)
                    {
                        count += 1;
                        // count is increased before the check, so exactly ten sleep-and-read
                        // passes run before the eleventh pass returns.
                        if (count > 10) return "";

                        await my_sleep();

                        int len = sp.BytesToRead;
                        byte[] arrayReceivedData = new byte[len];
                        sp.Read(arrayReceivedData, 0, len);
                        if (arrayReceivedData.Length > 0)
                        {
                            return CommonField.cf.funcBase.PrintByteArray(arrayReceivedData, true, true);
                        }

                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Unix time in seconds of the last version query. It starts at 0, so the first call always
        /// sends.
        /// </summary>
        long time_stamp = 0;
        public async Task ChangeVersion()
        {
            var mp = CommonField.cf.MyProject;

            long now_stamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // Queries are spaced more than three seconds apart. A call within that window shows a
            // message box instead of sending.
            if (now_stamp - time_stamp > 3)
            {
                time_stamp = now_stamp;
                // Query command 0xFF to axis 0x00, wrapped in the same 40 41 42 … 59 5A 5B framing
                // as the other commands. The port is opened only for this one exchange.
                byte[] cmd = new byte[] { 0x40, 0x41, 0x42, 0xFF, 0x00, 0x59, 0x5A, 0x5B }; // 查询逻辑
                CommonField.cf.funcBase.PrintByteArray(cmd, true, true);
                mp.IsOpen = true;
                var rd = await this.send_data(cmd, mp.SerialPort);
                mp.IsOpen = false;
            }
            else
            {
                this.bsl = CommonField.cf.dict_language[CommonField.cf.User.language_name];
                CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("message_crypto_info1"));
            }



        }

        // 方式1：使用Invoke（同步）
        public void SetProgressBar(double value)
        {
            if (CommonField.cf.form_update.InvokeRequired)
            {
                CommonField.cf.form_update.Invoke(new Action(() => { this.SetProgressBar(value); }));
                return;
            }

            // The value is truncated to an int both for the console line and for the progress bar.
            Console.WriteLine($"{(int)value}");
            CommonField.cf.form_update.uiProcessBar_update.Value = (int)value;
        }




    }




}
