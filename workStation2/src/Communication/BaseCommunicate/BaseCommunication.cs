/*
 * Base transport whose members are defaults that RS485 and CAN subclasses override. IsOpen is
 * false, so CheckPhysicalDisconnect reports a disconnect. SendAndReceive and Receive return empty
 * arrays. Open and Close only print a console message naming ConnectType.
 */
using System;
using workStation2.CommonField;
using workStation2.ControlPanel;
using System.Windows.Forms;

namespace workStation2.Communication.BaseCommunicate
{
    public class BaseCommunication
    {
        public virtual string ConnectType => "Base";
        /// <summary>
        /// Subclasses that override IsOpen get a matching default here; FuncComNew replaces this
        /// with a port-list check.
        /// </summary>
        public virtual bool CheckPhysicalDisconnect() => !IsOpen;
        public virtual bool IsOpen => false;

        public virtual void Open()
        {
            Console.WriteLine(ConnectType + " Open called but not implemented in base.");
        }

        public virtual void Close()
        {
             Console.WriteLine(ConnectType + " Close called but not implemented in base.");
        }

        public virtual byte[] SendAndReceive(byte[] data)
        {
             return new byte[0];
        }

        public virtual void SendOnly(byte[] data)
        {
        }
        
        public void Connect() 
        {
        }

        /// <summary>
        /// Queues the command on the current project's FastCmd list; with no project loaded the
        /// command is silently dropped.
        /// </summary>
        public virtual void AddFastCmd(byte[] cmd)
        {
            MyProject mp = cf.MyProject;
            if (mp==null) return;
            mp.FastCmd.Add(cmd);
        }
        public virtual void Send()
        {
        }
        public virtual byte[] Receive()
        {
            return new byte[0];
        }
        public virtual void Handle()
        {
        }
    }
}
