/*
 * Holds the native bindings to Config\ControlCAN.dll, the two structures passed to them, and the
 * receive state shared with the pump link. The shared state is the receive thread, the running
 * flag and the frame event. A receive loop marshals raw frames and hands each one to ThisReceive,
 * which raises OnFrameReceived for subscribers such as FuncCANPump.ParseCAN. Dispose closes device
 * index 0 of the VCI_USBCAN2 type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Communication.BaseCommunicate;
using workStation2.Language;

namespace workStation2.Communication.CAN
{
    public class FuncBaseCAN: IDisposable
    {
        /// <summary>
        /// Device type code passed as DevType to every native call in this code.
        /// </summary>
        public const uint VCI_USBCAN2 = 4u;

        public long can_init_time = 0;
        public long can_open_time = 0;

        public readonly object _lock = new object();

        /// <summary>
        /// Native calls report success with this value; callers compare results against it rather
        /// than treating non-zero as success.
        /// </summary>
        public const uint STATUS_OK = 1u;

        public Thread _receiveThread;
        /// <summary>
        /// The receive thread tests this flag on every pass; setting it false ends the loop and
        /// frees its buffer.
        /// </summary>
        public bool _running;

        /// <summary>
        /// Sequential layout keeps field order and size matching the native frame record, so
        /// Marshal.PtrToStructure can read frames at fixed offsets in the receive buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VCI_CAN_OBJ
        {
            public uint ID;

            public uint TimeStamp;

            public byte TimeFlag;

            public byte SendType;

            public byte RemoteFlag;

            public byte ExternFlag;

            public byte DataLen;

            /// <summary>
            /// Fixed at 8 bytes so the marshalled size never changes; DataLen tells how many of
            /// them are valid.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct VCI_INIT_CONFIG
        {
            public uint AccCode;

            public uint AccMask;

            public uint Reserved;

            public byte Filter;

            public byte Timing0;

            public byte Timing1;

            public byte Mode;
        }
        public event Action<VCI_CAN_OBJ> OnFrameReceived;
        private List<uint> list_ss = new List<uint>();
        /// <summary>
        /// Invoked from the receive thread, so OnFrameReceived handlers run on that thread, not the
        /// UI thread.
        /// </summary>
        public void ThisReceive(VCI_CAN_OBJ frame) 
        {
            OnFrameReceived?.Invoke(frame);
        }

        private const string dll_name = "Config\\ControlCAN.dll";

        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_OpenDevice(uint DevType, uint can_id, uint Reserved);

        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_CloseDevice(uint DevType, uint can_id);

        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_InitCAN(uint DevType, uint can_id, uint channel, ref VCI_INIT_CONFIG pInitConfig);

        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_StartCAN(uint DevType, uint can_id, uint channel);

        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_Transmit(uint DevType, uint can_id, uint channel, ref VCI_CAN_OBJ pSend, uint Len);

        /// <summary>
        /// Takes a raw buffer so one call can fill up to Len frames; the receive loop treats the
        /// return value as the number of frames written.
        /// </summary>
        [DllImport("Config\\ControlCAN.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VCI_Receive(uint DevType, uint can_id, uint channel, IntPtr pReceive, uint Len, int WaitTime);

        /// <summary>
        /// Closes device index 0 whatever can_id was opened.
        /// </summary>
        public void Dispose() 
        {
            VCI_CloseDevice(VCI_USBCAN2, 0);
        }

    }
}
