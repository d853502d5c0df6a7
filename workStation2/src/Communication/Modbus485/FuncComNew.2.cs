/*
 * Provides the RS485 channel on top of System.IO.Ports.SerialPort. The port is either adopted from
 * the project in the constructor or supplied later through SetSerialPort. Open must succeed before
 * any traffic is sent. SendAndReceive clears both buffers, writes the frame, sleeps for a fixed
 * share of the configured read period, and then returns whatever bytes have arrived. A closed
 * port, empty input and any I/O error are all logged where relevant and reported the same way: as
 * an empty array, or as a silent return from SendOnly.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace workStation2.Communication.Modbus485
{
    /// <summary>
    /// 新一代 Modbus-RTU 串口适配器
    /// </summary>
    public class FuncComNew : workStation2.Communication.BaseCommunicate.BaseCommunication
    {
        // 底层由 .NET 提供的标准串口类
        private SerialPort _serialPort;
        private readonly MyProject _myProject;

        public override string ConnectType => "RS485";
        public override bool IsOpen => _serialPort != null && _serialPort.IsOpen;

        // 构造：工程已有串口时直接使用
        public FuncComNew(MyProject myProject)
        {
            // A missing project throws at once. A project without a port leaves _serialPort null,
            // and Open then throws until SetSerialPort supplies one.
            _myProject = myProject ?? throw new ArgumentNullException(nameof(myProject));
            
            // 如果工程内已经有全局写好的物理串口，直接挂载接手过来
            if (_myProject.SerialPort != null)
            {
                _serialPort = _myProject.SerialPort;
            }
        }

        public void SetSerialPort(SerialPort port)
        {
            if (port == null) throw new ArgumentNullException(nameof(port));
            // The old port is closed before it is replaced, and a failure to close is only written
            // to the console. The new port is not opened here, and the project's own SerialPort
            // reference is not changed.
            if (_serialPort != null && _serialPort.IsOpen)
            {
                try { _serialPort.Close(); } catch (Exception ex) { Console.WriteLine("Close old port warning: " + ex.Message); }
            }
            _serialPort = port;
        }

        /// <summary>
        /// 开启串口（已打开则跳过）
        /// </summary>
        public override void Open()
        {
            if (_serialPort == null)
            {
                throw new InvalidOperationException("SerialPort object is not initialized.");
            }
            if (!_serialPort.IsOpen)
            {
                try
                {
                    _serialPort.Open();
                    CommonField.cf.funcBase.SetRunningLog($"RS485 Port [{_serialPort.PortName}] Opened", 1, true);
                }
                catch (Exception ex)
                {
                    CommonField.cf.funcBase.SetRunningLog($"Failed to open RS485 Port: {ex.Message}", 3, true);
                    // The failure is logged and then rethrown, so callers still see it.
                    throw;
                }
            }
        }

        /// <summary>
        /// 强制释放断开
        /// </summary>
        public override void Close()
        {
            if (_serialPort != null && _serialPort.IsOpen)
            {
                try
                {
                    _serialPort.Close();
                    CommonField.cf.funcBase.SetRunningLog($"RS485 Port [{_serialPort.PortName}] Closed", 1, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error closing port: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 掉线检测：除了判断 IsOpen 状态，还检查该端口是否仍在系统的串口列表中
        /// </summary>
        public override bool CheckPhysicalDisconnect()
        {
            // Any exception from listing the ports is swallowed, and the port then counts as still
            // connected.
            if (!IsOpen) return true;
            try
            {
                // 端口已不在系统串口列表中，视为拔线
                var ports = SerialPort.GetPortNames();
                if (!ports.Contains(_serialPort.PortName))
                {
                    return true; 
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 发送字节数组并等待回执
        /// </summary>
        public override byte[] SendAndReceive(byte[] data)
        {
            if (_serialPort == null || !_serialPort.IsOpen) return Array.Empty<byte>();
            if (data == null || data.Length == 0) return Array.Empty<byte>();

            try
            {
                // Stale bytes are discarded first, so the bytes read afterwards should belong to
                // this request.
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
                
                _serialPort.Write(data, 0, data.Length);
                // The wait is 70% of SerialPortReadPeriod, with a minimum of 10 ms. For example, a
                // period of 100 gives 70 ms, and a period of 10 gives 7 ms, which is raised to 10.
                // A reply that is still arriving after the wait is returned only in part.
                int wait = (int)(CommonField.bc.SerialPortReadPeriod * 0.7);
                if (wait < 10) wait = 10;
                Thread.Sleep(wait);
                
                int length = _serialPort.BytesToRead;
                if (length > 0)
                {
                    byte[] buffer = new byte[length];
                    int actual = _serialPort.Read(buffer, 0, length);
                    // Read can return fewer bytes than BytesToRead reported. In that case only the
                    // bytes actually received are copied out.
                    if (actual < length)
                    {
                        byte[] trimmed = new byte[actual];
                        Array.Copy(buffer, trimmed, actual);
                        return trimmed;
                    }
                    return buffer;
                }
                return Array.Empty<byte>();
            }
            catch (Exception ex)
            {
                // The error is logged and an empty array is returned, so the caller sees the same
                // result as when no reply arrived.
                CommonField.cf.funcBase.SetRunningLog("RS485 SendAndReceive Error: " + ex.Message, 3, true);
                return Array.Empty<byte>();
            }
        }

        public override void SendOnly(byte[] data)
        {
            // A closed port or empty data returns without writing anything and without logging.
            if (_serialPort == null || !_serialPort.IsOpen) return;
            if (data == null || data.Length == 0) return;
            try
            {
                _serialPort.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                CommonField.cf.funcBase.SetRunningLog("RS485 Send Only Error: " + ex.Message, 3, true);
            }
        }
    }
}
