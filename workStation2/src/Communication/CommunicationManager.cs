/*
 * Polls a connected drive over serial Modbus, Modbus TCP or CAN on one background thread and
 * writes the decoded register values into the project's device-address store. Start launches
 * RunCommunicationLoop. Each pass of that loop walks the CommonCmd polling list once, and between
 * polls it drains FastCmd and TopCmd through ProcessHighPriorityCommands. Every reply goes to
 * HandleReceive, which parses it and records each register, or to OsHandle, which also adds points
 * to the oscilloscope plot. UpdateMonitor then copies the stored values into the monitor list, and
 * TimerSleep paces each step by CommonField.bc.CommunicationPeriod. The Stop flag, the
 * `_communicationThread` identity and the shared static CommonField state link the UI callers to
 * the loop thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using OxyPlot.Series;
using workStation2.C_DRAVEVIO;
using workStation2.CommonMethod;
using workStation2.CommonMember;
using static workStation2.CommonMember.MFC;
using workStation2.Communication.MosbusTcp;
using workStation2.Language;

namespace workStation2.Communication
{
	public class CommunicationManager
	{
		// 内部属性
		private Thread _communicationThread;
		/// <summary>
		/// Run flag set by Start and cleared by Stop; the loop checks it before every command so a
		/// Stop takes effect after the current exchange.
		/// </summary>
		private bool _isRunning = false;
		/// <summary>
		/// Cached language object used for status and button texts; it can be null at construction,
		/// so Start and UpdateMainFormStatus read it again.
		/// </summary>
		private BaseLanguage _bsl = CommonField.bc.SystemLanguageObject;

		// 高精度计时器（用于频率控制）
		private System.Diagnostics.Stopwatch _stopwatch;

		/// <summary>
		/// Receive-timeout watchdog; it is created inside the loop only for non-AGV devices and is
		/// reset on every non-empty reply, so it stays null for AGV sessions.
		/// </summary>
		public DataTimeoutMonitor data_timer;
		private bool servo_offset = false;
		public CommunicationManager()
		{
			// 初始化高精度计时器
			_stopwatch = new System.Diagnostics.Stopwatch();
		}

		/// <summary>
		/// Re-reads the system language object, which may have been null or replaced since this
		/// manager was built.
		/// </summary>
		private void EnsureLanguageInitialized()
		{
			_bsl = CommonField.bc.SystemLanguageObject;
		}

		/// <summary>
		/// 启动通讯线程
		/// </summary>
		public void Start(MyProject mp)
		{
			// Drive initialisation runs for every connection type except CAN and PUMP, and it runs
			// before the running check, so it also happens when a loop is already active.
			if (mp.ConnType != "CAN" && mp.ConnType != "PUMP") FuncIniInverter.IniInverter(mp);
			EnsureLanguageInitialized();

			Console.WriteLine($"Start {mp.IsOpen}");
			// A second Start while the loop runs only repeats the initialisation above; it does
			// not create a second thread.
			if (_isRunning) return;

			_isRunning = true;
			// 启动后台线程

			_communicationThread = new Thread(() => RunCommunicationLoop(mp));
			// As a background thread it does not keep the process alive after the main form
			// closes.
			_communicationThread.IsBackground = true; // 随主程序退出而退出
			_communicationThread.Start();
		}

		/// <summary>
		/// 停止通讯线程
		/// </summary>
		public void Stop()
		{
			// 停止超时监控
			data_timer?.StopMonitor();
			// Clearing the flag ends both loop levels at their next check; the thread is not
			// aborted.
			_isRunning = false;
			if (_communicationThread != null)
			{
				// Waits at most 500 ms, then drops the reference anyway, so a slow old loop may
				// still be finishing while a new Start creates another thread; IsSuperseded keeps
				// the two from undoing each other's state.
				try
				{ _communicationThread.Join(500); } // 等待0.5秒退出
				catch
				{ }
				_communicationThread = null;
			}
		}

		/// <summary>
		/// 线程核心循环
		/// </summary>
		private async void RunCommunicationLoop(MyProject mp)
		{
			// Captured before the first await because, in a plain thread with no synchronization
			// context, the rest of this async method may resume on a pool thread; the identity
			// check must use the thread Start created.
			Thread owner = Thread.CurrentThread;
			try
			{
				// 1. 初始化协议相关

				if (CommonField.bc.list_servo_need_calc_address.Contains(CommonField.cf.MyProject.DeviceType))
				{
					// Only device types listed in list_servo_need_calc_address fetch a servo
					// address offset before polling begins.
					await CommonField.cf.funcBase.GetServoAddressOffset();
				}

				// 2. 监控参数启动
				if ((CommonField.cf.flag_show_monitor && CommonField.cf.funcCom != null) || mp.ConnType == "PUMP")
				{
					// Reads the running parameters once before the loop, either when the monitor
					// is shown or always for PUMP connections.
					CommonField.cf.funcCom.GetRunningParams(mp);
				}
				// Starts the pacing clock that TimerSleep measures against and restarts.
				_stopwatch.Start(); // 开始计时

				// AGV devices run without the receive-timeout monitor, so data_timer stays null
				// and every `?.` call on it does nothing.
				if (!CommonField.cf.funcBase.IsAgv())
				{
					// 启动超时监控
					data_timer = new DataTimeoutMonitor();
					data_timer.StartDataReceiveMonitor();
				}

				// 3. 主循环
				while (_isRunning && !IsSuperseded(owner) && mp.IsOpen && CommonField.cf.MainForm != null && CommonField.cf.MainForm.Visible)
				{
					// Sets the status label to "connected" once per outer pass, not once per
					// command.
					UpdateMainFormStatus(true);
					// A lost physical link marks the project closed and leaves the loop, which
					// then runs the shared stop handling below.
					if (mp.CommunicationChannel != null && mp.CommunicationChannel.CheckPhysicalDisconnect())
					{
						CommonField.cf.funcBase.SetRunningLog("Physical connection lost.", 2, true);
						mp.IsOpen = false;
						Console.WriteLine("已经断开了通信连接了");
						break;
					}

					// Index into CommonCmd for this pass; each inner step sends at most one
					// polling command.
					int common_index = 0; // 这一轮扫描开始前，计数器归零
					// The inner pass continues while polling commands remain or TopCmd is
					// non-empty, and also while FastCmd has entries. For example, with 3 CommonCmd
					// entries and empty queues it runs exactly 3 steps, and a queued FastCmd keeps
					// it running past the end of the list.
					while (!(common_index >= mp.CommonCmd.Count && mp.TopCmd.Count <= 0) || mp.FastCmd.Count > 0 )
					{
							// --- 状态检查 (中断检查) ---
							if (!_isRunning || IsSuperseded(owner) || !mp.IsOpen)
						{
							// Stop, a newer loop thread or a closed project ends the pass at once;
							// the outer condition then ends the loop.
							break;
						}
						if (mp.CommunicationChannel != null && mp.CommunicationChannel.CheckPhysicalDisconnect())
						{
							mp.IsOpen = false;
							break;
						}

						// --- 任务 A: 处理高优先级指令 (上传/写入) ---
						if (mp.FastCmd.Count > 0 || mp.TopCmd.Count > 0)
						{
							// Queued writes and reads go before the next poll, so user commands
							// are not delayed by a long polling list.
							ProcessHighPriorityCommands(mp);
						}

					

						// --- 任务 C: 执行一条 Common Cmd ---
						if (mp.CommonCmd.Count > 0 && common_index < mp.CommonCmd.Count)
						{
							// The index is checked against Count just above, since the list can
							// change between steps.
							byte[] cmd = mp.CommonCmd[common_index];

							// 发送并接收
							if (mp.CommunicationChannel != null)
							{
								byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
								if (response != null && response.Length > 0)
								{
									// Only non-empty replies count as data for the timeout monitor
									// and get parsed; a silent device just moves on to the next
									// command.
									data_timer?.ResetTimer();
									HandleReceive(mp, cmd, response);
								}
							}
							// The index advances even when there was no channel or no reply, so
							// one bad address cannot stall the pass.
							common_index++;
						}

						// --- 任务 D: 刷新界面 ---
						// 放在发完一条查询后刷新，保证数据是最新的
						UpdateMonitor(mp);


						// --- 频率控制 ---
						TimerSleep();
					}

					// 如果列表为空，小睡一下避免空转
					if (mp.CommonCmd.Count == 0 && mp.FastCmd.Count == 0 && mp.TopCmd.Count == 0)
					{
						// With all three lists empty the inner pass does nothing, and this pause
						// keeps the outer loop from spinning.
						TimerSleep();
					}
				}
				// A loop that a newer thread has replaced must not close the project or clear the
				// queues the new loop is using.
				if (!IsSuperseded(owner)) OnCommunicationStopped(mp);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Comm Loop Error: " + ex.StackTrace);
				// Any exception thrown in the loop, including OsHandle's
				// InvalidOperationException, ends the session through the same stop handling.
				if (!IsSuperseded(owner)) OnCommunicationStopped(mp);
			}
			finally
			{
				// The run flag is left alone when a newer thread owns it, so an old loop exiting
				// late cannot stop the new session.
				if (!IsSuperseded(owner)) _isRunning = false;
			}
		}

		/// <summary>
		/// True only when a different thread has been registered since this loop started; a null
		/// reference after Stop counts as not superseded, so the stopping loop still does its own
		/// cleanup.
		/// </summary>
		private bool IsSuperseded(Thread owner)
		{
			Thread current = _communicationThread;
			return current != null && current != owner;
		}

		/// <summary>
		/// 处理快速/顶部指令队列 (设置/读取参数)
		/// </summary>
		private void ProcessHighPriorityCommands(MyProject mp)
		{
			// Counts processing rounds so that one call usually handles at most three before
			// control returns to polling.
			int processedCount = 0; // 计数器
			while ((mp.FastCmd.Count > 0 || mp.TopCmd.Count > 0) && processedCount < 3 && _isRunning && mp.IsOpen)
			{
				// 1. 处理 Top_Cmd (比如读报警层)
				if (mp.TopCmd.Count > 0)
				{
					try
					{
						// Every TopCmd entry is sent in each round and none is removed, so these
						// commands repeat as long as they stay queued.
						foreach (byte[] cmd in mp.TopCmd)
						{
							if (mp.CommunicationChannel != null)
							{
								byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
								if (response != null && response.Length > 0)
								{
									data_timer?.ResetTimer();
									HandleReceive(mp, cmd, response);
								}
							}
							// The round counter is reset after each TopCmd send.
							processedCount = 0;
						}
					}
					catch
					{

						// A failure while sending TopCmd skips the FastCmd step for this round and
						// retries the loop condition.
						continue;
					}
					TimerSleep();
				}

				// 2. 处理 Fast_Cmd (比如设置参数)
				if (mp.FastCmd.Count > 0)
				{
					try
					{
						// Peeked rather than removed so the entry is still at the head if the send
						// throws; the catch below removes it then.
						byte[] cmd = mp.FastCmd[0]; // 先看一眼，不要立刻删除
						if (mp.CommunicationChannel != null)
						{
							// In an RTU frame bytes 2 and 3 are the register address, so while the
							// oscilloscope runs only commands addressed to 0x2000 are sent. AGV
							// devices and sessions without the oscilloscope send everything. A
							// command that fails this filter is still removed from the queue below
							// without being sent.
							bool conditionA = CommonField.cf.flag_show_oscilloscope && cmd[2] == 0x20 && cmd[3] == 0x00;
							bool conditionB = !CommonField.cf.flag_show_oscilloscope;
							bool conditionC = CommonField.cf.funcBase.IsAgv();
							if (conditionA || conditionB || conditionC)
							{
								byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
								// Array equality here is by reference, so only the exact array
								// stored as ManualCmd is echoed to the console form. The echo
								// shows "Send" in blue and "Receive" in red, and ManualCmd is then
								// emptied so the echo happens once.
								if (CommonField.cf.ManualCmd == cmd && CommonField.cf.form_com_show != null)
								{
									CommonField.cf.form_com_show.AppendColoredText("Send\n" + CommonField.cf.funcBase.PrintByteArray(cmd), Color.Blue, 12);
									if (response != null)
									{
										CommonField.cf.form_com_show.AppendColoredText("Receive\n" + CommonField.cf.funcBase.PrintByteArray(response), Color.Red, 12);
									}
									CommonField.cf.ManualCmd = new byte[0];
								}
								if (response != null && response.Length > 0)
								{
									data_timer?.ResetTimer();
									HandleReceive(mp, cmd, response);
								}

							}

						}
						// 发送成功/处理完后，删除指令
						mp.FastCmd.RemoveAt(0);
						// Only commands that are the same arrays stored in list_func_code_cmd
						// advance the progress bar.
						UpdateProgressBarStatus(mp, cmd, true);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.StackTrace);
						// A command that throws is dropped rather than retried, so one bad frame
						// cannot block the queue.
						if (mp.FastCmd.Count > 0) mp.FastCmd.RemoveAt(0);
						continue;
					}
				}

				// 统一的计数和休眠
				processedCount++;

				// TopCmd 为空时单独休眠
				if (mp.TopCmd.Count == 0) TimerSleep();
			}
		}

		/// <summary>
		/// Refreshes displayed values from the device-address store: PUMP connections update every
		/// pump form, and other types rewrite each monitor parameter and then refresh the list view
		/// once.
		/// </summary>
		public void UpdateMonitor(MyProject mp)
		{
			if (mp.ConnType == "PUMP")
			{
				foreach (FormBasePump pump in CommonField.cf.form_Pumps.pumps)
				{
					pump.UpdateSelf();
				}

			}
			else if ((mp.ListMonitor != null && CommonField.cf.MainForm.objectListView_monitor != null))
			{
				try
				{
					foreach (MonitorParameter n in mp.ListMonitor)
					{
						try
						{
							string str_value = CommonField.cf.funcBase.GetDeviceAddressValue(mp, n.address, n.name, false);
							// Parameters without a stored value are skipped and keep whatever
							// value they showed before.
							if (string.IsNullOrEmpty(str_value)) continue;
							string str_value_ = CommonField.cf.funcBase.CalculateDot(long.Parse(str_value), n.dot_position);
							if (mp.ConnType != "CAN")
							{
								// The run-status register is 3000 on non-BLDC drives and 2100 on
								// BLDC drives. The codes 1, 2 and 3 show as forward, reverse and
								// stopped texts, and any other code shows as a number.
								if (((n.address == "3000") && !CommonField.cf.funcBase.IsBLDC()) || ((n.address == "2100") && CommonField.cf.funcBase.IsBLDC()))
								{
									double dValue = double.Parse(str_value_);
									if (dValue == 1) n.value = _bsl.GetProperty("forward_rotation_operation");
									else if (dValue == 2) n.value = _bsl.GetProperty("reverse_operation");
									else if (dValue == 3) n.value = _bsl.GetProperty("shutdown");
									else n.value = str_value_;
								}
								else
								{
									n.value = str_value_;
								}

								// Register 7004 follows the decimal places currently set on its
								// function-code definition, which HandleReceive can switch between
								// 1 and 2.
								if (n.address == "7004")
								{
									if (n.dot_position == 2 && CommonField.cf.dict_func_node_object[mp.DeviceType][n.func_no].dot_position == 1)
									{
										n.dot_position = 1; // 更新 ListView 上的小数位
									}
									// 检测是否变为“两位小数”，如果是，恢复为 2
									else if (n.dot_position == 1 && CommonField.cf.dict_func_node_object[mp.DeviceType][n.func_no].dot_position == 2)
									{
										n.dot_position = 2; // 恢复
									}
								}

								if (n.address == "700E") //大扭矩
								{
									// 先检查相关参数是否有值
									string str_7000 = CommonField.cf.funcBase.GetDeviceAddressValue(mp, "7000", "", false);
									string str_F104 = CommonField.cf.funcBase.GetDeviceAddressValue(mp, "F104", "", false);
									string str_F105 = CommonField.cf.funcBase.GetDeviceAddressValue(mp, "F105", "", false);
									// Logs the three inputs of the torque formula for each
									// refresh.
									CommonField.cf.funcBase.SetRunningLog(str_7000 + " " + str_F104 + " " + str_F105, 2, true);
									// 检查参数是否有效（避免除零）
									if (float.TryParse(str_7000, out float motorRatedTorque) &&
  float.TryParse(str_F104, out float ratedCurrent) &&
  float.TryParse(str_F105, out float actualCurrent))
									{
										// The torque is computed only when all three inputs parse
										// and are non-zero; otherwise the value formatted above is
										// kept. Example: rated torque 10, rated current 5 and
										// actual current 2.5 give round(10 / 5 × 2.5) = 5.
										if (motorRatedTorque != 0 && ratedCurrent != 0 && actualCurrent != 0)
										{
											float torque7000 = (float)Math.Round(motorRatedTorque / ratedCurrent * actualCurrent);
											n.value = torque7000.ToString();
										}
									}
								}
							}
							else
							{
								// CAN values also go to the CAN monitor view, and they skip the
								// status-text, decimal and torque handling above.
								CommonMethod.FuncMonitor.Update_CAN_Monitor(n.address, str_value_);
								n.value = str_value_;
							}
						}
						catch { }

					}
					// Exceptions for a single parameter were swallowed above, so one bad entry
					// cannot prevent this refresh of the others.
					CommonField.cf.MainForm.objectListView_monitor.RefreshObjects(mp.ListMonitor);
				}
				catch { }


			}
		}

		/// <summary>
		/// Holds each step to at least CommunicationPeriod ms measured from the previous call.
		/// Example: with a 50 ms period and 20 ms elapsed it sleeps 30 ms. After a step that
		/// already took longer it does not sleep, and restarting the clock always begins the next
		/// interval here.
		/// </summary>
		private void TimerSleep()
		{
			long elapsed = _stopwatch.ElapsedMilliseconds;
			if (elapsed < CommonField.bc.CommunicationPeriod)
			{
				Thread.Sleep((int)((long)CommonField.bc.CommunicationPeriod - elapsed));
			}
			_stopwatch.Restart();
		}

		// ========================================================================
		// UI 状态更新辅助方法
		// ========================================================================

		private void UpdateMainFormStatus(bool isConnected)
		{
			// Quietly does nothing when the main form, the label or the language object is
			// unavailable.
			if (CommonField.cf.MainForm == null || CommonField.cf.MainForm.label_conn_status_show == null) return;
			if (_bsl == null)
				EnsureLanguageInitialized();
			if (_bsl == null) return;
			string statusText = isConnected ? _bsl.GetProperty("Connected_show") : _bsl.GetProperty("Disconnected_show");
			FuncControls.SetControlText(CommonField.cf.MainForm.label_conn_status_show, statusText);
		}

		/// <summary>
		/// Steps the named progress bar's "value" entry by one for each completed function-code
		/// command. Membership in list_func_code_cmd is by array reference, so a newly built array
		/// with the same bytes does not count.
		/// </summary>
		private void UpdateProgressBarStatus(MyProject mp, byte[] cmd, bool success)
		{
			if (mp.list_func_code_cmd != null && mp.list_func_code_cmd.Contains(cmd))
			{
				string pbName = CommonField.cf.ProgressBarName;
				if (!string.IsNullOrEmpty(pbName) && CommonField.cf.dict_progress_base_value.ContainsKey(pbName))
				{
					var dict = CommonField.cf.dict_progress_base_value[pbName];
					if (dict.ContainsKey("value"))
					{
						dict["value"] = (int)dict["value"] + 1;
					}
				}
			}
		}

		/// <summary>
		/// Shared end-of-session handling: it stops the watchdog, marks the project closed, empties
		/// all three queues and sets the status and both connect buttons back to "connect".
		/// </summary>
		private void OnCommunicationStopped(MyProject mp)
		{
			// The link has ended (disconnect, port gone or error): no timeout may fire for it later.
			data_timer?.StopMonitor();
			mp.IsOpen = false;
			mp.FastCmd?.Clear();
			mp.CommonCmd?.Clear();
			mp.TopCmd?.Clear();
			UpdateMainFormStatus(false);

			// 更新按钮文字
			string btnText = _bsl?.GetProperty("button_connect") ?? "Connect";
			if (CommonField.cf.formComNew != null && CommonField.cf.formComNew.uiSymbolButton_connect != null)
			{
				UpdateButtonSafe(CommonField.cf.formComNew.uiSymbolButton_connect, btnText);
			}
			if (CommonField.cf.form_modbus_tcp != null && CommonField.cf.form_modbus_tcp.uiSymbolButton_connect != null)
			{
				UpdateButtonSafe(CommonField.cf.form_modbus_tcp.uiSymbolButton_connect, btnText);
			}
		}

		/// <summary>
		/// Called from the loop thread, so the change is marshalled onto the button's UI thread
		/// when required. Errors, such as a disposed button, are ignored.
		/// </summary>
		private void UpdateButtonSafe(Sunny.UI.UISymbolButton button, string text)
		{
			try
			{
				if (button.InvokeRequired)
				{
					button.Invoke((MethodInvoker)delegate
					{
						button.Text = text;
						button.SymbolColor = Color.FromArgb(18, 150, 219);
					});
				}
				else
				{
					button.Text = text;
					button.SymbolColor = Color.FromArgb(18, 150, 219);
				}
			}
			catch { }
		}

		/// <summary>
		/// 通讯命令获取
		/// </summary>
		/// <param name="list_address"></param>
		/// <param name="if_read"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public byte[] GetCommunicationCommand(List<string> list_address, bool if_read = true, string value = "0000")
		{
			byte[] byte_cmd;
			MyProject mp = CommonField.cf.MyProject;
			if (CommonField.bc.list_comm_com.Contains(mp.ConnType))
			{// COM口
				// Serial frames carry only the first address; a read covers list_address.Count
				// consecutive registers from it.
				string first_address = list_address[0];
				if (if_read)
				{
					string str_cmd_len;
					str_cmd_len = list_address.Count.ToString("X");
					// Builds a function 03 read as hex text. Example: station "1", address "2000"
					// and 3 addresses give "01 03 20 00 00 03". HandleSendMsg then converts the
					// text to bytes.
					string str_cmd = mp.Station.PadLeft(2, '0') + " 03 " + first_address.Substring(0, 2) + " " + first_address.Substring(2, 2) + " 00 " + str_cmd_len.PadLeft(2, '0');
					byte_cmd = CommonField.cf.funcCom.HandleSendMsg(str_cmd, true);
				}
				else
				{
					// Writes use function 06 with a 4-digit value. Example: value "5" at address
					// "2000" on station 1 gives "01 06 20 00 00 05".
					value = value.PadLeft(4, '0');
					string str_cmd = mp.Station.PadLeft(2, '0') + " 06 " + first_address.Substring(0, 2) + " " + first_address.Substring(2, 2) + " " + value.Substring(0, 2) + " " + value.Substring(2, 2);
					byte_cmd = CommonField.cf.funcCom.HandleSendMsg(str_cmd, true);
				}
			}
			else if (mp.ConnType == "Modbus_TCP")
			{
				if (if_read)
					byte_cmd = FuncTcp.ReadHoldingRegisters(ushort.Parse(CommonField.cf.funcBase.HexConvertDec(list_address[0])), (ushort)list_address.Count);
				else
					byte_cmd = FuncTcp.WriteSingleRegister(ushort.Parse(CommonField.cf.funcBase.HexConvertDec(list_address[0])), ushort.Parse(CommonField.cf.funcBase.HexConvertDec(value)));
			}
			else if (mp.ConnType == "CAN") // CAN
			{
				if (if_read)
				{
					// CAN reads and writes use only the first address; reads carry a zero data
					// field.
					byte_cmd = CommonField.cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, list_address[0], "00", "00000000", true);
				}
				else
					byte_cmd = CommonField.cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, list_address[0], "00", value, false);
			}
			else
			{
				// An unrecognised connection type yields an empty array, not null.
				byte_cmd = new byte[] { };
			}
			return byte_cmd;
		}

		/// <summary>
		/// Decodes one reply for the request that produced it and stores every register value it
		/// carries. Serial 03 replies can also repair the polling setup, and TCP replies are mapped
		/// register by register.
		/// </summary>
		public void HandleReceive(MyProject mp, byte[] send_msg, byte[] receive_msg)
		{
			if (CommonField.bc.list_comm_com.Contains(mp.ConnType))
			{
				string text = CommonField.cf.funcBase.PrintByteArray(receive_msg, true);
				string[] receive_array = text.Split(' ');
				string text2 = CommonField.cf.funcBase.PrintByteArray(send_msg, true);
				string[] array2 = text2.Split(' ');
				// The second hex token of the request is its Modbus function code.
				string text3 = text2.Split()[1];
				if (text3 == "03")
				{
					string text4 = array2[2] + array2[3];
					if (!CommonField.cf.flag_show_oscilloscope)
					{
						bool if_NAK = false;
						if (array2.Length < 7)
						{
							if_NAK = true;
						}
						//默认给寄存器
						int readByteNum = int.Parse(CommonField.cf.funcBase.HexConvertDec(array2[5]));
						// 0x83 is the Modbus exception reply to function 03. The reply is logged
						// and marked NAK so its bytes are not stored.
						if (receive_array[1] == "83")
						{
							CommonField.cf.funcBase.SetRunningLog("HandleReceive " + text2 + "命令传回数据失效", 2, true);

							// Repair happens only for requests outside the regular polling list;
							// membership is by array reference.
							if (!mp.CommonCmd.Contains(send_msg))
							{

								int num1 = int.Parse(CommonField.cf.funcBase.HexConvertDec(array2[4] + array2[5]));
								// A failed multi-register read is split into single-register reads
								// queued in FastCmd, skipping addresses already blacklisted for
								// this device type. A failed single read puts that address on the
								// device's blacklist.
								if (num1 > 1)
								{
									string text7 = array2[2] + array2[3];
									//重新生成新的加入队列
									for (int n = 0; n < num1; n++)
									{
										string text9 = CommonField.cf.funcBase.CalculateAddress(text7, n);
										if (CommonField.cf.dict_address_black_list != null && CommonField.cf.dict_address_black_list.ContainsKey(mp.DeviceType) && CommonField.cf.dict_address_black_list[mp.DeviceType] != null && CommonField.cf.dict_address_black_list[mp.DeviceType].Contains(text9)) { continue; }
										byte[] array3 = CommonField.cf.funcCom.create_com_cmd(mp, 3, text9, "0001");
										CommonField.cf.funcCom.AddFastCmd(mp, array3);
										CommonField.cf.funcBase.SetRunningLog("重新生成 " + CommonField.cf.funcBase.PrintByteArray(array3), 2, true);
									}
								}
								else
								{
									string text8 = array2[2] + array2[3];
									if (CommonField.cf.dict_address_black_list == null)
										CommonField.cf.dict_address_black_list = new Dictionary<string, List<string>>();
									if (!CommonField.cf.dict_address_black_list.ContainsKey(mp.DeviceType))
										CommonField.cf.dict_address_black_list[mp.DeviceType] = new List<string>();
									CommonField.cf.dict_address_black_list[mp.DeviceType].Add(text8);
								}
							}
							if_NAK = true;
						}
						// Values are stored only when the reply passes its CRC check and was not
						// marked NAK.
						if (CommonField.cf.funcCom.Check_crc16(receive_msg) && !if_NAK)
						{
							//处理可以同时读多个
							for (int i = 0; i < readByteNum; i++)
							{
								// Address of the i-th register. Example: start "2000" and i = 1
								// give 8193, which becomes "2001".
								string text6 = (int.Parse(CommonField.cf.funcBase.HexConvertDec(text4)) + i).ToString();
								string text5 = CommonField.cf.funcBase.DecConvertHex(text6, 4);
								try
								{
									// 高低字节拼接（2个字符就是1个字节）
									string text8 = receive_array[3 + i * 2] + receive_array[4 + i * 2];

									// 使用 HexConvertDec 把两个字节作为一个整体换算
									//    它会把 "CE02" 算成 52994，而不是 206
									string text9 = CommonField.cf.funcBase.HexConvertDec(text8);

									string value = text9;
									string funcStartHex = text5.Substring(0, 2);
									if (CommonField.cf.dict_func_address[mp.DeviceType].ContainsKey(text5))
									{
										string text11 = CommonField.cf.dict_func_address[mp.DeviceType][text5];
										if (CommonField.cf.dict_func_node_object[mp.DeviceType].ContainsKey(text11))
										{
											FunCode funCode = CommonField.cf.dict_func_node_object[mp.DeviceType][text11];
											// Signed conversion applies to function codes marked
											// negative, except addresses whose high byte is 1F or
											// AA.
											if (!funcStartHex.Contains("1F") && !funcStartHex.Contains("AA") && funCode.isNegative)
											{
												value = CommonField.cf.funcBase.CalculateNegative(text9);
											}
										}
									}
									CommonField.cf.funcBase.SetRunningLog("HandleReceive " + mp.DeviceType + " " + text5 + " " + value, 2, true);
									CommonField.cf.funcBase.SetDeviceAddressValue(mp, text5, value.ToString());

									if (text5 == "1F02") CommonField.cf.Value_PP02 = value;
									if (text5 == "FF01")
									{
										// Register FF01 sets the decimal places of D0.04: one
										// place when the value is above 21, or when it is 21 or
										// less and FD06 reads 1, and otherwise two places. The
										// value is then passed to IniDriverMotor.
										if (int.Parse(value) > 21 || (int.Parse(value) <= 21 && int.Parse(CommonField.cf.funcBase.GetDeviceAddressValue(mp, "FD06", "", false)) == 1))
										{
											if (CommonField.cf.dict_func_node_object.ContainsKey(mp.DeviceType) && CommonField.cf.dict_func_node_object[mp.DeviceType].ContainsKey("D0.04"))
												CommonField.cf.dict_func_node_object[mp.DeviceType]["D0.04"].dot_position = 1;
										}
										else
										{
											if (CommonField.cf.dict_func_node_object.ContainsKey(mp.DeviceType) && CommonField.cf.dict_func_node_object[mp.DeviceType].ContainsKey("D0.04"))
												CommonField.cf.dict_func_node_object[mp.DeviceType]["D0.04"].dot_position = 2;
										}
										FuncIniInverter.IniDriverMotor(value);
									}

								}
								catch (IndexOutOfRangeException)
								{
									// A reply shorter than the requested count stores "0" for each
									// register it lacks.
									CommonField.cf.funcBase.SetDeviceAddressValue(mp, text5, "0");
								}
								catch (Exception ex2)
								{
									Console.WriteLine("HandleReceive  0x" + text5 + "  " + ex2.StackTrace);
								}
							}

						}
					}
					else
					{
						// While the oscilloscope is shown, every 03 reply goes to the plotting
						// handler instead of the parsing above.
						OsHandle(mp, send_msg, receive_msg);
					}
				}
				else if (text3 == "06")
				{
					if (CommonField.cf.funcCom.Check_crc16(receive_msg))
					{
						Console.WriteLine($"HandleReceive 写入{text2 == text}");
						string[] array4 = text.Split(' ');
						if (mp.IsT800)
						{
							// On a T800, a confirmed write to register 2011 advances
							// T800EffectAxle.
							if (array4[2] == "20" && array4[3] == "11")
							{
								mp.T800EffectAxle++;
							}
						}
					}
				}
				else
				{
					Console.WriteLine("HandleReceive 未知方法");
				}
			}
			else if (CommonField.bc.list_comm_tcp.Contains(mp.ConnType))
			{
				string text = CommonField.cf.funcBase.PrintByteArray(send_msg, true);
				string text2 = CommonField.cf.funcBase.PrintByteArray(receive_msg, true);
				// The start address and register count come from the TCP request; the reply
				// supplies one value per register, stored under the 4-digit hex address.
				var (startAddr, length) = FuncTcp.GetModbusAddressInfo(text);
				// 解析接收数据
				int[] values = FuncTcp.ParseModbus03Response(text2);
				for (int i = 0; i < length; i++)
				{
					int decAddr = startAddr + i;
					string hexAddr = CommonField.cf.funcBase.DecConvertHex(decAddr.ToString(), 4);
					string valueStr = values[i].ToString();
					CommonField.cf.funcBase.SetDeviceAddressValue(mp, hexAddr, valueStr);
					Console.WriteLine("99999999  0x" + hexAddr + "   值:" + valueStr);
				}
			}

		}

		/// <summary>
		/// 示波器处理
		/// </summary>
		/// <param name="mp"></param>
		/// <param name="byte_sed"></param>
		/// <param name="byte_rsv"></param>
		/// <param name="is_servo">是否是伺服驱动器</param>
		public void OsHandle(MyProject mp, byte[] byte_sed, byte[] byte_rsv, bool is_servo = false)
		{
			// Checks whether the request covers any channel's register and, if so, stores the
			// values, adds one plot point per register and refreshes the monitor.
			if (CommonField.cf.funcBase.IsAgv()) return;   //AGV设备暂不支持
			try
			{
				bool is_input = false;
				int numAddress = byte_sed[5];
				int startAddress = int.Parse(CommonField.cf.funcBase.HexConvertDec(CommonField.cf.funcBase.DecConvertHex(byte_sed[2].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_sed[3].ToString(), 2)));
				foreach (KeyValuePair<string, byte[]> pair in mp.Form_os_Setting.dict_byte_cmd)
				{
					string string_address = CommonField.cf.funcBase.DecConvertHex(pair.Value[2].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(pair.Value[3].ToString(), 2);
					int int_address = int.Parse(CommonField.cf.funcBase.HexConvertDec(string_address));
					// Replies whose register range holds none of the configured channel addresses
					// are ignored.
					if (int_address >= startAddress && int_address < startAddress + numAddress)
					{
						is_input = true;
						break;
					}
				}
				if (!is_input) return;
				string text = "";
				string text2 = "";
				string text3 = "";
				long num = 0L;
				int num2 = 1;
				// Function bytes above 0x50, which include the 0x83 exception reply, are not
				// plotted.
				if (byte_rsv[1] > 0x50) return;
				// A reply of 7 bytes or fewer is treated as one 16-bit register at bytes 3 and 4.
				if (byte_rsv.Length <= 7)
				{
					text3 = CommonField.cf.funcBase.DecConvertHex(byte_sed[2].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_sed[3].ToString(), 2);
					text2 = CommonField.cf.funcBase.DecConvertHex(byte_rsv[3].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_rsv[4].ToString(), 2);
					text = CommonField.cf.funcBase.HexConvertDec(text2);
					num = int.Parse(text);
					FunCode funCode = FuncFuncCode.QueryFuncCode(text3);
					if (funCode != null && funCode.isNegative)
					{
						num = int.Parse(CommonField.cf.funcBase.CalculateNegative(num.ToString()));
					}
					CommonField.cf.funcBase.SetDeviceAddressValue(mp, text3, num.ToString());
				}
				else
				{
					//处理可以同时读多个
					if (is_servo)
					{
						text3 = CommonField.cf.funcBase.DecConvertHex(byte_sed[2].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_sed[3].ToString(), 2);
						// Servo replies form one 32-bit value with bytes 5–6 as the high word and
						// 3–4 as the low word. Values of 2^31 or more wrap to negative, so
						// FFFFFFFF becomes −1.
						text2 = CommonField.cf.funcBase.DecConvertHex(byte_rsv[5].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_rsv[6].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_rsv[3].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_rsv[4].ToString(), 2);
						text = CommonField.cf.funcBase.HexConvertDec(text2);
						long num6 = long.Parse(text);
						if (num6 >= 2147483648L)
						{
							num6 -= 4294967296L;
							text = num6.ToString();
						}
						num = long.Parse(text);
						CommonField.cf.funcBase.SetDeviceAddressValue(mp, text3, num.ToString());
					}
					else
					{
						num2 = byte_sed[5];
						text3 = CommonField.cf.funcBase.DecConvertHex(byte_sed[2].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_sed[3].ToString(), 2);
						for (int i = 0; i < num2; i++)
						{
							string text4 = CommonField.cf.funcBase.CalculateAddress(text3, i);
							text2 = CommonField.cf.funcBase.DecConvertHex(byte_rsv[3 + 2 * i].ToString(), 2) + CommonField.cf.funcBase.DecConvertHex(byte_rsv[4 + 2 * i].ToString(), 2);
							text = CommonField.cf.funcBase.HexConvertDec(text2);
							num = int.Parse(text);
							// Each 16-bit register is read as signed. Example: FFFF = 65535 is
							// 32768 or more and becomes −1.
							if (num >= 32768L)
							{
								num -= 65536L;
							}
							CommonField.cf.funcBase.SetDeviceAddressValue(mp, text4, num.ToString());
						}
					}
				}
				Dictionary<string, byte[]> dict_byte_cmd = mp.Form_os_Setting.dict_byte_cmd;
				Dictionary<string, float> dict_aj_rate = mp.Form_os_Setting.dict_aj_rate;
				Dictionary<string, string> dict_address = mp.Form_os_Setting.dict_address;
				// num2 stays 1 on the single-register and servo paths, so only the first address
				// is plotted there.
				for (int i = 0; i < num2; i++)
				{
					int int_osi_no = 0;
					float float_rate = 1f;
					string text4 = CommonField.cf.funcBase.CalculateAddress(text3, i);
					foreach (string string_osi_no in dict_address.Keys)
					{
						if (text4 == dict_address[string_osi_no])
						{
							// A register that matches no channel keeps channel 0 and rate 1.
							int_osi_no = int.Parse(string_osi_no);
							float_rate = dict_aj_rate[string_osi_no];
							break;
						}
					}
					int number = int.Parse(CommonField.cf.funcBase.GetDeviceAddressValue(mp, text4, "", false));
					// x is in seconds since mp.os_tsp, and y is the stored value times the channel
					// rate, rounded to 5 decimal places.
					double x = (double)(CommonField.cf.funcBase.GetTimeStamp("ms") - mp.os_tsp) / 1000.0;
					double y = Math.Round(number * float_rate, 5);
					mp.oscilloscope.Add(new List<double>
					{
						int_osi_no,
						x,
						y
					});
					DataPointSeries series = (DataPointSeries)mp.Form_ShiBoQi.lineSeries[int_osi_no];
					// The lock uses the plot model's SyncRoot when the series is attached, so
					// points are not added while the plot is rendering.
					object syncRoot = series.PlotModel != null ? series.PlotModel.SyncRoot : series;
					lock (syncRoot)
					{
						series.Points.Add(new OxyPlot.DataPoint(x, y));
					}
					Console.WriteLine("OsHandle 地址 " + text3 + " 16进制值 " + text2 + " 10进制值" + text);
				}
				CommonField.cf.CommManager.UpdateMonitor(mp);


			}
			catch
			{
				// Any failure becomes an InvalidOperationException, which ends
				// RunCommunicationLoop through its catch.
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Appends to the current project's FastCmd queue; the loop thread sends the entries in
		/// order, removing one at a time.
		/// </summary>
		public void AddFastCmd(byte[] byte_cmd)
		{
			MyProject mp = CommonField.cf.MyProject;
			mp.FastCmd.Add(byte_cmd);
		}

	}
}
