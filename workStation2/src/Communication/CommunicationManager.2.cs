/*
 * Runs a background polling loop that sends a project's queued byte commands over its
 * communication channel and passes each non-empty response to cf.funcCom.HandleReceive. Start
 * creates a thread whose loop runs while the manager is running, that thread is still the current
 * session, the project is open and the main form is visible. Each pass handles the FastCmd and
 * TopCmd queues before each CommonCmd row, refreshes the monitor list and paces itself with
 * TimerSleep. The _communicationThread field marks the latest session, so an older loop that is
 * still exiting cannot close a newer one. When a loop ends, OnCommunicationStopped closes the
 * project, empties the three queues and resets the status label and connect buttons.
 */
using System;
using System.Diagnostics;
using System.Drawing; // For Color
using System.Linq;
using System.Threading;
using Sunny.UI; // For UI Controls
using workStation2.CommonField;
using workStation2.CommonMethod;

namespace workStation2.Communication
{
    /// <summary>
    /// One instance drives at most one live loop thread at a time, and it shares _isRunning,
    /// _communicationThread and _stopwatch with whatever loop is currently running.
    /// </summary>
    public class CommunicationManager
    {
        /// <summary>
        /// Marks the current session. Each loop compares this field with Thread.CurrentThread to
        /// see whether it has been replaced. Stop sets it to null.
        /// </summary>
        private Thread _communicationThread;
        /// <summary>
        /// Stop clears this to ask the loop to exit. The finally block of a loop resets it only if
        /// that loop is still the latest session.
        /// </summary>
        private bool _isRunning = false;
        private readonly object _sessionLock = new object();
        /// <summary>
        /// Measures the time since the last TimerSleep, so each pause only tops up to
        /// SerialPortReadPeriod and does not add a fixed delay on top of the work time.
        /// </summary>
        private Stopwatch _stopwatch;
        
        // Cache language
        private Language.BaseLanguage _bsl;

        public CommunicationManager()
        {
            _stopwatch = new Stopwatch();
        }

        /// <summary>
        /// Resolves the language only once. It uses the user's language when dict_language has that
        /// key, and otherwise the first entry. If the dictionary is null or empty, _bsl stays null
        /// and status text updates are skipped.
        /// </summary>
        private void EnsureLanguageInitialized()
        {
            if (_bsl == null)
            {
                if (workStation2.CommonField.cf.dict_language != null && workStation2.CommonField.cf.dict_language.Count > 0)
                {
                    var userLang = workStation2.CommonField.cf.User?.language_name;
                    if (!string.IsNullOrEmpty(userLang) && workStation2.CommonField.cf.dict_language.ContainsKey(userLang))
                    {
                        _bsl = workStation2.CommonField.cf.dict_language[userLang];
                    }
                    else
                    {
                        // Fallback
                        _bsl = workStation2.CommonField.cf.dict_language.Values.FirstOrDefault();
                    }
                }
            }
        }

        public void Start(MyProject mp)
        {
            EnsureLanguageInitialized();
            // A second Start while a loop is running returns without creating a thread, so the mp
            // passed on that call is ignored.
            if (_isRunning) return;
            // The new thread is assigned and _isRunning is set under the same lock that the
            // finally block uses. An exiting older loop then sees itself as not latest and leaves
            // _isRunning alone.
            lock (_sessionLock)
            {
                _communicationThread = new Thread(() => RunCommunicationLoop(mp));
                _isRunning = true;
            }
            // A background thread does not keep the process alive after the UI closes.
            _communicationThread.IsBackground = true;
            _communicationThread.Start();
        }

        public void Stop()
        {
            // The loop checks this flag in the outer loop, the inner loop and the high-priority
            // loop, so it stops before its next command.
            _isRunning = false;
            if (_communicationThread != null)
            {
                try 
                {
                    // Wait a bit for the loop to finish.
                    _communicationThread.Join(500);
                }
                catch { }
                // Once this is null, IsLatestSession is true for the old loop, so when that loop
                // finally exits it still runs OnCommunicationStopped and clears the queues.
                _communicationThread = null;
            }
        }

        private void RunCommunicationLoop(MyProject mp)
        {
            try
            {
                mp.ComDisconnectTime = 0;
                
                // 初始化监控参数
                if (workStation2.CommonField.cf.flag_show_monitor && workStation2.CommonField.cf.funcCom != null)
                {
                    workStation2.CommonField.cf.funcCom.GetRunningParams(mp);
                }

                // The first TimerSleep then measures the time from here.
                _stopwatch.Start();
                
                // Hiding or closing the main form ends the loop the same way a stop request does.
                while (_isRunning && _communicationThread == Thread.CurrentThread && mp.IsOpen && workStation2.CommonField.cf.MainForm != null && workStation2.CommonField.cf.MainForm.Visible)
                {
                    UpdateMainFormStatus(true);
                    
                    // 1. 检查物理连接状态
                    if (mp.CommunicationChannel != null && mp.CommunicationChannel.CheckPhysicalDisconnect())
                    {
                        workStation2.CommonField.cf.funcBase.SetRunningLog("Physical connection lost.", 2, true);
                        // Clearing IsOpen stops the loop's conditions, and the code after the loop
                        // then runs OnCommunicationStopped.
                        mp.IsOpen = false; // Break outer loop
                        break;
                    }

                    // The row index walks CommonCmd once per outer pass. For example, with 3
                    // common commands, rows 0, 1 and 2 are sent and the inner loop ends. It keeps
                    // going past the end only while FastCmd or TopCmd still hold commands.
                    int row = 0;
                    while (row < mp.CommonCmd.Count || mp.TopCmd.Count > 0 || mp.FastCmd.Count > 0)
                    {
                        if (!_isRunning || _communicationThread != Thread.CurrentThread || !mp.IsOpen) break;
                        
                        // Re-check physical status during inner loop
                        if (mp.CommunicationChannel != null && mp.CommunicationChannel.CheckPhysicalDisconnect())
                        {
                            mp.IsOpen = false;
                            break;
                        }

                        // A. High Priority Commands
                        if (mp.FastCmd.Count > 0 || mp.TopCmd.Count > 0)
                        {
                            // High-priority queues are serviced before each normal command, so a
                            // newly queued FastCmd waits for at most one common command.
                            ProcessHighPriorityCommands(mp);
                        }

                        // B. Normal Commands
                        if (mp.CommonCmd.Count > 0 && row < mp.CommonCmd.Count)
                        {
                            // Common commands are not removed, so every row is resent on each
                            // outer pass as a repeating poll.
                            byte[] cmd = mp.CommonCmd[row];
                            if (mp.CommunicationChannel != null)
                            {
                                byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
                                if (response != null && response.Length > 0)
                                {
                                    workStation2.CommonField.cf.funcCom.HandleReceive(mp, cmd, response);
                                }
                            }
                            row++;
                        }

                        UpdateMonitor(mp);
                        // Paces every inner step, including steps that only handled high-priority
                        // commands.
                        TimerSleep();
                    }
                    
                    if (mp.CommonCmd.Count == 0 && mp.FastCmd.Count == 0 && mp.TopCmd.Count == 0)
                    {
                        // Sleeps when all queues are empty, so the outer loop does not spin
                        // without pause.
                        TimerSleep();
                    }
                }
                
                OnCommunicationStopped(mp);
            }
            catch (Exception e)
            {
                Console.WriteLine("Comm Loop Error: " + e.StackTrace);
                OnCommunicationStopped(mp);
            }
            finally
            {
                lock (_sessionLock)
                {
                    // A loop that has been replaced must not clear the flag that belongs to the
                    // newer session.
                    if (IsLatestSession()) _isRunning = false;
                }
            }
        }

        /// <summary>
        /// Sends every TopCmd entry, which stays queued, and then sends and removes the head of
        /// FastCmd in each round. The counter ends the method after 3 rounds. A successful TopCmd
        /// round resets it to 0, so it is 1 at the end of each such round and the rounds go on
        /// while TopCmd has entries. The catch blocks use continue, which skips the increment.
        /// </summary>
        private void ProcessHighPriorityCommands(MyProject mp)
        {
            int fastTryCode = 0;
            while ((mp.FastCmd.Count > 0 || mp.TopCmd.Count > 0) && fastTryCode < 3 && _isRunning && _communicationThread == Thread.CurrentThread && mp.IsOpen)
            {
                // Top Cmd
                if (mp.TopCmd.Count > 0)
                {
                    try 
                    {
                        foreach (byte[] cmd in mp.TopCmd)
                        {
                            if (mp.CommunicationChannel != null)
                            {
                                byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
                                if (response != null && response.Length > 0)
                                {
                                    workStation2.CommonField.cf.funcCom.HandleReceive(mp, cmd, response);
                                }
                            }
                        }
                        fastTryCode = 0; // Reset retry
                    }
                    catch { continue; }
                    TimerSleep();
                }
                
                // Fast Cmd
                if (mp.FastCmd.Count > 0)
                {
                   try
                   {
                       // FastCmd is consumed in first-in, first-out order, and the head is removed
                       // after sending whether or not a response came back.
                       byte[] cmd = mp.FastCmd[0];
                       if (mp.CommunicationChannel != null)
                       {
                            byte[] response = mp.CommunicationChannel.SendAndReceive(cmd);
                            if (response != null && response.Length > 0)
                            {
                                workStation2.CommonField.cf.funcCom.HandleReceive(mp, cmd, response);
                            }
                       }
                       
                       mp.FastCmd.RemoveAt(0);
                       // The success argument is always true here. The progress bar advances only
                       // for commands found in list_func_code_cmd.
                       UpdateProgressBarStatus(mp, cmd, true);
                   }
                   catch(Exception e) 
                   {
                       Console.WriteLine(e.StackTrace);
                       // Dropping the head on failure stops one bad command from being retried on
                       // every round.
                       if (mp.FastCmd.Count > 0) mp.FastCmd.RemoveAt(0);
                       continue; 
                   }
                }
                
                fastTryCode++;
                // The TopCmd branch already slept, so this pause covers rounds that sent only a
                // fast command.
                if (mp.TopCmd.Count == 0) TimerSleep();
            }
        }

        /// <summary>
        /// Reads each monitored address, parses it as a long and applies the item's dot_position. A
        /// failure on one item is swallowed so the other items still update, and then the list view
        /// redraws.
        /// </summary>
        private void UpdateMonitor(MyProject mp)
        {
            if (mp.ListMonitor != null && CommonField.cf.MainForm.objectListView1 != null)
            {
                try
                {
                    foreach (var item in mp.ListMonitor)
                    {
                        try
                        {
                             string val = CommonField.cf.funcBase.GetDeviceAddressValue(mp, item.address, item.name, false);
                             if (!string.IsNullOrEmpty(val))
                             {
                                 item.value = CommonField.cf.funcBase.CalculateDot((long?)long.Parse(val), item.dot_position);
                             }
                        }
                        catch { }
                    }
                    CommonField.cf.MainForm.objectListView1.RefreshObjects(mp.ListMonitor);
                }
                catch { }
            }
        }

        /// <summary>
        /// For example, with a period of 50 ms, an elapsed time of 20 ms gives a 30 ms sleep, while
        /// 70 ms gives no sleep. Either way the stopwatch restarts, so the next interval counts
        /// from now.
        /// </summary>
        private void TimerSleep()
        {
            long elapsed = _stopwatch.ElapsedMilliseconds;
            if (elapsed < CommonField.bc.SerialPortReadPeriod)
            {
                Thread.Sleep(CommonField.bc.SerialPortReadPeriod - (int)elapsed);
            }
            _stopwatch.Restart();
        }

        /// <summary>
        /// The loop calls this with true on every outer pass, and the label text is posted to the
        /// UI thread through FuncControls.InvokeAsync.
        /// </summary>
        private void UpdateMainFormStatus(bool isConnected)
        {
            // Thread safe UI update
            if (CommonField.cf.MainForm == null || CommonField.cf.MainForm.label_conn_status_show == null) return;

            // Use cached language
            if (_bsl == null) EnsureLanguageInitialized();
            if (_bsl == null) return; 

            string statusText = isConnected ? _bsl.GetProperty("Connected_show") : _bsl.GetProperty("Disconnected_show");

            FuncControls.InvokeAsync(
                CommonField.cf.MainForm.label_conn_status_show,
                () => CommonField.cf.MainForm.label_conn_status_show.Text = statusText
            );
        }

        /// <summary>
        /// Adds one to the "value" entry of the current progress bar's base values. It does nothing
        /// when the bar name is empty, unknown or has no "value" key.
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
        
        private bool IsLatestSession()
        {
            // A null thread means Stop has already released the session, so the exiting loop still
            // counts as the owner.
            return _communicationThread == null || _communicationThread == Thread.CurrentThread;
        }

        /// <summary>
        /// Queues are cleared under the session lock, so a newer Start cannot get its state reset
        /// by an old loop. UI updates run outside the lock.
        /// </summary>
        private void OnCommunicationStopped(MyProject mp)
        {
            lock (_sessionLock)
            {
                // A loop thread from an earlier session must not close a newer one.
                if (!IsLatestSession()) return;
                mp.IsOpen = false;
                mp.FastCmd?.Clear();
                mp.CommonCmd?.Clear();
                mp.TopCmd?.Clear();
            }
            
            UpdateMainFormStatus(false);

            // Update Buttons on Respective Forms
            // Since we are on background thread, need to invoke
            // Use cached valid Language property
            string btnConnText = _bsl?.GetProperty("button_connect") ?? "Connect"; // Fallback "Connect"
            
            // Both connection forms get the connect label back, using the fallback text when no
            // language is loaded.
            if (CommonField.cf.form_com != null && CommonField.cf.form_com.uiSymbolButton_connect != null) 
                UpdateButtonSafe(CommonField.cf.form_com.uiSymbolButton_connect, btnConnText);
            
            if (CommonField.cf.form_modbus_tcp != null && CommonField.cf.form_modbus_tcp.uiSymbolButton_connect != null) 
                UpdateButtonSafe(CommonField.cf.form_modbus_tcp.uiSymbolButton_connect, btnConnText);
        }
        
        /// <summary>
        /// When called off the UI thread, it uses a synchronous Invoke. Any exception is swallowed
        /// so the cleanup path on the loop thread does not throw.
        /// </summary>
        private void UpdateButtonSafe(UISymbolButton button, string text)
        {
            try
            {
                if (button.InvokeRequired)
                {
                    button.Invoke(new Action(() => { button.Text = text; button.SymbolColor = Color.FromArgb(18, 150, 219); }));
                }
                else
                {
                    button.Text = text;
                    button.SymbolColor = Color.FromArgb(18, 150, 219);
                }
            }
            catch { }
        }
    }
}
