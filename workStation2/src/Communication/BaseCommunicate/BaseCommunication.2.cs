/*
 * Defines the common base for communication channels. Every member is a placeholder that
 * subclasses override, apart from the command-queue helpers. Those helpers append a frame to one
 * of three lists on the current project: the common list, the fast list or the top list. When no
 * project is loaded, the frame is dropped without notice.
 */
using System;

namespace workStation2.Communication.BaseCommunicate
{
    // ============================================================================
    // 【C# 新手核心教学：继承与多态】
    // 
    // class BaseCommunication （父类 / 基类）
    // 作用：无论有几种不同的通信方式（RS485串口、CAN网关卡等），只要继承了这个父类，它们就“支持”这个统一标准。
    // 为什么 Send() 和 Receive() 处理逻辑留空（止步于 Handle）？
    // 因为基类无法知道到底是发4个字节还是40字节、波特率仲裁还是报头加包尾协议。
    // 设定空架子（留空）的目的正是把具体实现交给子类去覆盖 (Override)。
    // ============================================================================
    public class BaseCommunication
    {
        /// <summary>
        /// 获取由子类指定的通讯节点类型指代
        /// </summary>
        public virtual string ConnectType => "Base";

        /// <summary>
        /// 跨通讯协议的硬件掉线感知
        /// </summary>
        public virtual bool CheckPhysicalDisconnect()
        {
            // The base IsOpen is always false, so a channel that does not override IsOpen always
            // reports itself as disconnected.
            return !IsOpen;
        }

        public virtual bool IsOpen => false;
        /// <summary>
        /// The base Open and Close only write a console message. They do not throw, so calling them
        /// on an unspecialised channel fails quietly.
        /// </summary>
        public virtual void Open() { Console.WriteLine(ConnectType + " Open called but not implemented in base."); }
        public virtual void Close() { Console.WriteLine(ConnectType + " Close called but not implemented in base."); }

        /// <summary>
        /// 发送并接收一次数据
        /// </summary>
        public virtual byte[] SendAndReceive(byte[] data)
        {
            // This must be implemented by child classes.
            return new byte[0];
        }

        /// <summary>
        /// 只发送、不等待回包的指令
        /// </summary>
        public virtual void SendOnly(byte[] data)
        {
        }

        /// <summary>
        /// This parameterless overload returns an empty frame. FuncCANNew adds its own overload
        /// that takes parameters, and that overload hides this one rather than overriding it.
        /// </summary>
        public virtual byte[] CreateCmd()
        {
            return new byte[0];
        }

        /// <summary>
        /// Connect is not virtual and has no body. Subclasses add overloads with parameters instead
        /// of overriding it.
        /// </summary>
        public void Connect()
        {
        }

        // 将指令载入普通指令队列
        public virtual void AddCommonCmd(byte[] cmd) 
        {
            // The project is read on each call, so commands go to whichever project is current at
            // that moment.
            var myProject = CommonField.cf.MyProject;
            if (myProject != null)
            {
                myProject.CommonCmd.Add(cmd);
            }
        }

        // 压入快速指令队列
        public virtual void AddFastCmd(byte[] cmd) 
        {
            var myProject = CommonField.cf.MyProject;
            if (myProject != null)
            {
                myProject.FastCmd.Add(cmd);
            }
        }

        // 压入最高优先级指令队列（比如发紧急停止）
        public virtual void AddTopCmd(byte[] cmd)
        {
            var myProject = CommonField.cf.MyProject;
            if (myProject != null)
            {
                myProject.TopCmd.Add(cmd);
            }
        }

        // 执行分发投送
        public virtual void Send() { }

        // 即时库存解码获取
        public virtual byte[] Receive() { return new byte[0]; }

        // 事件分发路由器
        public virtual void Handle() { }

        /// <summary>
        /// AddCommonCmd 的别名
        /// </summary>
        public void AddCommanCmd(byte[] cmd) { AddCommonCmd(cmd); }
    }
}
