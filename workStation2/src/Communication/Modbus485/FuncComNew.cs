/*
 * RS485 serial transport built on BaseCommunication. It wraps a SerialPort taken from the project
 * at construction or supplied later through SetSerialPort. Open and Close act only when the port
 * state needs it, and log the result. SendAndReceive does a blocking half-duplex exchange: it
 * clears the buffers, writes, sleeps for part of the communication period, then reads whatever has
 * arrived.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

using workStation2;
using workStation2.CommonField;
using workStation2.Communication.BaseCommunicate;
namespace workStation2.Communication.Modbus485
{
    public class FuncComNew : BaseCommunication
    {
        private SerialPort _serialPort;
        private readonly MyProject _myProject;
        public override string ConnectType => "RS485";

        public override bool IsOpen => _serialPort != null && _serialPort.IsOpen;
        private long time_stamp = 0;

        public FuncComNew(MyProject myProject)
        {
            // A null project throws here. A null port is allowed, but Open then throws until
            // SetSerialPort supplies one.
            _myProject = myProject ?? throw new ArgumentNullException(nameof(myProject));
            // 如果已经有初始化好的SerialPort，则引用它，否则等待Open时传入
            if (_myProject.SerialPort != null)
            {
                _serialPort = _myProject.SerialPort;
            }
        }

        public void SetSerialPort(SerialPort port)
        {
            if (port == null) throw new ArgumentNullException(nameof(port));
            
            // Close errors on the old port are only printed, so the new port is still assigned.
            if (_serialPort != null && _serialPort.IsOpen)
            {
                try { _serialPort.Close(); } catch(Exception ex) { Console.WriteLine("Close old port warning: " + ex.Message); }
            }
            _serialPort = port;
        }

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
                    workStation2.CommonField.cf.funcBase.SetRunningLog($"RS485 Port [{_serialPort.PortName}] Opened", 1, true);
                } 
                catch (Exception ex) 
                {
                    workStation2.CommonField.cf.funcBase.SetRunningLog($"Failed to open RS485 Port: {ex.Message}", 3, true);
                    // Rethrows after logging, so the caller sees why the port failed to open.
                    throw;
                }
            }
        }

        /// <summary>
        /// Close failures are printed and swallowed; the call never throws.
        /// </summary>
        public override void Close()
        {
            if (_serialPort != null && _serialPort.IsOpen)
            {
                try 
                {
                    _serialPort.Close();
                    workStation2.CommonField.cf.funcBase.SetRunningLog($"RS485 Port [{_serialPort.PortName}] Closed", 1, true);
                } 
                catch (Exception ex) 
                { 
                    Console.WriteLine("Error closing port: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Reports a disconnect when the port is closed, or when its name has left the system port
        /// list. An error while listing ports counts as still connected.
        /// </summary>
        public override bool CheckPhysicalDisconnect()
        {
            if (!IsOpen) return true;
            try
            {
                string[] ports = SerialPort.GetPortNames();
                if (!ports.Contains(_serialPort.PortName))
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        public override byte[] SendAndReceive(byte[] data)
        {
            // A closed port, null data and empty data all return the same empty array as a missing
            // reply.
            if (_serialPort == null || !_serialPort.IsOpen) return Array.Empty<byte>();
            if (data == null || data.Length == 0) return Array.Empty<byte>();

            try
            {
                // 1. 清理缓冲区
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
                // The log shows milliseconds since the previous send from this object, and
                // time_stamp is then updated.
                long time_stamp_now = cf.funcBase.GetTimeStamp("ms");
                workStation2.CommonField.cf.funcBase.SetRunningLog($"485发送 {time_stamp_now - time_stamp}\n{workStation2.CommonField.cf.funcBase.PrintByteArray(data, true)}",0,true);
                time_stamp = time_stamp_now;

                _serialPort.Write(data, 0, data.Length);
                // 3. 等待响应
                int waitTime = (int)(CommonField.bc.CommunicationPeriod * 0.7);
                if (waitTime < 10) waitTime = 10; 
                
                Thread.Sleep(waitTime);

                // 5. 读取响应
                int bytesToRead = _serialPort.BytesToRead;
                if (bytesToRead > 0)
                {
                    byte[] buffer = new byte[bytesToRead];
                    int readCount = _serialPort.Read(buffer, 0, bytesToRead);
                    // A short read returns a trimmed copy, and this path skips the receive log.
                    if (readCount < bytesToRead)
                    {
                        byte[] returnBuffer = new byte[readCount];
                        Array.Copy(buffer, returnBuffer, readCount);
                        return returnBuffer;
                    }
                    workStation2.CommonField.cf.funcBase.SetRunningLog($"485接收   {workStation2.CommonField.cf.funcBase.PrintByteArray(buffer,true)} ",1,true);
                    return buffer;
                }

                return Array.Empty<byte>();
            }
            catch (Exception ex)
            {
                workStation2.CommonField.cf.funcBase.SetRunningLog($"RS485 SendAndReceive Error: {ex.Message}", 3, true);
                return Array.Empty<byte>();
            }
        }

        /// <summary>
        /// Writes without clearing buffers, waiting or reading a reply; a closed port or empty data
        /// does nothing, and write errors are logged, not thrown.
        /// </summary>
        public override void SendOnly(byte[] data)
        {
            if (_serialPort == null || !_serialPort.IsOpen) return;
            if (data == null || data.Length == 0) return;

            try
            {
                _serialPort.Write(data, 0, data.Length);
            }
            catch (System.Exception ex)
            {
                workStation2.CommonField.cf.funcBase.SetRunningLog($"RS485 Send Only Error: {ex.Message}", 3, true);
            }
        }
    }
}
