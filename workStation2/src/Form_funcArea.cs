/*
 * Shows the parameters of one function area of the current project's drive in a grid and sends
 * edited values back as write frames. InsertData and the search button fill the grid from the
 * shared definition dictionaries in cf and the values held by funcBase. A double-click on the
 * value column opens an editor, then scales and checks the entry, builds a serial or CAN frame,
 * queues it with AddFastCmd, and finally updates the change history and the local value.
 * SettingLanguage names every grid column with localized text, and all cell lookups go by those
 * names, so it must run before anything fills the grid. For device groups with several axes or
 * stations, IsSpecial rebuilds the axis combo and attaches one selection handler that performs the
 * switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.CommonControl;
using workStation2.Communication;
using workStation2.Language;
using workStation2.Base;
using workStation2.CommonMember;
using workStation2.CommonMethod;
using static workStation2.CommonMember.MFC;

namespace workStation2
{
    /// <summary>
    /// Lists one function area of the connected drive and writes edited values back. It also
    /// handles axis or station switching, saving and export.
    /// </summary>
    public class Form_funcArea : BaseForm
    {
        /// <summary>
        /// The export dialog, created anew on each export click. The bdg_ handlers reach its grid
        /// through this field, so it always refers to the most recently opened dialog.
        /// </summary>
        private BaseDataGridView bdg;
        /// <summary>
        /// Source of localized text, assigned in SettingLanguage. A key passed to GetProperty can
        /// both label a control and name a grid column, so for columns the localized text is also
        /// the lookup key.
        /// </summary>
        private BaseLanguage bsl;
        /// <summary>
        /// Ten columns in designer order: focus checkbox, code, name, current value, unit, default,
        /// max, min, read/write attribute and parameter attribute. The handlers test column indexes
        /// 0 and 3 directly, so this order must not change.
        /// </summary>
        public DataGridView dataGridView1;
        /// <summary>
        /// Set only by a right-click on a data row; −1 means no row has been right-clicked yet.
        /// </summary>
        private int select_row = -1;    //选中行
        /// <summary>
        /// Swallows exactly one SelectedIndexChanged. When an axis switch is refused because no
        /// device is open, the handler clears this flag and reverts the selection. The revert fires
        /// the handler again, and that second call only sets the flag back to true instead of
        /// warning a second time.
        /// </summary>
        private bool system_auto_change = true; //修改轴号的逆变
        /// <summary>
        /// InitializeComponent has to come first because every later call works on the
        /// designer-created controls.
        /// </summary>
        public Form_funcArea()
        {
            InitializeComponent();
            ThemeManager.ApplyTheme(this);
            // SettingLanguage must run before ini_setting and IniContextMenuStrip, because it
            // assigns bsl, names the grid columns and fills the search combo that ini_setting
            // selects index 0 of.
            SettingLanguage();
            ini_setting();             //初始化设定
            IniContextMenuStrip();
        }
        /// <summary>
        /// Sets grid behaviour and wires the grid and toolbar handlers. It is called once, from the
        /// constructor. A second call would attach every handler again, and each click would then
        /// run twice.
        /// </summary>
        private void ini_setting() //初始设定，只在窗口初始化时执行
        {
            // DataGridView.DoubleBuffered is protected, so it is set through the SunnyUI helper.
            Sunny.UI.ControlEx.DoubleBuffered(this.dataGridView1, true);             //设置双缓冲
            dataGridView1.AllowUserToResizeRows = false;
            // Values are edited through Form_edit on double-click, never in the cell.
            dataGridView1.ReadOnly = true;                       //只读
            dataGridView1.AllowUserToAddRows = false;            //让表格不显示自添行
            // With VirtualMode off, rows hold their own cell values. InsertData writes those
            // values and the handlers read them back.
            dataGridView1.VirtualMode = false;
            dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);
            dataGridView1.CellClick += dataGridView1_CellClick;
            // CellMouseDown is used rather than MouseDown because its arguments carry the row and
            // column under the pointer. That row is what the context menu later acts on.
            dataGridView1.CellMouseDown += dataGridView1_MouseDown;

            // Form-level double buffering, set in addition to the grid's own.
            this.DoubleBuffered = true;//设置本窗体
            // Sets the font for the cells. The designer style sets only the header font.
            dataGridView1.Font = new Font("微软雅黑", 9F);
            // Depends on SettingLanguage having added the name and unit items to the combo. Index
            // 0 is the name search.
            cf.funcBase.ComboBoxSelect(uiComboBox_search, 0);       //默认选中index为0的项
            // The search, auto-assign, probe, refresh and save buttons get their handlers here.
            // Export and import get theirs in InitializeComponent.
            uiButton_search.Click += button_search_Click;
            uiButton_auto_axis.Click += button_automatic_assign_Click;
            uiButton_search_enable_axis.Click += button_conn_axle_Click;
            uiButton_refresh.Click += button_refresh_Click;
            uiButton_save_params.Click += button_save_parameter_Click;
        }
        /// <summary>
        /// Right-click menu with five items: import, export, refresh, add to oscilloscope and
        /// remove from oscilloscope. The first three reuse the toolbar handlers, so each menu item
        /// behaves like its button. Every caption comes from bsl, so SettingLanguage must already
        /// have run.
        /// </summary>
        private void IniContextMenuStrip()
        {
            var Menu = new ContextMenuStrip();
            var button_import_params = new ToolStripMenuItem(bsl.GetProperty("button_import_params"));
            var button_export_params = new ToolStripMenuItem(bsl.GetProperty("button_export_params"));
            var refresh_func_area = new ToolStripMenuItem(bsl.GetProperty("refresh_func_area"));
            var AddOs = new ToolStripMenuItem(bsl.GetProperty("title_1"));
            var DeleteOs = new ToolStripMenuItem(bsl.GetProperty("title_2"));

            Menu.Items.Add(button_import_params);
            Menu.Items.Add(button_export_params);
            Menu.Items.Add(refresh_func_area);
            Menu.Items.Add(AddOs);
            Menu.Items.Add(DeleteOs);

            button_import_params.Click += uiButton_import_params_Click;
            button_export_params.Click += uiButton_export_params_Click;
            refresh_func_area.Click += button_refresh_Click;
            // The add and remove items act on select_row, which only the right-press handler sets.
            AddOs.Click += add_os_parameter;
            DeleteOs.Click += delete_os_parameter;

            // 将右键菜单绑定到 DataGridView
            dataGridView1.ContextMenuStrip = Menu;
        }
        /// <summary>
        /// Fills the grid with the codes of one function area: the text before the first '.' of a
        /// code must equal func_area. Codes are sorted as strings, so P0.10 comes before P0.2.
        /// Password-protected codes are skipped and logged.
        /// </summary>
        public void InsertData(string func_area, MyProject mp) //插入功能码数据
        {
            // Rebuilds the axis combo and re-attaches its handler before any rows are loaded.
            IsSpecial(mp.DeviceType);     //T800多机通讯，加载轴号
            // The grid is cleared first, so loading another area replaces the rows instead of
            // appending to them.
            dataGridView1.Rows.Clear();
            // Must come before dict_func_node_object is read. For cf.MyProject's device type it
            // loads the definitions from the database if they are not cached yet.
            tab_name_change();
            int row;
            // The keys are copied into a list so they can be sorted without changing the shared
            // dictionary.
            List<string> sortedList = cf.dict_func_node_object[mp.DeviceType].Keys.ToList();
            sortedList.Sort();
            // Each code, in sorted order, passes the area filter and the protection check. It then
            // gets one row, whose current value goes through optional 32-bit joining, then
            // scaling, then the AGV split, in that order.
            foreach (var func_code in sortedList)
            {
                // A code without '.' is compared as a whole.
                if (func_code.Split('.')[0] != func_area) continue;
                // Protected codes are skipped before a row is added. The alternating colours
                // therefore follow the rows that are actually shown and leave no gaps.
                if (cf.funcBase.FuncCodeIsProtected(mp, func_code))
                {
                    cf.funcBase.SetRunningLog($"InsertData 因为密码保护,跳过功能码{func_code}", 2, true);
                    continue;
                }
                row = dataGridView1.Rows.Add();//插入数据，并返回当前序号
                dataGridView1.Rows[row].DefaultCellStyle.BackColor = cf.funcBase.GetDataGridViewColor(row);//设置背景色，行偶数为淡蓝
                // The definition for the code. Its address, length, dot_position, limits and
                // descriptions feed every column below.
                var func = cf.dict_func_node_object[mp.DeviceType][func_code];
                dataGridView1.Rows[row].Cells[bsl.GetProperty("function_code")].Value = func_code;
                // ListCare holds the focused codes; every other row keeps the checkbox unchecked.
                if (mp.ListCare.Contains(func_code)) dataGridView1.Rows[row].Cells[bsl.GetProperty("focus")].Value = true;
                string name = func.name;
                dataGridView1.Rows[row].Cells[bsl.GetProperty("name")].Value = name;
                // Value for a single-register code. The fourth argument is false here, and true
                // for the two halves of a 32-bit code read below.
                string nowValue = cf.funcBase.GetDeviceAddressValue(mp, func.address, name, false, func.special_address);
                // A length of 2 marks a 32-bit parameter spread over address and address+1.
                if (func.length == 2)
                {
                    string high_value = cf.funcBase.GetDeviceAddressValue(mp, func.address, name, true, "0");
                    // The address of the second register, computed from the first with
                    // AddHexStrings.
                    string next_address = cf.funcBase.AddHexStrings(func.address, "1");
                    string low_value = cf.funcBase.GetDeviceAddressValue(mp, next_address, name, true, "0");
                    // The word read at address+1 is put in front, so it becomes the upper 16 bits.
                    // If address holds 0010 and the next register holds 0002, the joined hex is
                    // 00020010, i.e. 131088.
                    nowValue = cf.funcBase.HexConvertDec(low_value + high_value);
                    Console.WriteLine("InsertData " + func.func_no + " 前" + high_value + " 后:" + low_value + " 32位值 " + nowValue);
                }
                // int.Parse throws for any text that is not a whole number within int range.
                nowValue = cf.funcBase.CalculateDot(new long?((long)int.Parse(nowValue)), func.dot_position);
                // On AGV units register 1016 holds two 16-bit IDs in one 32-bit value, shown here
                // as eight hex digits. The parameter named 消费者发送ID takes the first four digits and
                // the other parameter the last four. For example, 00120034 shows as 18 and 52.
                if (func.address == "1016" && cf.funcBase.IsAgv())
                {
                    // The split works on the already scaled text. DecConvertHex gives eight digits
                    // here, so the two halves always sit at offsets 0 and 4.
                    nowValue = cf.funcBase.DecConvertHex(nowValue, 8);
                    if (func.name == "消费者发送ID")
                    {
                        nowValue = cf.funcBase.HexConvertDec(nowValue.Substring(0, 4));
                    }
                    else
                    {
                        nowValue = cf.funcBase.HexConvertDec(nowValue.Substring(4, 4));
                    }
                }
                // For the AGV register 1016 this is the half chosen above. For every other code it
                // is the scaled value.
                dataGridView1.Rows[row].Cells[bsl.GetProperty("now_value")].Value = nowValue;      //当前值
                dataGridView1.Rows[row].Cells[bsl.GetProperty("unit")].Value = func.unit;          //单位
                dataGridView1.Rows[row].Cells[bsl.GetProperty("default_value")].Value = func.default_value;   //默认值
                var max_value = func.max_value;
                var min_value = func.min_value;
                dataGridView1.Rows[row].Cells[bsl.GetProperty("max_value")].Value = max_value;
                dataGridView1.Rows[row].Cells[bsl.GetProperty("min_value")].Value = min_value;
                // The double-click handler compares this text with the localized read/write radio
                // texts. The two must match exactly, or the value cell will not open the editor.
                dataGridView1.Rows[row].Cells[bsl.GetProperty("read_write_attributes")].Value = func.write_property_desc;//读写属性
                dataGridView1.Rows[row].Cells[bsl.GetProperty("parameter_attributes")].Value = func.type;    //参数属性
            }
        }
        /// <summary>
        /// Reloads by replaying a left click on the selected tree node, so the area is rebuilt the
        /// same way as when it was first opened.
        /// </summary>
        public void button_refresh_Click(object sender, EventArgs e)  //刷新
        {
            var mp = cf.MyProject;
            var tabPageIndex = tabControl.SelectedIndex;
            var tabPageText = tabControl.SelectedTab.Text;
            // The synthetic arguments carry cf.SelectTreeNode, the left button and one click. This
            // matches what the main form's tree handler receives from a real click, so the area is
            // rebuilt from scratch.
            cf.MainForm.TreeViewClick(cf.TreeView, new TreeNodeMouseClickEventArgs(cf.SelectTreeNode, MouseButtons.Left, 1, 0, 0));
        }
        /// <summary>
        /// Acts on the row last right-clicked (select_row), which stays −1 until the first
        /// right-click.
        /// </summary>
        private void add_os_parameter(object sender, EventArgs e)
        {
            if (select_row < 0)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_46"));
                return;
            }
            var dgr = dataGridView1.Rows[select_row];
            var mp = cf.MyProject;
            // The code is taken from the grid cell and resolved through the definition dictionary
            // to get its display name.
            var func_code = dgr.Cells[bsl.GetProperty("function_code")].Value.ToString();
            var func = cf.dict_func_node_object[mp.DeviceType][func_code];
            string selectedValue = func.name;
            // AddOscilloscope receives the device type, the code and the display name.
            cf.funcBase.AddOscilloscope(mp.DeviceType, func_code, selectedValue);
        }
        private void delete_os_parameter(object sender, EventArgs e)
        {
            if (select_row < 0)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_46"));
                return;
            }
            var mp = cf.MyProject;
            var dgr = dataGridView1.Rows[select_row];
            var func_code = dgr.Cells[bsl.GetProperty("function_code")].Value.ToString();
            bool isFind = false;
            // The first entry with this code decides. A user-added entry is deleted, an original
            // entry is refused with a warning, and no entry at all gives messageBox_info_47.
            foreach (OsParameter os in cf.dict_list_os_params[mp.DeviceType])
            {
                if (os.func_code == func_code)
                {
                    if (!os.if_original)
                    {
                        isFind = true;
                        break;
                    }
                    else
                    {
                        cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_48"));
                        return;
                    }
                }
            }
            if (!isFind)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_47"));
                return;
            }
            else cf.funcBase.DeleteOscilloscope(mp.DeviceType, func_code, true);
        }
        /// <summary>
        /// The tab title becomes "area description" for cf.func_area.
        /// </summary>
        private void tab_name_change()
        {
            var mp = cf.MyProject;
            if (!cf.dict_func_node_object.ContainsKey(mp.DeviceType))
                cf.sql_manager.GetDevFunc(mp.DeviceType, mp.Version);
            // Both lookups are indexers, so a device type or area missing from dict_func_area
            // throws KeyNotFoundException.
            var funcAreaDesc = cf.dict_func_area[mp.DeviceType][cf.func_area];
            // The form uses only the first tab page. Its title shows the area code followed by its
            // description.
            tabControl.TabPages[0].Text = cf.func_area + " " + funcAreaDesc;
        }

        private void dataGridView1_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Header rows are ignored. The right-clicked row becomes selected and current, so
                // the context menu acts on it.
                if (e.RowIndex < 0) return;
                dataGridView1.ClearSelection();
                dataGridView1.Rows[e.RowIndex].Selected = true;
                // CurrentCell needs a valid column. e.ColumnIndex is −1 only over row headers, and
                // those are hidden in this grid.
                dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The menu handlers read this index after the menu closes, so it must stay set
                // until then.
                select_row = e.RowIndex;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int column = e.ColumnIndex;
            // The grid is read-only, so the focus checkbox in column 0 is toggled here. The new
            // state is saved both in memory and in the project database.
            if (column == 0 && row >= 0)
            {
                var dgr = dataGridView1.Rows[row];//获取当前行
                // Convert.ToBoolean returns false for a null cell, so the first click on a row
                // that was never checked checks it.
                dgr.Cells[bsl.GetProperty("focus")].Value = !Convert.ToBoolean(dgr.Cells[bsl.GetProperty("focus")].Value);
                bool isFocus = Convert.ToBoolean(dgr.Cells[bsl.GetProperty("focus")].Value);
                var func_code = dgr.Cells[bsl.GetProperty("function_code")].Value.ToString();
                var mp = cf.MyProject;
                // Memory is updated first and the database second, both with the same new state.
                cf.funcBase.AddFocus(mp, isFocus, func_code);
                //将更改记录到数据库
                cf.sql_manager.AddFocus(mp.DbPath, func_code, isFocus);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row and column come straight from the event and are −1 on headers.
            int row = e.RowIndex;
            int column = e.ColumnIndex;
            var mp = cf.MyProject;
            // Header clicks return here. Column 3 (current value) opens the editor only when the
            // row is read/write, or is stop-write and CheckRunState() returns false. Column 3 with
            // any other attribute does nothing, and column 0 is handled in CellClick.
            if (row < 0 || column < 0) return;
            else if (column == 3 && (dataGridView1.Rows[row].Cells[bsl.GetProperty("read_write_attributes")].Value.ToString() == bsl.GetProperty("radio_button_read_write1") //修改功能码
                     || (dataGridView1.Rows[row].Cells[bsl.GetProperty("read_write_attributes")].Value.ToString() == bsl.GetProperty("radio_button_stop_write")
                     && !cf.funcBase.CheckRunState())))
            {
                // From here the steps run in this order: dialog, reserved check, base conversion,
                // normalising, scaling, legality and protection checks, negative conversion, AGV
                // merge, frame, then send or refuse, and last history and cache. A return at any
                // step before sending leaves the device, the grid and the cache unchanged.
                Form_edit edit = new Form_edit();
                string func_code = dataGridView1.Rows[row].Cells[bsl.GetProperty("function_code")].Value.ToString();
                var func = cf.dict_func_node_object[mp.DeviceType][func_code];
                edit.label_value.Text = dataGridView1.Rows[row].Cells[bsl.GetProperty("now_value")].Value.ToString();
                edit.label_default.Text = dataGridView1.Rows[row].Cells[bsl.GetProperty("default_value")].Value.ToString();
                edit.label_max.Text = dataGridView1.Rows[row].Cells[bsl.GetProperty("max_value")].Value.ToString();
                edit.label_min.Text = dataGridView1.Rows[row].Cells[bsl.GetProperty("min_value")].Value.ToString();
                edit.richTextBox_desc.Text = func.detail_desc;
                string address = func.address;
                // dot_position is used twice below: to scale the entered value up, and to turn the
                // old raw value back into display units for the history.
                int dot_position = func.dot_position;
                if (edit.ShowDialog() == DialogResult.OK)
                {
                    string name = dataGridView1.Rows[row].Cells[bsl.GetProperty("name")].Value.ToString();
                    // The cached raw value is read before anything is sent, so the change history
                    // below can record the old value.
                    string now_value = cf.funcBase.GetDeviceAddressValue(mp, address, name, false, "0");
                    // A reserved code is refused only after the dialog is confirmed, and before
                    // any frame is built.
                    if (name == bsl.GetProperty("func_retain"))  //保留功能码
                    {
                        cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_25"));
                        return;
                    }
                    // The text exactly as typed. It may be binary or hex, depending on the style
                    // combo.
                    var ini_value = edit.uiTextBox_value.Text;//读取修改后的值
                    // Binary or hex input is turned into decimal text first, so the scaling and
                    // checks below always see decimal. A conversion failure shows a warning and
                    // nothing is sent.
                    if (edit.uiComboBox_value_style.Text == bc.style_bin) //二进制转十进制
                    {
                        try
                        {
                            ini_value = cf.funcBase.BinToDec(ini_value).ToString();
                        }
                        catch
                        {
                            cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_66"));
                            return;
                        }
                    }
                    else if (edit.uiComboBox_value_style.Text == bc.style_hex)//16转10
                    {
                        try
                        {
                            ini_value = cf.funcBase.HexConvertDec(ini_value).ToString();
                        }
                        catch
                        {
                            cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_66"));
                            return;
                        }
                    }
                    Console.WriteLine("222222 " + ini_value);
                    // The decimal text is normalised before parsing. The grid and the history
                    // later show this normalised form, not the raw typing.
                    ini_value = FuncMath.GetStandardNumberString(ini_value);
                    // Scales the entered value to the raw integer sent to the device: 12.34 with
                    // dot_position 2 becomes 1234. double.Parse follows the current culture.
                    // Math.Round(x, 0) rounds a midpoint to the even neighbour, so 2.5 becomes 2.
                    string value = Math.Round((double.Parse(ini_value)) * (Math.Pow(10, dot_position)), 0).ToString();
                    // Legality and protection are checked on the entered, unscaled value, while
                    // the scaled raw value in value is what gets sent.
                    bool if_legal = cf.funcBase.CheckValueIsLegal(cf.dict_func_name[mp.DeviceType][name], ini_value);//检查是否合法
                    Console.WriteLine(string.Format("dataGridView1_CellDoubleClick {0}", if_legal));
                    bool if_protect = cf.funcBase.FuncCodeValueIsProtected(mp, func_code, ini_value);//检查需要保护
                    Console.WriteLine(string.Format("dataGridView1_CellDoubleClick {0}", if_protect));
                    // Only a value that is both legal and unprotected gets past this block. In the
                    // else branch at least one check has failed, so it always returns.
                    if (if_legal && !if_protect)
                    {
                        cf.funcBase.SetRunningLog("dataGridView1_CellDoubleClick 允许修改 " + name + " " + ini_value, 2, true);
                    }
                    else
                    {
                        if (!if_legal)
                        {
                            cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("message_funcArea_warn4"));
                            return;
                        }
                        else if (if_protect)
                        {
                            cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_36"));
                            return;
                        }
                    }
                    Console.WriteLine("dataGridView1_CellDoubleClick " + func_code);
                    // Only codes flagged by CheckNegative are converted here. For other codes a
                    // negative raw value goes on to DecConvertHex unchanged.
                    if (cf.funcBase.CheckNegative(func_code) && int.Parse(value) < 0)//负数
                    {
                        // Runs before the AGV merge and the frame building, so both of those see
                        // the replaced value.
                        value = cf.funcBase.CalculateRealInputValue(value, 4, false);
                    }

                    byte[] data;
                    if (cf.funcBase.IsAgv() && func.address == "1016") //行走id
                    {
                        // Rebuilds the shared 32-bit value so only this parameter's half changes;
                        // the other half comes from the cached value of 1016. With 00120034 cached
                        // and a new value of 5 for the second parameter, 00120005 is written.
                        var nowValue = cf.funcBase.GetDeviceAddressValue(mp, "1016", "消费者发送ID", false, func.special_address);

                        // Eight digits place the two IDs at fixed offsets 0 and 4, matching how
                        // InsertData split them.
                        nowValue = cf.funcBase.DecConvertHex(nowValue, 8);
                        string newHexValue = "";
                        if (func.name == "消费者发送ID")
                        {
                            newHexValue = cf.funcBase.DecConvertHex(value, 4) + nowValue.Substring(4, 4);
                        }
                        else { newHexValue = nowValue.Substring(0, 4) + cf.funcBase.DecConvertHex(value, 4); }
                        // The merged 32-bit value replaces value and then takes the same frame
                        // path as any other write.
                        value = cf.funcBase.HexConvertDec(newHexValue);
                    }
                    //单个写命令
                    if (mp.ConnType != "CAN")
                    {
                        // Single-register frame: station padded to two digits, function 06,
                        // address as two bytes, value as four hex digits. For example, station
                        // "1", address "1000" and value 1234 give "01 06 10 00 04 D2". The address
                        // must have at least four characters, or Substring throws.
                        string datalen = cf.funcBase.DecConvertHex(value.ToString(), 4);
                        string text = mp.Station.PadLeft(2, '0') + " 06 " + address.Substring(0, 2) + " " + address.Substring(2, 2)
                            + " " + datalen.Substring(0, 2) + " " + datalen.Substring(2, 2);
                        if (func.length == 2)
                        {
                            //换成long型，32位
                            datalen = cf.funcBase.DecConvertHex(value.ToString(), 8);
                            // A 32-bit write uses function 10 (hex) for two registers and four
                            // data bytes, lower word first. 131088 gives 00020010 and is sent as
                            // 00 10 00 02, so address receives 0010 and address+1 receives 0002.
                            // This is the same order InsertData reads back.
                            text = mp.Station.PadLeft(2, '0') + " 10 " + address.Substring(0, 2) + " " + address.Substring(2, 2) + " 00 02 04 "
                            + datalen.Substring(4, 2) + " " + datalen.Substring(6, 2) + " " + datalen.Substring(0, 2) + " " + datalen.Substring(2, 2);
                        }
                        // HandleSendMsg turns the spaced hex text into the byte frame that is
                        // queued below.
                        data = cf.funcCom.HandleSendMsg(text, true);
                    }
                    else
                    {
                        // Over CAN the value is always passed as eight hex digits, whatever
                        // func.length is, with func.special_address passed through.
                        string datalen = cf.funcBase.DecConvertHex(value.ToString(), 8);
                        // Only the first four characters of the address are passed. The identifier
                        // comes from mp.object_CAN.send_data_id_string, the same one the AGV save
                        // handler uses.
                        data = cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, address.Substring(0, 4), func.special_address, datalen, false, false);
                    }
                    // The frame is printed before the offline and connection checks, so it is
                    // logged even when it is never sent.
                    cf.funcBase.PrintByteArray(data, true, true);
                    // In offline mode nothing is sent. Without an open connection only super
                    // admins continue, and then the change reaches only the grid, the history and
                    // the local cache below.
                    if (!cf.OfflineMode)
                    {
                        // The frame is queued on the fast path, and the code goes straight on to
                        // update the history and cache without waiting for any reply.
                        if (mp.IsOpen) cf.funcCom.AddFastCmd(mp, data);//加入快速通道
                        else
                        {
                            if (!cf.funcBase.CheckUserLevel(bc.level_super_admin))
                            {
                                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_16"));
                                return;
                            }
                        }
                    }
                    // This block runs after the command has been queued. Any exception in it
                    // returns without updating the grid or the cached value. The old value is
                    // stored as raw / 10^dot_position: 1234 with dot_position 2 gives 12.34.
                    try
                    {
                        //写修改历史数据
                        string modifyDate = cf.funcBase.getNowTime(1);
                        // The code is read again from the same grid row to use as the history key.
                        string func_code2 = dataGridView1.Rows[row].Cells[bsl.GetProperty("function_code")].Value.ToString();
                        string iniValue2 = (int.Parse(now_value) / Math.Pow(10, dot_position)).ToString();
                        // The history stores the field name Value, the entered value and the old
                        // value in display units.
                        cf.funcBase.ModifyMyProjectModifyHistory(mp, func_code2, "Value", ini_value.ToString(), iniValue2);
                        Console.WriteLine("dataGridView1_CellDoubleClick " + dataGridView1.Rows[row].Cells[bsl.GetProperty("now_value")].Value.ToString() + "  " + ini_value);
                        Console.WriteLine("dataGridView1_CellDoubleClick " + iniValue2);
                        // The grid keeps the value as entered, while the cache keeps the scaled
                        // raw value.
                        dataGridView1.Rows[row].Cells[bsl.GetProperty("now_value")].Value = ini_value;
                        // The cache gets the raw value with special address "0". For the AGV ID
                        // this is the merged 32-bit value, not the half that was edited.
                        cf.funcBase.SetDeviceAddressValue(mp, address, value, "0");
                    }
                    catch { return; }
                    // Reached only after the history and cache updates succeeded. For P0.19 the
                    // entered value is also passed to FuncIniInverter.
                    if (func_code == "P0.19") FuncIniInverter.IniAccelerationAndDecelerationTime(ini_value);
                }
            }
            //输出信息模式
            else if (column != 3 && column != 0 )
            {
                // Double-clicking any column except 0 and 3 opens the detail window, for users at
                // user level and above.
                if (!cf.funcBase.CheckUserLevel(bc.level_user))//用户级别以上可以查询详情
                {
                    cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_51"));
                    return;
                }
                var dgr = dataGridView1.Rows[row];//获取当前行
                var func_code = dgr.Cells[bsl.GetProperty("function_code")].Value.ToString();
                Form_func_desc func_desc = new Form_func_desc();
                // Ini_form runs before ShowDialog, so the window opens already filled for this
                // code.
                func_desc.Ini_form(func_code);//初始化Form_desc里的组件值
                // Opened as a modal dialog owned by this form.
                func_desc.ShowDialog(this);
            }
        }

        private void button_search_Click(object sender, EventArgs e) //搜索
        {
            // Searches every code of the device type, not only the current area, and ignores case
            // through ToUpper. Empty text matches every code. A search type other than name or
            // unit yields an empty grid.
            var mp = cf.MyProject;
            // Without a project the grid is left untouched.
            if (mp != null)
            {
                dataGridView1.Rows.Clear();
                int row;
                string inputText = uiTextBox_search.Text;
                // The tab title shows the search label while the grid holds results from all
                // areas. tab_name_change restores the area title on the next InsertData.
                tabControl.TabPages[0].Text = bsl.GetProperty("search");
                string comboBoxSelect = uiComboBox_search.Text;
                // Keys are taken in dictionary order, not sorted as in InsertData.
                foreach (var func_code in cf.dict_func_node_object[mp.DeviceType].Keys)
                {
                    var func = cf.dict_func_node_object[mp.DeviceType][func_code];
                    string search_target;
                    // The switch tests the combo's text, not its index, against localized strings.
                    // The case guards let it compare with runtime values.
                    switch (uiComboBox_search.Text)//根据combobox1选择的属性搜索查找
                    {
                        case var a when a == bsl.GetProperty("name"):
                            search_target = func.name;
                            break;
                        case var a when a == bsl.GetProperty("unit"):
                            search_target = func.unit;
                            break;
                        default:
                            continue;
                    }
                    // Uppercasing both sides makes the match ignore case. inputText is uppercased
                    // again on every pass, which leaves it unchanged after the first.
                    search_target = search_target.ToUpper();
                    inputText = inputText.ToUpper();
                    if (!search_target.Contains(inputText)) continue;
                    row = dataGridView1.Rows.Add();
                    string address = func.address;
                    dataGridView1.Rows[row].DefaultCellStyle.BackColor = cf.funcBase.GetDataGridViewColor(row);//设置背景色，行偶数为淡蓝
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("function_code")].Value = func_code;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("name")].Value = func.name;
                    // The value is written here without the scaling and joining that InsertData
                    // applies. DataGridViewValueUpdate runs once after the loop, over the filled
                    // grid.
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("now_value")].Value = cf.funcBase.GetDeviceAddressValue(mp, address, func.name, false, "0");
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("unit")].Value = func.unit;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("default_value")].Value = func.default_value;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("max_value")].Value = func.max_value;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("min_value")].Value = func.min_value;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("read_write_attributes")].Value = func.write_property_desc;
                    dataGridView1.Rows[row].Cells[bsl.GetProperty("parameter_attributes")].Value = func.type;
                }
                // Called once, after all rows exist, with the form instance held in
                // cf.form_func_area.
                cf.funcBase.DataGridViewValueUpdate(mp, cf.form_func_area);
            }
        }
        //初始化显示轴号combobox
        public void IsSpecial(string deviceType)//有特别属性的机器
        {
            // The initial index is selected before the handler is re-attached, so setting it here
            // sends no axis or station change. SpecialSeriesInit detaches both handlers first, so
            // repeated calls never stack them.
            var mp = cf.MyProject;
            SpecialSeriesInit(deviceType);
            //初始软件，默认选中轴号1
            if (cf.funcBase.IsT800())
            {
                // IsRectifier decides from the device type. The rectifier always shows index 0,
                // and T800Axis is left as it is.
                if (cf.funcBase.IsRectifier(deviceType))
                {
                    cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 0);
                }
                else
                {
                    // Axis 0 is the rectifier, so an unset axis on an inverter defaults to
                    // inverter 1.
                    if (mp.T800Axis == 0) mp.T800Axis = 1;
                    try
                    {
                        // If selecting the stored axis throws, the fallback picks the rectifier or
                        // inverter 1 according to the device type.
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, mp.T800Axis);
                    }
                    catch
                    {
                        // 根据是否是整流设备来修正 T800Axis
                        if (mp.DeviceType.Contains(bsl.GetProperty("rectification"))) cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 0);
                        else cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 1);
                    }
                }
                //重新添加combobox修改轴号的事件
                uiComboBox_now_axis.SelectedIndexChanged += comboBox_T800_SelectedIndexChanged;
            }
            else if (cf.funcBase.IsBLDC())
            {
                string station = mp.Station;
                // Stations "1" to "8" map to index station − 1; anything else selects index 0.
                switch (station)
                {
                    case "1":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 0);
                        break;
                    case "2":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 1);
                        break;
                    case "3":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 2);
                        break;
                    case "4":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 3);
                        break;
                    case "5":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 4);
                        break;
                    case "6":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 5);
                        break;
                    case "7":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 6);
                        break;
                    case "8":
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 7);
                        break;
                    default:
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, 0);
                        break;
                }
                // The station handler is attached instead of the axis handler, so only one
                // switching handler is ever live.
                uiComboBox_now_axis.SelectedIndexChanged += comboBox_BL3_SelectedIndexChanged;
            }
        }

        //(T800)根据下拉框切换逆变
        private void comboBox_T800_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the rectifier and 1 to 16 are inverter axes. A switch needs an open
            // device. It changes DeviceType, drops queued fast commands, closes read progress bars
            // and queues the axis-change command. The tree and monitor are rebuilt only if the
            // device type actually changed.
            MyProject mp = cf.MyProject;
            // The axis before the switch, used to put the combo back when a switch is refused.
            int oldT800Axis = mp.T800Axis;      //上一个轴
            int nowT800Axis = uiComboBox_now_axis.SelectedIndex; //当前轴

            // Index 0 takes the rectifier branch and every other index takes the inverter branch.
            // Both branches start by refusing the switch when the port is closed.
            if (nowT800Axis == 0) //是整流
            {
                if (!mp.IsOpen)
                {
                    if (!system_auto_change)
                    {
                        system_auto_change = true;
                    }
                    else
                    {
                        system_auto_change = false;
                        cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_16"));//当前没有可用设备,请连接一个设备再尝试
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, oldT800Axis);
                    }
                }
                else
                {
                    string oldDeviceType = mp.DeviceType;   //记录上一个机型
                    // The device type becomes the generic rectifier text from bsl.
                    // GetDisplayDevice may narrow it to one concrete type.
                    mp.DeviceType = bsl.GetProperty("T800_rectification"); //更改机型为整流
                    //假如没有按钮型号，选择机型，防止报错
                    string[] list1 = cf.funcBase.GetDisplayDevice(mp.DeviceType);
                    // With several matches, or none, the generic type is kept.
                    if (list1.Length == 1)
                        mp.DeviceType = list1[0];

                    // T800Axis is set before the switch message is built, although ChangeT800Axis
                    // is given 0 explicitly.
                    mp.T800Axis = 0;                                       //更改轴号为0
                    // Commands already queued for the previous axis are dropped, so none of them
                    // is sent after the switch command.
                    mp.FastCmd.Clear();
                    cf.funcBase.CloseAllProgressBar();                    //关闭所有正在进行的读取进度条
                                                                          //切换轴号
                    var list_functioncode2_all = new List<List<string>>();
                    // The switch message for axis 0, turned into bytes by HandleSendMsg.
                    var sendMsg = cf.funcCom.ChangeT800Axis(mp, 0);
                    byte[] byte_cmd = cf.funcCom.HandleSendMsg(sendMsg, true);
                    if (mp.IsOpen)
                    {
                        cf.funcCom.AddFastCmd(mp, byte_cmd);
                        Console.WriteLine($"comboBox_T800_SelectedIndexChanged {mp.FastCmd.Count}");
                    }
                    //切换机型
                    if (mp.DeviceType != oldDeviceType)
                    {
                        //修改treeview
                        cf.funcBase.AddChildNode(mp.TreeNode.Nodes[0], mp.DeviceType);
                        //启动监视
                        if (cf.flag_show_monitor)
                        {
                            // The monitor command set is rebuilt from the new type's addresses,
                            // grouped by GetContinueAddressList, and handed to GetCommonCmd.
                            var address_list = cf.funcCom.Get_address_list(mp.DeviceType);
                            list_functioncode2_all = cf.funcCom.GetContinueAddressList(address_list, true);
                            cf.funcCom.GetCommonCmd(mp, list_functioncode2_all);
                        }
                    }
                }
            }
            else //是逆变
            {
                if (!mp.IsOpen)
                {
                    if (!system_auto_change)
                    {
                        system_auto_change = true;
                    }
                    else
                    {
                        system_auto_change = false;
                        cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_16"));//当前没有可用设备,请连接一个设备再尝试
                        cf.funcBase.ComboBoxSelect(uiComboBox_now_axis, oldT800Axis);
                    }
                }
                else
                {
                    // Same steps as the rectifier branch, with the selected index as the axis
                    // number.
                    string oldDeviceType = mp.DeviceType;//记录上一个机型
                    mp.DeviceType = bsl.GetProperty("T800_inversion");     //更改机型为逆变
                    //假如没有按钮型号，选择机型，防止报错
                    string[] list1 = cf.funcBase.GetDisplayDevice(mp.DeviceType);
                    if (list1.Length == 1)
                        mp.DeviceType = list1[0];

                    mp.T800Axis = nowT800Axis;                              //更改轴号为当前选中的轴号
                    mp.FastCmd.Clear();
                    cf.funcBase.CloseAllProgressBar();                    //关闭所有正在进行的读取进度条
                                                                          //切换轴号
                    var list_functioncode2_all = new List<List<string>>();
                    // Built after T800Axis is stored, so the message carries the newly selected
                    // axis.
                    var sendMsg = cf.funcCom.ChangeT800Axis(mp, mp.T800Axis);
                    byte[] byte_cmd = cf.funcCom.HandleSendMsg(sendMsg, true);
                    if (mp.IsOpen) cf.funcCom.AddFastCmd(mp, byte_cmd);
                    //切换机型
                    if (mp.DeviceType != oldDeviceType)
                    {
                        Console.WriteLine("comboBox_T800_SelectedIndexChanged 切换逆变");
                        //修改treeview
                        cf.funcBase.AddChildNode(mp.TreeNode.Nodes[0], mp.DeviceType);
                        //启动监视
                        if (cf.flag_show_monitor)
                        {
                            var address_list = cf.funcCom.Get_address_list(mp.DeviceType);
                            list_functioncode2_all = cf.funcCom.GetContinueAddressList(address_list, true);
                            cf.funcCom.GetCommonCmd(mp, list_functioncode2_all);
                        }
                    }
                }
            }
        }
        //自动分配轴号
        private void button_automatic_assign_Click(object sender, EventArgs e)   //自动分配轴号
        {
            // Auto-assign is allowed only while the rectifier (axis 0) is selected, and it needs
            // an open connection.
            var mp = cf.MyProject;
            if (mp.T800Axis == 0)
            {
                // Continues only when the user answers OK. ShowMessageBox returns the
                // DialogResult.
                if (cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_34")) == DialogResult.OK)
                {
                    if (mp.IsOpen)
                    {
                        // A single write with fixed register and value strings, queued on the fast
                        // path like user edits.
                        byte[] byte_cmd = cf.funcCom.create_com_cmd(mp, 6, "1F06", "0EB8");   //让机器通过光纤端口募集到轴
                        cf.funcCom.AddFastCmd(mp, byte_cmd);
                    }
                    else { cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16")); }
                }
            }
            else { cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("message_funcArea_warn1")); }//轴号只能从整流板上获取,请切换到整流板
        }
        //连接轴，返回可用轴list
        private void button_conn_axle_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first. Any answer other than OK does nothing.
            var result = cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_2"));
            if (result == DialogResult.OK)
            {
                byte[] byte_cmd;
                MyProject mp = cf.MyProject;
                // Probing requires the port to be closed. IsOpen is set true only for the probe
                // loop and set false again afterwards.
                if (mp.IsOpen)
                {
                    cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_3"));
                    return;
                }
                // Reset to 0 before probing. Whatever value it holds after the loop decides how
                // many combo entries stay.
                mp.T800EffectAxle = 0;
                // The list is rebuilt with all 17 entries, so every axis is probed even if an
                // earlier probe trimmed the list.
                uiComboBox_now_axis.Items.Clear();
                uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("rectification"),
                        bsl.GetProperty("inversion") + "1", bsl.GetProperty("inversion") + "2", bsl.GetProperty("inversion") + "3", bsl.GetProperty("inversion") + "4",
                        bsl.GetProperty("inversion") + "5", bsl.GetProperty("inversion") + "6", bsl.GetProperty("inversion") + "7", bsl.GetProperty("inversion") + "8",
                        bsl.GetProperty("inversion") + "9", bsl.GetProperty("inversion") + "10", bsl.GetProperty("inversion")  + "11", bsl.GetProperty("inversion") + "12",
                        bsl.GetProperty("inversion") + "13", bsl.GetProperty("inversion") + "14", bsl.GetProperty("inversion") + "15", bsl.GetProperty("inversion") +"16"
                });
                // Every entry is probed, 0 to 16, each write waiting for its echo.
                for (int i = 0; i < uiComboBox_now_axis.Items.Count; i++)
                {
                    string sendMsg = cf.funcCom.ChangeT800Axis(mp, i);
                    byte_cmd = cf.funcCom.HandleSendMsg(sendMsg, true);
                    if (!mp.IsOpen)
                        mp.IsOpen = true;
                    // Sent straight to the port rather than queued with AddFastCmd.
                    cf.funcCom.SerialPortSend(mp, byte_cmd); //端口发送数据
                }
                mp.IsOpen = false;
                // The count is taken once, so the loop below removes a fixed number of items from
                // the end.
                int num = uiComboBox_now_axis.Items.Count;
                // Trims the list to T800EffectAxle + 1 entries: the rectifier plus that many
                // inverters. With T800EffectAxle 3, 13 trailing items are removed from 17; with 0
                // only the rectifier remains.
                for (int i = mp.T800EffectAxle + 1; i < num; i++)
                {
                    // Always removes the last item, so the list shrinks from inverter 16 downward.
                    uiComboBox_now_axis.Items.RemoveAt(uiComboBox_now_axis.Items.Count - 1);
                }
                // This selection is the program's, made with the port closed again: the axis
                // handler swallows it instead of refusing it as a user's switch.
                system_auto_change = false;
                cf.funcBase.ComboBoxSelect(cf.form_func_area.uiComboBox_now_axis, 0);   //默认选中index为0的项
            }
        }
        //更换当前站号
        private void comboBox_BL3_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            string nowStation = mp.Station;
            // The station is stored as two hex digits converted from the combo text. An item text
            // of 8 gives station 08.
            if (mp.IsOpen)
            {
                mp.Station = cf.funcBase.DecConvertHex(uiComboBox_now_axis.Text, 2); //修改轴号
                Console.WriteLine("comboBox_BL3_SelectedIndexChanged 当前站号: " + mp.Station);
                // CommunicationManager keeps polling; its commands carry the station, so they are
                // built again for the new one.
                if (cf.flag_show_monitor) cf.funcCom.GetRunningParams(mp);
            }
            else
            {
                // With the port closed only the station changes. The monitor commands are not
                // rebuilt.
                mp.Station = cf.funcBase.DecConvertHex(uiComboBox_now_axis.Text, 2); //修改轴号
                Console.WriteLine("comboBox_BL3_SelectedIndexChanged 当前站号: " + mp.Station);
            }
        }
        #region 语言-数据-绑定显示
        /// <summary>
        /// Each column's Name is set to the localized text. Every cell lookup through
        /// bsl.GetProperty(...) depends on these names, so this must run before any row is filled.
        /// </summary>
        private void SettingLanguage()
        {
            // bsl is taken once, from the shared language object in bc. Column names fixed here
            // stay until the form is created again.
            bsl = bc.SystemLanguageObject;
            uiButton_import_params.Text = bsl.GetProperty("button_import_params");
            uiButton_export_params.Text = bsl.GetProperty("button_export_params");
            button_print.Text = bsl.GetProperty("print");
            uiButton_refresh.Text = bsl.GetProperty("button_refresh");
            uiLabel_search.Text = bsl.GetProperty("search_type");
            uiButton_search.Text = bsl.GetProperty("search");
            uiLabel_now_axis.Text = bsl.GetProperty("label_now_axes");
            uiButton_auto_axis.Text = bsl.GetProperty("button_auto_assign_axes");
            uiButton_search_enable_axis.Text = bsl.GetProperty("button_search_useful_axes");
            uiButton_save_params.Text = bsl.GetProperty("save_parameter");
            uiButton_clear_alarm.Text = bsl.GetProperty("clear_alarm");
            // Column 0 gets the focus text both as header and as name. CellClick and InsertData
            // look the column up by that text.
            dataGridView1.Columns[0].HeaderText = bsl.GetProperty("focus");
            dataGridView1.Columns[0].Name = bsl.GetProperty("focus");
            dataGridView1.Columns[1].HeaderText = bsl.GetProperty("function_code");
            if (cf.DeviceGroup == "device_agv")
            {
                // For AGV only the header text changes; Name stays function_code, so cell lookups
                // keep working.
                dataGridView1.Columns[1].HeaderText = bsl.GetProperty("serial_number");
            }
            dataGridView1.Columns[1].Name = bsl.GetProperty("function_code");
            dataGridView1.Columns[2].HeaderText = bsl.GetProperty("name");
            dataGridView1.Columns[2].Name = bsl.GetProperty("name");
            dataGridView1.Columns[3].HeaderText = bsl.GetProperty("now_value");
            dataGridView1.Columns[3].Name = bsl.GetProperty("now_value");
            dataGridView1.Columns[4].HeaderText = bsl.GetProperty("unit");
            dataGridView1.Columns[4].Name = bsl.GetProperty("unit");
            dataGridView1.Columns[5].HeaderText = bsl.GetProperty("default_value");
            dataGridView1.Columns[5].Name = bsl.GetProperty("default_value");
            dataGridView1.Columns[6].HeaderText = bsl.GetProperty("max_value");
            dataGridView1.Columns[6].Name = bsl.GetProperty("max_value");
            dataGridView1.Columns[7].HeaderText = bsl.GetProperty("min_value");
            dataGridView1.Columns[7].Name = bsl.GetProperty("min_value");
            dataGridView1.Columns[8].HeaderText = bsl.GetProperty("read_write_attributes");
            dataGridView1.Columns[8].Name = bsl.GetProperty("read_write_attributes");
            dataGridView1.Columns[9].HeaderText = bsl.GetProperty("parameter_attributes");
            dataGridView1.Columns[9].Name = bsl.GetProperty("parameter_attributes");
            // Order matters: index 0 is the name search, which ini_setting selects by default.
            uiComboBox_search.Items.AddRange(new object[] { bsl.GetProperty("name"), bsl.GetProperty("unit") });

            // Tooltips are set once. SpecialSeriesInit changes the buttons' visibility later, and
            // the tooltips stay attached.
            uiToolTip1.SetToolTip(uiButton_export_params, bsl.GetProperty("tiptool_9"));
            uiToolTip1.SetToolTip(uiButton_import_params, bsl.GetProperty("tiptool_10"));
            uiToolTip1.SetToolTip(uiButton_refresh, bsl.GetProperty("tiptool_11"));
            uiToolTip1.SetToolTip(uiButton_search, bsl.GetProperty("tiptool_12"));
            uiToolTip1.SetToolTip(uiButton_auto_axis, bsl.GetProperty("tiptool_13"));
            uiToolTip1.SetToolTip(uiButton_search_enable_axis, bsl.GetProperty("tiptool_14"));
            uiToolTip1.SetToolTip(uiButton_save_params, bsl.GetProperty("tiptool_15"));
            uiToolTip1.SetToolTip(uiButton_clear_alarm, bsl.GetProperty("tiptool_16"));
        }
        #endregion
        /// <summary>
        /// Removing a handler that is not attached is a no-op, so both handlers are removed
        /// unconditionally for either combo type.
        /// </summary>
        private void comboBox_clear_event(Control cb)
        {
            //清除 comboBox_T800_SelectedIndexChanged 事件
            if (cb is System.Windows.Forms.ComboBox comboBox)
            {
                comboBox.SelectedIndexChanged -= comboBox_T800_SelectedIndexChanged;
                comboBox.SelectedIndexChanged -= comboBox_BL3_SelectedIndexChanged;
            }
            else if (cb is Sunny.UI.UIComboBox uiComboBox)
            {
                uiComboBox.SelectedIndexChanged -= comboBox_T800_SelectedIndexChanged;
                uiComboBox.SelectedIndexChanged -= comboBox_BL3_SelectedIndexChanged;
            }
        }
        //选择设备类型
        private void SpecialSeriesInit(string deviceType)
        {
            // The handlers come off first, so clearing and refilling the items below cannot
            // trigger an axis or station switch.
            comboBox_clear_event(uiComboBox_now_axis);

            // Each of the four branches sets the visibility of the same six controls, and the last
            // branch hides all six.
            if (cf.funcBase.IsT800())
            {
                uiLabel_now_axis.Visible = true;
                uiComboBox_now_axis.Visible = true;
                uiButton_auto_axis.Visible = true;
                uiButton_search_enable_axis.Visible = true;
                uiButton_save_params.Visible = false;
                uiButton_clear_alarm.Visible = false;
                // Seventeen entries: index 0 is the rectifier and 1 to 16 are the inverters,
                // matching the values of T800Axis.
                uiComboBox_now_axis.Items.Clear();
                uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("rectification"),
                        bsl.GetProperty("inversion") +  "1",bsl.GetProperty("inversion") +  "2",bsl.GetProperty("inversion") +  "3",bsl.GetProperty("inversion") +  "4",
                        bsl.GetProperty("inversion") +  "5",bsl.GetProperty("inversion") +  "6",bsl.GetProperty("inversion") +  "7",bsl.GetProperty("inversion") +  "8",
                        bsl.GetProperty("inversion") +  "9",bsl.GetProperty("inversion") +  "10",bsl.GetProperty("inversion") +  "11",bsl.GetProperty("inversion") +  "12",
                        bsl.GetProperty("inversion") +  "13",bsl.GetProperty("inversion") +  "14",bsl.GetProperty("inversion") +  "15",bsl.GetProperty("inversion") +  "16"
                });
            }
            else if (cf.funcBase.IsBLDC())
            {
                uiLabel_now_axis.Visible = true;
                uiComboBox_now_axis.Visible = true;
                uiButton_auto_axis.Visible = false;
                uiButton_search_enable_axis.Visible = false;
                uiButton_save_params.Visible = true;
                uiButton_clear_alarm.Visible = false;
                uiComboBox_now_axis.Items.Clear();
                // Item counts per model: BL3A 1, BL3B 2, BL3D 4, BL3Q 8; any other model gets one.
                switch (deviceType)
                {
                    case "BL3A":
                        uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("number_1")
                        });
                        break;
                    case "BL3B":
                        uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("number_1"), bsl.GetProperty("number_2")});
                        break;
                    case "BL3D":
                        uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("number_1"), bsl.GetProperty("number_2"), bsl.GetProperty("number_3"), bsl.GetProperty("number_4")});
                        break;
                    case "BL3Q":
                        uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("number_1"), bsl.GetProperty("number_2"), bsl.GetProperty("number_3"), bsl.GetProperty("number_4"), bsl.GetProperty("number_5"), bsl.GetProperty("number_6"), bsl.GetProperty("number_7"), bsl.GetProperty("number_8")});
                        break;
                    default:
                        uiComboBox_now_axis.Items.AddRange(new object[] { bsl.GetProperty("number_1") });
                        break;
                }
            }
            else if (cf.funcBase.IsAgv())
            {
                uiLabel_now_axis.Visible = false;
                uiComboBox_now_axis.Visible = false;
                uiButton_auto_axis.Visible = false;
                uiButton_search_enable_axis.Visible = false;
                // For AGV only the save and clear-alarm buttons are shown, and the axis combo is
                // hidden.
                uiButton_save_params.Visible = true;
                uiButton_clear_alarm.Visible = true;
            }
            else
            {
                uiLabel_now_axis.Visible = false;
                uiComboBox_now_axis.Visible = false;
                uiButton_auto_axis.Visible = false;
                uiButton_search_enable_axis.Visible = false;
                uiButton_save_params.Visible = false;
                uiButton_clear_alarm.Visible = false;
            }

        }
        //保存参数
        private void button_save_parameter_Click(object sender, EventArgs e)
        {
            // BLDC queues one write and keeps it in cf.save_cmd. AGV runs on a worker thread, so
            // the 3 s wait between the save and the restart command does not block the UI.
            var mp = cf.MyProject;
            if(cf.funcBase.IsBLDC()){
                // Fixed register and value strings. The frame is also stored in cf.save_cmd.
                byte[] byte_cmd = cf.funcCom.create_com_cmd(cf.MyProject, 6, "0010", "01");
                cf.funcCom.AddFastCmd(mp, byte_cmd);
                cf.save_cmd = byte_cmd;
            }else if (cf.funcBase.IsAgv())
            {
                new Thread(() =>
                {
                    //保存参数
                    var byte_str = cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, "1010", "02", "65766173", false, false);
                    // The two frames differ only in their second argument, 02 then 04. Both use
                    // the project's CAN send ID and the same value string.
                    cf.funcCom.AddFastCmd(mp, byte_str);
                    // This pause separates the save command from the restart command.
                    Thread.Sleep(3000);
                    //重启
                    byte_str = cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, "1010", "04", "65766173", false, false);
                    cf.funcCom.AddFastCmd(mp, byte_str);
                    // Shown from the worker thread after both commands have been queued.
                    cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_24"));
                }).Start();
            }
        }
        #region 参数文件 复选框功能
        private void bdg_dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void bdg_dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int column = e.ColumnIndex;
            if (column == 0 && row >= 0)
            {
                // Rows[0].Cells[1] is used below as a cell to move to, so the grid needs at least
                // one row and two columns. A click on a data row guarantees both.
                var dgr = bdg.dataGridView1.Rows[row];//获取当前行
                dgr.Cells[0].Value = !Convert.ToBoolean(dgr.Cells[0].Value);
                //set current cell to prevent error triggered by pressing Del Key
                bdg.dataGridView1.CurrentCell = bdg.dataGridView1.Rows[0].Cells[1];
                bdg.dataGridView1.CurrentCell = bdg.dataGridView1.Rows[row].Cells[0];
            }
        }
        #endregion
        #region 导入导出
        private void uiButton_import_params_Click(object sender, EventArgs e)
        {
            // Only opens a file dialog filtered to csv. ShowOpenFileDialog handles whatever
            // happens with the chosen file.
            var mp = cf.MyProject;
            if (mp != null)
            {
                cf.funcBase.ShowOpenFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv", bsl.GetProperty("file_dialog_info_1"));
            }
        }

        /// <summary>
        /// Protected areas are left out only when the user's company enables password protection.
        /// The current area is pre-checked.
        /// </summary>
        private void uiButton_export_params_Click(object sender, EventArgs e)
        {
            var mp = cf.MyProject;
            if (mp == null) return;
            // A new dialog each time, replacing bdg. The handlers below attach only to this
            // dialog's grid.
            bdg = new BaseDataGridView();
            bdg.Text = bsl.GetProperty("export_form_text");
            bdg.dataGridView1.ColumnHeaderMouseClick += bdg_dataGridView1_ColumnHeaderMouseClick;
            bdg.dataGridView1.CellClick += bdg_dataGridView1_CellClick;
            // Column 0 is named checkBox and column 1 gets the localized area header. The same
            // array supplies both names and headers.
            string[] column_name = { "checkBox", bsl.GetProperty("func_area") };
            // Areas are listed in the dictionary's key order.
            var list = cf.dict_func_area[mp.DeviceType].Keys.ToArray(); //功能区数组
            var baseUser = cf.User;
            var company = baseUser.company_object;
            cf.funcBase.DataGridViewIniColumn(bdg.dataGridView1, column_name, column_name);
            foreach (var func_area in list)
            {
                // 是否受保护-找到设备型号下的全部保护区域
                if (company.enable_password_protected && cf.dict_protect_func_area != null && cf.dict_protect_func_area.ContainsKey(mp.DeviceType) && cf.dict_protect_func_area[mp.DeviceType].Contains(func_area))
                {
                    continue; // 如果功能区被保护，则跳过该功能区的处理
                }
                string func_desc = func_area + " " + cf.dict_func_area[mp.DeviceType][func_area];
                // The checkbox value is passed as the text true or false, and only the current
                // area starts checked.
                if (cf.func_area == func_area) cf.funcBase.DataGridViewAddItem(bdg.dataGridView1, column_name, new string[] { "true", func_desc });
                else cf.funcBase.DataGridViewAddItem(bdg.dataGridView1, column_name, new string[] { "false", func_desc });
            }
            // Nothing happens unless the dialog returns OK.
            if (bdg.ShowDialog() == DialogResult.OK)
            {
                // The connection is checked only after the dialog is confirmed, so an area can be
                // chosen while disconnected.
                if (!mp.IsOpen) { cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16")); return; }//当前没有可用设备,请连接一个设备再尝试
                // A new list each time, holding the paths of the checked areas in grid order.
                cf.list_export_func_area = new List<string>(); //当前功能区路径，以便判断是否是全部功能区还是当前功能区
                //遍历当前选取的功能区
                List<string> func_list1 = new List<string>();//标准地址
                List<string> func_list2 = new List<string>();//短地址
                var list_functioncode2_all = new List<List<string>>();
                var list_functioncode_merge = new List<List<string>>();
                var list_functioncode3_all = new List<string>();
                foreach (DataGridViewRow row in bdg.dataGridView1.Rows)
                {
                    // The cast unboxes the cell value, so a value that is not a boxed bool throws
                    // InvalidCastException.
                    if ((bool)row.Cells[0].Value == true)//检查是否按下
                    {
                        var func_area2 = row.Cells[1].Value.ToString();//功能区
                        // The area path is the text before the first space of "area description".
                        var func_area = func_area2.Split(' ')[0];//功能区路径
                        cf.list_export_func_area.Add(func_area);
                        (func_list1, func_list2) = cf.funcBase.GetFuncAddress(func_area, mp);
                        // An area with no standard addresses is skipped entirely, together with
                        // its short addresses.
                        if (func_list1.Count == 0)
                        {
                            cf.funcBase.SetRunningLog("当前功能区 " + cf.func_area + " 下的可用功能码数量为0", 2, true);
                            continue;
                        }
                        foreach (var addr in func_list2)
                            list_functioncode3_all.Add(addr);
                        // The second argument is false only for AGV units.
                        list_functioncode2_all = cf.funcCom.GetContinueAddressList(func_list1, !cf.funcBase.IsAgv());
                        // Each area's address groups are appended as they are, so groups from
                        // different areas stay separate in the merged list.
                        foreach (var item in list_functioncode2_all)
                        {
                            list_functioncode_merge.Add(item);
                        }
                        System.Console.WriteLine("button_export_Click " + func_area2 + "  " + func_area);
                    }
                }
                // All checked areas are merged into a single fast-command batch.
                cf.funcCom.GetFuncFastCmd(list_functioncode_merge, list_functioncode3_all, mp, true);
            }
        }
        #endregion

        /// <summary>
        /// Wired by the designer and empty; the working click handlers are attached in ini_setting.
        /// </summary>
        private void uiButton_search_enable_axis_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also wired in InitializeComponent and empty. The auto-assign work is done by
        /// button_automatic_assign_Click.
        /// </summary>
        private void uiButton_auto_axis_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired in InitializeComponent and left attached, because comboBox_clear_event removes
        /// only the two switching handlers. Switching is done by the handler that IsSpecial
        /// attaches.
        /// </summary>
        private void uiComboBox_now_axis_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region UI自动生成
        /// <summary>
        /// Holds uiToolTip1, the only component created with this container, so Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private workStation2.CommonControl.RoundButton button_print;
        /// <summary>
        /// Has a single page. tab_name_change and the search set that page's title.
        /// </summary>
        internal System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        /// <summary>
        /// Column fields in grid order. SettingLanguage replaces their designer names at runtime,
        /// so code must find columns by bsl text or by index, never by these names.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn 关注;
        private System.Windows.Forms.DataGridViewTextBoxColumn 功能码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 当前值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 默认值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 最大值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 最小值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 读写属性;
        private System.Windows.Forms.DataGridViewTextBoxColumn 参数属性;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14;
        /// <summary>
        /// Toolbar controls. SpecialSeriesInit switches the axis, probe, save and clear-alarm
        /// controls on or off per device group.
        /// </summary>
        public Sunny.UI.UIButton uiButton_export_params;
        public Sunny.UI.UIButton uiButton_import_params;
        public Sunny.UI.UIButton uiButton_refresh;
        public Sunny.UI.UILabel uiLabel_search;
        public Sunny.UI.UIComboBox uiComboBox_search;
        public Sunny.UI.UITextBox uiTextBox_search;
        public Sunny.UI.UIButton uiButton_search;
        public Sunny.UI.UILabel uiLabel_now_axis;
        /// <summary>
        /// Its items and switching handler are set at runtime by SpecialSeriesInit, IsSpecial and
        /// the probe button. What an index means depends on the device group.
        /// </summary>
        public Sunny.UI.UIComboBox uiComboBox_now_axis;
        public Sunny.UI.UIButton uiButton_auto_axis;
        public Sunny.UI.UIButton uiButton_search_enable_axis;
        public Sunny.UI.UIButton uiButton_save_params;
        public Sunny.UI.UIButton uiButton_clear_alarm;
        private Sunny.UI.UIToolTip uiToolTip1;
#pragma warning disable IDE0051 // 删除未使用的私有成员
        /// <summary>
        /// Standard dispose pattern: components is freed only on an explicit Dispose, and the base
        /// form then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
#pragma warning restore IDE0051 // 删除未使用的私有成员
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a two-row table: the wrapping toolbar on top and the tab page with the grid below
        /// it. The axis, auto-assign, probe, save, clear-alarm and print controls all start hidden.
        /// It also attaches the export and import click handlers and three empty ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.关注 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.功能码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.默认值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.最大值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.最小值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.读写属性 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.参数属性 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.button_print = new workStation2.CommonControl.RoundButton();
            this.flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            this.uiButton_export_params = new Sunny.UI.UIButton();
            this.uiButton_import_params = new Sunny.UI.UIButton();
            this.uiButton_refresh = new Sunny.UI.UIButton();
            this.uiLabel_search = new Sunny.UI.UILabel();
            this.uiComboBox_search = new Sunny.UI.UIComboBox();
            this.uiTextBox_search = new Sunny.UI.UITextBox();
            this.uiButton_search = new Sunny.UI.UIButton();
            this.uiLabel_now_axis = new Sunny.UI.UILabel();
            this.uiComboBox_now_axis = new Sunny.UI.UIComboBox();
            this.uiButton_auto_axis = new Sunny.UI.UIButton();
            this.uiButton_search_enable_axis = new Sunny.UI.UIButton();
            this.uiButton_save_params = new Sunny.UI.UIButton();
            this.uiButton_clear_alarm = new Sunny.UI.UIButton();
            this.uiToolTip1 = new Sunny.UI.UIToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1262, 561);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 84);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1262, 477);
            this.panel2.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1262, 477);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1254, 447);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Default";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.关注,
            this.功能码,
            this.名称,
            this.当前值,
            this.单位,
            this.默认值,
            this.最大值,
            this.最小值,
            this.读写属性,
            this.参数属性});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(1248, 441);
            this.dataGridView1.TabIndex = 0;
            // 
            // 关注
            // 
            this.关注.FillWeight = 50F;
            this.关注.HeaderText = "关注";
            this.关注.Name = "关注";
            // 
            // 功能码
            // 
            this.功能码.HeaderText = "功能码";
            this.功能码.Name = "功能码";
            this.功能码.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 名称
            // 
            this.名称.HeaderText = "名称";
            this.名称.Name = "名称";
            // 
            // 当前值
            // 
            this.当前值.HeaderText = "当前值";
            this.当前值.Name = "当前值";
            // 
            // 单位
            // 
            this.单位.HeaderText = "单位";
            this.单位.Name = "单位";
            // 
            // 默认值
            // 
            this.默认值.HeaderText = "默认值";
            this.默认值.Name = "默认值";
            // 
            // 最大值
            // 
            this.最大值.HeaderText = "最大值";
            this.最大值.Name = "最大值";
            // 
            // 最小值
            // 
            this.最小值.HeaderText = "最小值";
            this.最小值.Name = "最小值";
            // 
            // 读写属性
            // 
            this.读写属性.HeaderText = "读写属性";
            this.读写属性.Name = "读写属性";
            // 
            // 参数属性
            // 
            this.参数属性.HeaderText = "参数属性";
            this.参数属性.Name = "参数属性";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(209)))), ((int)(((byte)(234)))));
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel9);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel14);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_export_params);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_import_params);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_refresh);
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_search);
            this.flowLayoutPanel1.Controls.Add(this.uiComboBox_search);
            this.flowLayoutPanel1.Controls.Add(this.uiTextBox_search);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_search);
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_now_axis);
            this.flowLayoutPanel1.Controls.Add(this.uiComboBox_now_axis);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_auto_axis);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_search_enable_axis);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_save_params);
            this.flowLayoutPanel1.Controls.Add(this.uiButton_clear_alarm);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1256, 78);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.AutoSize = true;
            this.flowLayoutPanel9.Controls.Add(this.button_print);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(91, 35);
            this.flowLayoutPanel9.TabIndex = 19;
            // 
            // button_print
            // 
            this.button_print.AutoSize = true;
            this.button_print.BackColor = System.Drawing.Color.White;
            this.button_print.BorderColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_print.BorderWidth = 2;
            this.button_print.CornerRadius = 10;
            this.button_print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_print.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_print.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_print.HoverBackColor = System.Drawing.Color.FromArgb(240, 248, 255);
            this.button_print.Location = new System.Drawing.Point(3, 3);
            this.button_print.Name = "button_print";
            this.button_print.PressedBackColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_print.ShowToolTip = "";
            this.button_print.Size = new System.Drawing.Size(85, 29);
            this.button_print.TabIndex = 7;
            this.button_print.Text = "打印";
            this.button_print.UseVisualStyleBackColor = false;
            this.button_print.Visible = false;
            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.AutoSize = true;
            this.flowLayoutPanel14.Location = new System.Drawing.Point(100, 3);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel14.TabIndex = 24;
            // 
            // uiButton_export_params
            // 
            this.uiButton_export_params.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_export_params.FillColor = System.Drawing.Color.White;
            this.uiButton_export_params.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_export_params.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_export_params.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_export_params.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_export_params.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_export_params.ForeColor = System.Drawing.Color.Black;
            this.uiButton_export_params.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_export_params.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_export_params.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_export_params.Location = new System.Drawing.Point(106, 3);
            this.uiButton_export_params.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_export_params.Name = "uiButton_export_params";
            this.uiButton_export_params.Radius = 10;
            this.uiButton_export_params.RectSize = 2;
            this.uiButton_export_params.Size = new System.Drawing.Size(86, 31);
            this.uiButton_export_params.TabIndex = 27;
            this.uiButton_export_params.Text = "导出参数";
            this.uiButton_export_params.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_export_params.Click += new System.EventHandler(this.uiButton_export_params_Click);
            // 
            // uiButton_import_params
            // 
            this.uiButton_import_params.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_import_params.FillColor = System.Drawing.Color.White;
            this.uiButton_import_params.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_import_params.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_import_params.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_import_params.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_import_params.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_import_params.ForeColor = System.Drawing.Color.Black;
            this.uiButton_import_params.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_import_params.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_import_params.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_import_params.Location = new System.Drawing.Point(198, 3);
            this.uiButton_import_params.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_import_params.Name = "uiButton_import_params";
            this.uiButton_import_params.Radius = 10;
            this.uiButton_import_params.RectSize = 2;
            this.uiButton_import_params.Size = new System.Drawing.Size(86, 31);
            this.uiButton_import_params.TabIndex = 28;
            this.uiButton_import_params.Text = "导入参数";
            this.uiButton_import_params.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_import_params.Click += new System.EventHandler(this.uiButton_import_params_Click);
            // 
            // uiButton_refresh
            // 
            this.uiButton_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_refresh.FillColor = System.Drawing.Color.White;
            this.uiButton_refresh.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_refresh.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_refresh.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_refresh.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_refresh.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_refresh.ForeColor = System.Drawing.Color.Black;
            this.uiButton_refresh.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_refresh.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_refresh.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_refresh.Location = new System.Drawing.Point(290, 3);
            this.uiButton_refresh.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_refresh.Name = "uiButton_refresh";
            this.uiButton_refresh.Radius = 10;
            this.uiButton_refresh.RectSize = 2;
            this.uiButton_refresh.Size = new System.Drawing.Size(86, 31);
            this.uiButton_refresh.TabIndex = 29;
            this.uiButton_refresh.Text = "刷新";
            this.uiButton_refresh.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // uiLabel_search
            // 
            this.uiLabel_search.AutoSize = true;
            this.uiLabel_search.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_search.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_search.Location = new System.Drawing.Point(382, 11);
            this.uiLabel_search.Margin = new System.Windows.Forms.Padding(3, 11, 3, 0);
            this.uiLabel_search.Name = "uiLabel_search";
            this.uiLabel_search.Size = new System.Drawing.Size(59, 17);
            this.uiLabel_search.TabIndex = 30;
            this.uiLabel_search.Text = "搜索类型:";
            this.uiLabel_search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboBox_search
            // 
            this.uiComboBox_search.DataSource = null;
            this.uiComboBox_search.FillColor = System.Drawing.Color.White;
            this.uiComboBox_search.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiComboBox_search.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
            this.uiComboBox_search.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.uiComboBox_search.Location = new System.Drawing.Point(448, 5);
            this.uiComboBox_search.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiComboBox_search.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiComboBox_search.Name = "uiComboBox_search";
            this.uiComboBox_search.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiComboBox_search.Size = new System.Drawing.Size(107, 29);
            this.uiComboBox_search.SymbolSize = 24;
            this.uiComboBox_search.TabIndex = 31;
            this.uiComboBox_search.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiComboBox_search.Watermark = "";
            // 
            // uiTextBox_search
            // 
            this.uiTextBox_search.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uiTextBox_search.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiTextBox_search.Location = new System.Drawing.Point(563, 5);
            this.uiTextBox_search.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiTextBox_search.MinimumSize = new System.Drawing.Size(1, 16);
            this.uiTextBox_search.Name = "uiTextBox_search";
            this.uiTextBox_search.Padding = new System.Windows.Forms.Padding(5);
            this.uiTextBox_search.ShowText = false;
            this.uiTextBox_search.Size = new System.Drawing.Size(150, 29);
            this.uiTextBox_search.TabIndex = 32;
            this.uiTextBox_search.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiTextBox_search.Watermark = "";
            // 
            // uiButton_search
            // 
            this.uiButton_search.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_search.FillColor = System.Drawing.Color.White;
            this.uiButton_search.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_search.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_search.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_search.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_search.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_search.ForeColor = System.Drawing.Color.Black;
            this.uiButton_search.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_search.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_search.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_search.Location = new System.Drawing.Point(720, 3);
            this.uiButton_search.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_search.Name = "uiButton_search";
            this.uiButton_search.Radius = 10;
            this.uiButton_search.RectSize = 2;
            this.uiButton_search.Size = new System.Drawing.Size(86, 31);
            this.uiButton_search.TabIndex = 33;
            this.uiButton_search.Text = "搜索";
            this.uiButton_search.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // uiLabel_now_axis
            // 
            this.uiLabel_now_axis.AutoSize = true;
            this.uiLabel_now_axis.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_now_axis.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_now_axis.Location = new System.Drawing.Point(812, 11);
            this.uiLabel_now_axis.Margin = new System.Windows.Forms.Padding(3, 11, 3, 0);
            this.uiLabel_now_axis.Name = "uiLabel_now_axis";
            this.uiLabel_now_axis.Size = new System.Drawing.Size(59, 17);
            this.uiLabel_now_axis.TabIndex = 34;
            this.uiLabel_now_axis.Text = "当前轴号:";
            this.uiLabel_now_axis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel_now_axis.Visible = false;
            // 
            // uiComboBox_now_axis
            // 
            this.uiComboBox_now_axis.DataSource = null;
            this.uiComboBox_now_axis.FillColor = System.Drawing.Color.White;
            this.uiComboBox_now_axis.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiComboBox_now_axis.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
            this.uiComboBox_now_axis.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
            this.uiComboBox_now_axis.Location = new System.Drawing.Point(878, 5);
            this.uiComboBox_now_axis.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiComboBox_now_axis.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiComboBox_now_axis.Name = "uiComboBox_now_axis";
            this.uiComboBox_now_axis.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiComboBox_now_axis.Size = new System.Drawing.Size(107, 29);
            this.uiComboBox_now_axis.SymbolSize = 24;
            this.uiComboBox_now_axis.TabIndex = 32;
            this.uiComboBox_now_axis.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiComboBox_now_axis.Visible = false;
            this.uiComboBox_now_axis.Watermark = "";
            this.uiComboBox_now_axis.SelectedIndexChanged += new System.EventHandler(this.uiComboBox_now_axis_SelectedIndexChanged);
            // 
            // uiButton_auto_axis
            // 
            this.uiButton_auto_axis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_auto_axis.FillColor = System.Drawing.Color.White;
            this.uiButton_auto_axis.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_auto_axis.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_auto_axis.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_auto_axis.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_auto_axis.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_auto_axis.ForeColor = System.Drawing.Color.Black;
            this.uiButton_auto_axis.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_auto_axis.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_auto_axis.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_auto_axis.Location = new System.Drawing.Point(992, 3);
            this.uiButton_auto_axis.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_auto_axis.Name = "uiButton_auto_axis";
            this.uiButton_auto_axis.Radius = 10;
            this.uiButton_auto_axis.RectSize = 2;
            this.uiButton_auto_axis.Size = new System.Drawing.Size(86, 31);
            this.uiButton_auto_axis.TabIndex = 35;
            this.uiButton_auto_axis.Text = "自动分配轴号";
            this.uiButton_auto_axis.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_auto_axis.Visible = false;
            this.uiButton_auto_axis.Click += new System.EventHandler(this.uiButton_auto_axis_Click);
            // 
            // uiButton_search_enable_axis
            // 
            this.uiButton_search_enable_axis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_search_enable_axis.FillColor = System.Drawing.Color.White;
            this.uiButton_search_enable_axis.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_search_enable_axis.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_search_enable_axis.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_search_enable_axis.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_search_enable_axis.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_search_enable_axis.ForeColor = System.Drawing.Color.Black;
            this.uiButton_search_enable_axis.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_search_enable_axis.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_search_enable_axis.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_search_enable_axis.Location = new System.Drawing.Point(1084, 3);
            this.uiButton_search_enable_axis.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_search_enable_axis.Name = "uiButton_search_enable_axis";
            this.uiButton_search_enable_axis.Radius = 10;
            this.uiButton_search_enable_axis.RectSize = 2;
            this.uiButton_search_enable_axis.Size = new System.Drawing.Size(86, 31);
            this.uiButton_search_enable_axis.TabIndex = 36;
            this.uiButton_search_enable_axis.Text = "搜索可用轴";
            this.uiButton_search_enable_axis.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_search_enable_axis.Visible = false;
            this.uiButton_search_enable_axis.Click += new System.EventHandler(this.uiButton_search_enable_axis_Click);
            // 
            // uiButton_save_params
            // 
            this.uiButton_save_params.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_save_params.FillColor = System.Drawing.Color.White;
            this.uiButton_save_params.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_save_params.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_save_params.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_save_params.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_save_params.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_save_params.ForeColor = System.Drawing.Color.Black;
            this.uiButton_save_params.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_save_params.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_save_params.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_save_params.Location = new System.Drawing.Point(3, 44);
            this.uiButton_save_params.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_save_params.Name = "uiButton_save_params";
            this.uiButton_save_params.Radius = 10;
            this.uiButton_save_params.RectSize = 2;
            this.uiButton_save_params.Size = new System.Drawing.Size(86, 31);
            this.uiButton_save_params.TabIndex = 37;
            this.uiButton_save_params.Text = "保存参数";
            this.uiButton_save_params.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_save_params.Visible = false;
            // 
            // uiButton_clear_alarm
            // 
            this.uiButton_clear_alarm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_clear_alarm.FillColor = System.Drawing.Color.White;
            this.uiButton_clear_alarm.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_clear_alarm.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_clear_alarm.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_clear_alarm.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_clear_alarm.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_clear_alarm.ForeColor = System.Drawing.Color.Black;
            this.uiButton_clear_alarm.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_clear_alarm.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_clear_alarm.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_clear_alarm.Location = new System.Drawing.Point(95, 44);
            this.uiButton_clear_alarm.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_clear_alarm.Name = "uiButton_clear_alarm";
            this.uiButton_clear_alarm.Radius = 10;
            this.uiButton_clear_alarm.RectSize = 2;
            this.uiButton_clear_alarm.Size = new System.Drawing.Size(86, 31);
            this.uiButton_clear_alarm.TabIndex = 38;
            this.uiButton_clear_alarm.Text = "消除警报";
            this.uiButton_clear_alarm.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_clear_alarm.Visible = false;
            // 
            // uiToolTip1
            // 
            this.uiToolTip1.BackColor = System.Drawing.Color.White;
            this.uiToolTip1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiToolTip1.ForeColor = System.Drawing.Color.Black;
            this.uiToolTip1.OwnerDraw = true;
            this.uiToolTip1.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            this.uiToolTip1.TitleFont = new System.Drawing.Font("微软雅黑", 12F);
            // 
            // Form_funcArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1262, 561);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Form_funcArea";
            this.Text = "func_area";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
