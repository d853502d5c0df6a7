/*
 * Builds and runs the main window: the constructor stores shared state in cf (the form itself, the
 * child forms, the lookup dictionaries and the tree view), applies language and theme, loads the
 * user projects and turns them into root nodes of the tree. A tree click makes the clicked node's
 * project the current cf.MyProject and decides what panel_show displays; level-2 nodes also load
 * the function-area table and, on an open connection, request the function-code values. The tree's
 * context menu adds or deletes projects and opens or closes the current project's channel, which
 * InitializeCommunicationDriver reuses or rebuilds to match ConnType. The toolbar buttons swap
 * forms into panel_show or toggle the side panels, and the monitor toggle starts polling while
 * clearing CommonCmd stops it.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.CommonMember;
using workStation2.CommonMethod;
using workStation2.Language;

namespace workStation2 {

    /// <summary>
    /// 主窗体类，负责程序主界面、树形导航、各类功能区切换及通信管理
    /// </summary>
    public partial class MainForm : BaseForm {
        #region 变量定义区

        // ==================== 语言支持 ====================
        /// <summary>
        /// 中文语言管理对象
        /// </summary>
        private Chinese language;

        /// <summary>
        /// 当前语言包对象，用于界面文字国际化
        /// </summary>
        private BaseLanguage bsl;

        /// <summary>
        /// 当前用户所使用的语言名称
        /// </summary>
        private string language_name = cf.User.language_name;

        /// <summary>
        /// 启动后首次添加功能区节点前为 true（FuncBase.AddChildNode 置为 false）
        /// </summary>
        public bool flag_first_start = true;

        #endregion 变量定义区

        #region 构造函数及初始化

        /// <summary>
        /// MainForm构造函数，初始化所有参数和界面
        /// </summary>
        public MainForm() {
            // 初始化窗体控件
            InitializeComponent();
            // The order matters: SettingLanguageMainForm fills bsl before anything reads it,
            // IniParama creates cf.form_func_area before IniFormShow places it, and CreateTree
            // builds its nodes from cf.dict_my_project only after LoadUserProject has run.
            try {
                // 设置主窗体语言文本
                SettingLanguageMainForm();
                // 初始化软件参数
                IniParama();
                // 应用主题
                ThemeManager.ApplyTheme(this);
                // 初始化窗体相关界面显示
                IniFormShow();
                // 初始化窗体事件和界面设置
                IniSetting();
                // Applies the shared button styling to every control under the form before the
                // tree and projects are set up.
                cf.funcBase.SetButtonStyle(this.Controls);
                // 加载用户项目
                cf.funcBase.LoadUserProject();
                // 创建树形结构
                CreateTree();
                // 移除第二第三页面
                tabControl_main_form.TabPages.Remove(tabPage2);
                // Once only tabPage1 is left, the Region below keeps the band from tabPage1.Top
                // (26 in the designer) for tabPage1's height (86), which clips off the tab header
                // row above the page; the width of 10000 only has to exceed the control's width.
                tabControl_main_form.TabPages.Remove(tabPage3);
                // 创建一个和tabControl控件相同大小的区域
                tabControl_main_form.Region = new System.Drawing.Region(new System.Drawing.RectangleF(Left, tabPage1.Top, 10000, tabPage1.Height));
                // 如果在线升级未允许则隐藏该按钮
                button_update_is_hide();
                // Logs the device group chosen at startup to the console.
                Console.WriteLine("进入初始界面 选择的类型是: " + cf.DeviceGroup);
            } catch (Exception e) {
                // Any exception from the steps above stops the remaining steps, so the form can
                // still open with part of its setup undone.
                Console.WriteLine(e.StackTrace);
                // The error text goes to the user in a message box with the localized error title.
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), e.Message);
            }
        }

        /// <summary>
        /// 初始化软件参数并分配给公共类
        /// </summary>
        private void IniParama() {
            // 将主窗体参数分配给公共类 窗体打开时会用到
            cf.MainForm = this;
            // 用户可编辑的地址限制
            bc.SerialPortLimitAddress = 10;
            // 串口轮询时间
            bc.SerialPortReadPeriod = 100;
            // 串口轮询超时时间倍增
            bc.SerialPortReadOutTime = 5;

            // 创建功能区窗体对象
            cf.form_func_area = new Form_funcArea();
            // 创建通信窗体对象
            cf.form_com = new Communication.FormCommunicateNew();
            cf.formComNew = new Communication.Modbus485.FormComNew();
            // 创建通信界面窗体对象 主页
            cf.form_communication = new Form_communication();
            // 接收功能码监视参数
            cf.dict_func_monitor = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            // 功能码对象按地址存储
            cf.dict_func_node_object = new Dictionary<string, Dictionary<string, MFC.FunCode>>();
            // 基础功能码对象按地址存储
            cf.dict_base_func_node_object = new Dictionary<string, Dictionary<string, MFC.FunCode>>();
            // 功能区与功能码名称
            cf.dict_func_name = new Dictionary<string, Dictionary<string, string>>();
            // 功能区与地址
            cf.dict_func_address = new Dictionary<string, Dictionary<string, string>>();
            // 地址与功能区
            cf.dict_func_area = new Dictionary<string, Dictionary<string, string>>();
            // 通信进度条需要的变量
            cf.dict_progress_base_value = new Dictionary<string, Dictionary<string, object>>();
            // 自学习界面对象保存
            cf.dict_self_learning = new Dictionary<string, SelfLearningObject>();
            // OS参数
            cf.dict_list_os_params = new Dictionary<string, List<MFC.OsParameter>>();
            // 创建选择型号窗体对象
            cf.form_select_dev = new Form_selectDev();
            // 将树形控件赋值给公共类
            cf.TreeView = treeView_func;
        }

        /// <summary>
        /// 初始化窗体相关界面显示
        /// </summary>
        private void IniFormShow() {
            // 设置主界面窗口
            cf.funcBase.Panel_show(panel_show, cf.form_func_area, true);
        }

        /// <summary>
        /// 初始化窗体事件和界面设置
        /// </summary>
        private void IniSetting() {
            // 绑定窗体关闭事件
            FormClosing += new FormClosingEventHandler(Form_Closing);
            // Shown fires after the window is first painted, so the project-creation dialog that
            // IsNullProject may open appears over a visible main window.
            Shown += new EventHandler(Form_Shown);
            // status is a local set to 0 just above, so the first branch runs and the user level
            // starts at 1.
            int status = 0;
            if (status == 0) {
                // Level 1 is the level in effect after startup; the manufacturer-parameter nodes
                // compare against bc.level_admin.
                cf.funcBase.SetUserLevel(1);
            } else {
                cf.funcBase.SetUserLevel(3);
            }
        }

        /// <summary>
        /// 窗体显示事件
        /// </summary>
        private void Form_Shown(object sender, EventArgs e) {
            // 判断是不是第一次打开项目
            IsNullProject();
        }

        /// <summary>
        /// 是否是第一次打开项目
        /// </summary>
        private void IsNullProject() {
            // An empty tree after CreateTree means no project was loaded, so the user is walked
            // through TreeSetting to create one.
            if (cf.TreeView.Nodes.Count == 0) {
                // 没有项目则需要创建项目
                int num = cf.funcBase.GetFileNumber();
                // The log text names the add-menu handler because this is the same path that
                // handler takes.
                Console.WriteLine(string.Format("AddToolStripMenuItem_Click {0}", num));
                // GetFileNumber only gives the starting number; TreeSetting moves past numbers
                // whose files already exist.
                TreeSetting(num);
            }
        }

        /// <summary>
        /// 创建或更新设备树型结构，所有工程通讯都会新增节点
        /// </summary>
        private void CreateTree() {
            // 取出字典内的所有对象
            foreach (string key in cf.dict_my_project.Keys) {
                // Because CreateTree runs again after each new project, root nodes that already
                // exist are skipped; this works only when the dictionary key equals mp.Name, since
                // every node takes mp.Name as its text.
                bool exist = false;
                // 检查节点是否已经存在
                foreach (TreeNode node in cf.TreeView.Nodes) {
                    // Only root nodes are compared, because projects are always added at the top
                    // level.
                    if (node.Text == key) {
                        exist = true;
                        break;
                    }
                }
                // 已存在的节点，不重复创建
                if (exist) {
                    // An existing project keeps its node, its children and its expanded state.
                    continue;
                }
                // 提取公共对象 方便代码编写
                MyProject mp = cf.dict_my_project[key];
                // 赋值给公共类
                cf.MyProject = mp;

                // cf.MyProject is set to each new project in turn. After the loop, the
                // current project and the status labels belong to the last project added.
                TreeNode node_dev = new TreeNode(mp.Name);
                // The back-reference is what the switch-device-type button uses to reach this
                // project's first child node.
                mp.TreeNode = node_dev;
                cf.TreeView.Nodes.Add(node_dev);
                // IniTreeNode has to leave at least one child under node_dev, because the next
                // line reads Nodes[0].
                cf.funcBase.IniTreeNode(node_dev);

                // The function-area nodes for mp.DeviceType are added under that first child; per
                // the field comment, this first call also clears flag_first_start.
                cf.funcBase.AddChildNode(node_dev.Nodes[0], mp.DeviceType);
                // The status bar shows the project added last in the loop.
                label_devType_show.Text = mp.DeviceType;
                label_project.Text = mp.Name;
                // Expands every node, not only the new one, each time a project is added.
                cf.TreeView.ExpandAll();
            }
            // 树形单击事件
            // CreateTree runs again for each new project, so the handler and menu are attached once.
            cf.TreeView.NodeMouseClick -= new TreeNodeMouseClickEventHandler(TreeViewClick);
            // The handler is removed before it is added, so repeated CreateTree calls leave
            // exactly one subscription and a click never runs TreeViewClick twice.
            cf.TreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewClick);
            // 右击弹出菜单
            if (cf.TreeView.ContextMenuStrip == null) cf.TreeView.ContextMenuStrip = CreateContextMenu();
        }

        /// <summary>
        /// 树形设置界面逻辑
        /// </summary>
        /// <param name="idx">设备编号索引</param>
        private void TreeSetting(int idx) {
            // ShowDialog blocks until the device-selection dialog closes; the chosen type and
            // version are read from it afterwards.
            cf.form_select_dev.ShowDialog();
            string name = string.Format("InverterProject_{0}", idx);
            Console.WriteLine("TreeSetting " + cf.form_select_dev.choose_device_type);
            // The loop finds the first free file name. If idx starts at 3 and InverterProject_3
            // exists but InverterProject_4 does not, the project is named InverterProject_4.
            while (true) {
                if (!cf.funcBase.CheckFileExist(name)) {
                    break;
                }
                idx = idx + 1;
                name = string.Format("InverterProject_{0}", idx);
            }
            // A null or empty type means nothing was chosen in the dialog, so no files are written
            // and a warning is shown instead.
            if (cf.form_select_dev.choose_device_type != null && cf.form_select_dev.choose_device_type != string.Empty) {
                // First the project files are created, then the chosen type, language and version
                // are written into their config, then everything is reloaded so that CreateTree
                // finds the new entry.
                cf.funcBase.AddNewProject("IProject", "Aproject", "IProject", name);
                cf.funcBase.ModifyNewProjectConfig(name, cf.form_select_dev.choose_device_type, cf.User.language_name, cf.form_select_dev.choose_device_version);
                cf.funcBase.LoadUserProject(); // 加载工程
                // Because CreateTree skips known names, only the new project's node is added here.
                CreateTree();
                cf.TreeView.ExpandAll();
            } else {
                // The message asks the user to select a device model.
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_4")); // 请选择设备型号
            }
        }

        #endregion 构造函数及初始化

        #region 树型控件功能

        /// <summary>
        /// 树型单击事件
        /// </summary>
        public void TreeViewClick(object sender, TreeNodeMouseClickEventArgs e) {
            // 根据位置改变 选中状态
            cf.TreeView.SelectedNode = cf.TreeView.GetNodeAt(e.X, e.Y);
            // The node under the cursor is selected for both buttons, so the context-menu
            // handlers, which read SelectedNode, act on the node that was right-clicked.
            cf.SelectTreeNode = e.Node;
            if (e.Button == MouseButtons.Left) {
                TreeNode node = cf.SelectTreeNode;
                // Log level 2 with the flag set; the same call is used for the empty-area message
                // below.
                cf.funcBase.SetRunningLog("TreeViewClick 点击了 " + node.Text, 2, true);
                // 获取工程对象
                MyProject last_mp = cf.MyProject;
                // Any node at any depth resolves to the project at its root, so a click anywhere
                // under a project makes that project current.
                MyProject mp = cf.funcBase.GetLevel0Project(node);
                // 在树上单击之后设置好公共类
                cf.MyProject = mp;
                // IsSpecial lets the function-area form adjust itself to the device type before
                // any data is inserted.
                cf.form_func_area.IsSpecial(mp.DeviceType);
                // The monitor list is rebuilt when the click switches to another project or the
                // current one has no list yet; otherwise the existing list is kept.
                if (last_mp != mp || mp.ListMonitor == null) cf.funcBase.CreateProjectMonitor(this, mp.DeviceType); // 如果切换工程，需要重建监视参数表

                // A root click only changes the current project, then falls through to the label
                // updates at the end.
                if (node.Level == 0) {
                } else if (node.Level == 1) {
                    // Every level-1 node except the function-code folder maps to a tab page inside
                    // form_func_area.
                    if (node.Text != bsl.GetProperty("tree_func_code")) {
                        // An index of 0 is taken to mean no matching page yet, so a new page with
                        // an embedded form is built.
                        int index = cf.funcBase.GetTabPageIndex(node.Text);
                        if (index == 0) {
                            // 创建新的tabpage
                            TabPage new_page = new TabPage();
                            new_page.Text = node.Text;
                            new_page.Name = "tabPage_" + node.Text;
                            // The page name is "tabPage_" plus the node text, and the page is
                            // matched by that text on later clicks.
                            cf.form_func_area.tabControl.TabPages.Add(new_page);
                            // 创建界面
                            Panel panel = new Panel();
                            panel.Dock = DockStyle.Fill;
                            new_page.Controls.Add(panel);
                            // Form_baseFunc2 sits inside a Panel inside the page; the else branch
                            // relies on exactly this nesting when it reads
                            // Controls[0].Controls[0].
                            Form_baseFunc2 new_form = new Form_baseFunc2();
                            cf.funcBase.Panel_show(panel, new_form, true);
                            // 有列需要更新
                            cf.funcBase.ListViewAddColumn(new_form.objectListView1, node.Text);
                            // The index is looked up again because the page only exists after the
                            // Add above.
                            index = cf.funcBase.GetTabPageIndex(node.Text);
                        } else {
                            TabPage new_page = cf.form_func_area.tabControl.TabPages[index];
                            Form_baseFunc2 new_form = new_page.Controls[0].Controls[0] as Form_baseFunc2;
                            cf.funcBase.ListViewAddColumn(new_form.objectListView1, node.Text);
                            index = cf.funcBase.GetTabPageIndex(node.Text);
                        }

                        // 选中相应的tabPage
                        cf.form_func_area.tabControl.SelectedIndex = index;
                    }
                } else if (node.Level == 2) {
                    // 基本功能
                    bool if_open_page = true;

                    // NeedDGVRefresh is set on every level-2 click, even when the permission check
                    // below refuses to open the page.
                    mp.NeedDGVRefresh = true;
                    // The function area is the node text up to its first space; text without a
                    // space is used whole.
                    cf.func_area = node.Text.Split(' ')[0];
                    // 检查用户权限
                    if (node.Text.Contains(bsl.GetProperty("tree_manufacturer_parameters")) && !cf.funcBase.CheckUserLevel(bc.level_admin)) {
                        // 只有超级用户才能进入 厂商参数设定
                        if_open_page = false;
                        // A user below admin level must pass the level-2 password dialog;
                        // cancelling it leaves the page closed and skips the value read.
                        DialogResult dr = cf.funcBase.CheckUserPassword(2);
                        if (dr == DialogResult.OK) if_open_page = true;
                    }

                    if (if_open_page) {
                        // The data for the area is inserted first, then the form is shown and the
                        // matching tab selected.
                        cf.form_func_area.InsertData(cf.func_area, mp);
                        cf.funcBase.Panel_show(panel_show, cf.form_func_area, true);
                        JumpToTab(node.Text);
                        // 更新功能码
                        bool check1 = (mp.list_func_code_cmd.Count == 0) && (!mp.oscilloscope_mode) && (mp.ConnType == "COM");
                        bool check2 = mp.ConnType == "BlueTooth";
                        bool check3 = mp.ConnType == "CAN";
                        bool check4 = mp.ConnType == "Modbus_TCP";
                        if (mp.IsOpen && (check1 || check2 || check3 || check4)) {
                            // Item1 of the returned tuple is the area's list of function-code
                            // addresses.
                            List<string> address_list = cf.funcBase.GetFuncAddress(cf.func_area, mp).Item1;
                            if (address_list.Count == 0) {
                                cf.funcBase.SetRunningLog("当前功能区 " + cf.func_area + " 下的可用功能码数量为0", 2, true);
                                // This early return also skips the project and device-type label
                                // updates at the end of the handler.
                                return; // 如果是未定义功能区,则会报错
                            }
                            Console.WriteLine("TreeViewClick " + cf.func_area);
                            // 功能码的连续性
                            List<List<string>> continueAddressList;
                            // CAN, and area D0 on devices that IsVsmj accepts, get false as the
                            // second argument; every other case gets true. The addresses are then
                            // grouped into runs for the read.
                            if (check3 || (cf.funcBase.IsVsmj(mp.DeviceType) && cf.func_area == "D0")) continueAddressList = cf.funcCom.GetContinueAddressList(address_list, false);
                            else continueAddressList = cf.funcCom.GetContinueAddressList(address_list, true); // 功能码的连续性,为了兼容modbus协议

                            // 读取功能码的值
                            cf.funcCom.GetFuncFastCmd(continueAddressList, mp, false);
                            if (check3) {
                                // 获取功能码值,更新canopen dgv值
                                Thread update_dgv_thread = new Thread(() => {
                                    // For CAN the table refresh waits one second after the read
                                    // request, on a separate thread, so the click handler returns
                                    // at once.
                                    Thread.Sleep(1000);
                                    cf.funcBase.DataGridViewValueUpdate(mp, cf.form_func_area);
                                });
                                update_dgv_thread.Start();
                            }
                        }
                    }
                }
                // The status bar and the communication form's device label follow the clicked
                // node's project.
                label_project.Text = mp.Name;
                label_devType_show.Text = mp.DeviceType;
                // 通信型号更新
                cf.form_com.label_dev_type.Text = mp.DeviceType;
            } else if (e.Button == MouseButtons.Right) {
            }
        }

        /// <summary>
        /// 跳转到指定功能区页签
        /// </summary>
        private int JumpToTab(string text) {
            // Matches tab text exactly and selects the first match.
            for (int i = 0; i < cf.form_func_area.tabControl.TabPages.Count; i++) {
                if (cf.form_func_area.tabControl.TabPages[i].Text == text) {
                    cf.form_func_area.tabControl.SelectedIndex = i;
                    return i;
                }
            }
            // Returns 0 when no tab matches and leaves the selection unchanged; the caller here
            // ignores the result.
            return 0;
        }

        #endregion 树型控件功能

        #region 设置项目右击生成菜单 增 删

        /// <summary>
        /// 创建右击菜单
        /// </summary>
        private ContextMenuStrip CreateContextMenu() {
            // The menu is built once, so its texts are taken from bsl at creation and do not
            // change with a later language switch.
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            // 创建菜单项
            ToolStripMenuItem addMenu = new ToolStripMenuItem(bsl.GetProperty("menu_new_create"));
            ToolStripMenuItem deleteMenu = new ToolStripMenuItem(bsl.GetProperty("menu_delete"));
            ToolStripMenuItem connectMenu = new ToolStripMenuItem(bsl.GetProperty("menu_connect_com"));
            ToolStripMenuItem disConnectMenu = new ToolStripMenuItem(bsl.GetProperty("menu_disconnect"));
            ToolStripMenuItem expandAllToolStrip = new ToolStripMenuItem(bsl.GetProperty("menu_expand_all"));
            ToolStripMenuItem expandNodeToolStrip = new ToolStripMenuItem(bsl.GetProperty("menu_expand"));
            ToolStripMenuItem collapseAllToolStrip = new ToolStripMenuItem(bsl.GetProperty("menu_collapse_all"));
            ToolStripMenuItem collapseNodeToolStrip = new ToolStripMenuItem(bsl.GetProperty("menu_collapse"));
            // 添加菜单项的点击事件
            addMenu.Click += new EventHandler(AddToolStripMenuItem_Click);
            deleteMenu.Click += new EventHandler(DeleteToolStripMenuItem_Click);
            expandAllToolStrip.Click += new EventHandler(ExpandAllToolStripMenuItem_Click);
            expandNodeToolStrip.Click += new EventHandler(ExpandNodeToolStripMenuItem_Click);
            collapseAllToolStrip.Click += new EventHandler(CollapseAllToolStripMenuItem_Click);
            collapseNodeToolStrip.Click += new EventHandler(CollapseNodeToolStripMenuItem_Click);
            connectMenu.Click += new EventHandler(ConnectToolStripMenuItem_Click);
            disConnectMenu.Click += new EventHandler(DisconnectToolStripMenuItem_Click);
            // This list fixes the order of the items on screen; the click handlers are bound above
            // regardless of that order.
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                addMenu,
                deleteMenu,
                connectMenu,
                disConnectMenu,
                expandAllToolStrip,
                expandNodeToolStrip,
                collapseAllToolStrip,
                collapseNodeToolStrip
            });
            return contextMenuStrip;
        }

        /// <summary>
        /// 新增节点菜单点击事件
        /// </summary>
        private void AddToolStripMenuItem_Click(object sender, EventArgs e) {
            // Takes the same path as IsNullProject: pick a starting number, then let TreeSetting
            // find a free name.
            int num = cf.funcBase.GetFileNumber();
            Console.WriteLine(string.Format("AddToolStripMenuItem_Click {0}", num));
            TreeSetting(num);
        }

        /// <summary>
        /// 删除节点菜单点击事件
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode select_node = cf.TreeView.SelectedNode;
            // Only root (project) nodes can be deleted; the node is removed from the tree, the
            // project from disk and from cf.dict_my_project, and the projects are then reloaded.
            if (select_node != null && select_node.Level == 0) {
                cf.TreeView.Nodes.Remove(select_node);
                cf.funcBase.RemoveProject(select_node.Text);
                cf.dict_my_project.Remove(select_node.Text);
                cf.funcBase.LoadUserProject(); // 重新加载工程
            } else
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("tree_warn_1")); // 目录级别太低
        }

        /// <summary>
        /// 展开所有节点菜单点击事件
        /// </summary>
        private void ExpandAllToolStripMenuItem_Click(object sender, EventArgs e) {
            // Expands every node of every project.
            cf.TreeView.ExpandAll();
        }

        /// <summary>
        /// 展开当前节点菜单点击事件
        /// </summary>
        private void ExpandNodeToolStripMenuItem_Click(object sender, EventArgs e) {
            // SelectedNode is the node under the last click, set by TreeViewClick, so this acts on
            // the node that was right-clicked.
            TreeNode node = cf.TreeView.SelectedNode;
            if (node != null)
                node.Expand();
        }

        /// <summary>
        /// 折叠所有节点菜单点击事件
        /// </summary>
        private void CollapseAllToolStripMenuItem_Click(object sender, EventArgs e) {
            // Only root nodes are collapsed directly.
            foreach (TreeNode node in cf.TreeView.Nodes) {
                node.Collapse();
            }
        }

        /// <summary>
        /// 折叠当前节点菜单点击事件
        /// </summary>
        private void CollapseNodeToolStripMenuItem_Click(object sender, EventArgs e) {
            // Does nothing when no node is selected.
            TreeNode node = cf.TreeView.SelectedNode;
            if (node != null)
                node.Collapse();
        }

        /// <summary>
        /// 连接通讯菜单点击事件
        /// </summary>
        public void ConnectToolStripMenuItem_Click(object sender, EventArgs e) {
            // Acts on cf.MyProject, the project of the last tree click, not necessarily the node
            // under the context menu.
            MyProject mp = cf.MyProject;
            if (!mp.IsOpen) {
                // 打开当前通讯
                if (mp.ConnType == "COM" || mp.ConnType == "Modbus_TCP" || mp.ConnType == "BlueTooth") {
                    // 直接初始化新架构驱动
                    InitializeCommunicationDriver(mp);

                    // 打开通道
                    if (mp.CommunicationChannel != null) {
                        // The channel is opened before IsOpen is set, so a failing Open leaves the
                        // project marked closed.
                        mp.CommunicationChannel.Open();
                    } else {
                        // This exception is not caught here and leaves the menu handler.
                        throw new InvalidOperationException("通信驱动初始化失败");
                    }

                    // After IsOpen becomes true, CommManager.Start begins polling for this project
                    // and the communication form shows the new state.
                    mp.IsOpen = true;
                    // 启动通用轮询
                    cf.CommManager.Start(mp);

                    // 更新界面
                    cf.form_com.RefreshUi();
                } else {
                    // 其他通讯方式保持原有逻辑
                    mp.IsOpen = true;
                    Thread recv_thread = new Thread(() => cf.form_com.Send_msg(mp));
                    // As a background thread it does not keep the process alive after the main
                    // form closes.
                    recv_thread.IsBackground = true;

                    recv_thread.Start();
                    cf.form_com.RefreshUi();
                }
            } else cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("com_state_open")); // 当前通讯已连接
        }

        /// <summary>
        /// 初始化通信驱动（COM、Modbus_TCP、BlueTooth）
        /// </summary>
        /// <param name="mp">当前工程对象</param>
        private void InitializeCommunicationDriver(MyProject mp) {
            // 重新评估通道类型是否匹配
            bool need_recreate = true;
            // An existing channel is kept only when its class still matches ConnType, so changing
            // the connection type between connects builds a new channel.
            if (mp.CommunicationChannel != null) {
                if (mp.ConnType == "COM" && mp.CommunicationChannel is Communication.Modbus485.FuncComNew) {
                    need_recreate = false;
                } else if (mp.ConnType == "Modbus_TCP" && mp.CommunicationChannel is Communication.MosbusTcp.FuncTcp) {
                    need_recreate = false;
                } else if (mp.ConnType == "BlueTooth" && mp.CommunicationChannel is FuncBlueTooth) {
                    need_recreate = false;
                }
            }

            if (need_recreate) {
                switch (mp.ConnType) {
                    case "COM": {
                            // 新架构：SerialPort + FuncComNew
                            SerialPort serialPort = cf.formComNew.CreateSerialPortFromUI();
                            var funcCom = new Communication.Modbus485.FuncComNew(mp);
                            funcCom.SetSerialPort(serialPort);
                            // IsOpen's setter opens and closes mp.SerialPort, so it must be this port.
                            mp.SerialPort = serialPort;
                            mp.CommunicationChannel = funcCom;
                            break;
                        }

                    case "Modbus_TCP": {
                            // 新架构：TCP + FuncTcp
                            var funcTcp = new Communication.MosbusTcp.FuncTcp(mp);
                            // The slave address and port come from the Modbus TCP form at the time
                            // of connecting.
                            string slaveIp = cf.form_modbus_tcp.SlaveIP;
                            int slavePort = cf.form_modbus_tcp.SlavePort;
                            funcTcp.SetConnectionInfo(slaveIp, slavePort);
                            mp.CommunicationChannel = funcTcp;
                            break;
                        }

                    case "BlueTooth": {
                            // 蓝牙（Legacy）
                            if (cf.funcBlueTooth != null) {
                                // The shared cf.funcBlueTooth instance is used when present.
                                // A per-project instance is created only when it is null.
                                mp.CommunicationChannel = cf.funcBlueTooth;
                            } else {
                                mp.CommunicationChannel = new FuncBlueTooth(mp);
                            }
                            break;
                        }

                    default:
                        // The connect handler only calls this method for the three types above, so
                        // this branch guards against other callers.
                        throw new InvalidOperationException("Unsupported connection type for new arch: " + mp.ConnType);
                }
            }
        }

        /// <summary>
        /// Setting IsOpen to false is the whole disconnect here; the channel object stays on the
        /// project and is reused on the next connect if its type still matches.
        /// </summary>
        private void DisconnectToolStripMenuItem_Click(object sender, EventArgs e) {
            MyProject mp = cf.MyProject;
            if (mp.IsOpen) {
                // Only the flag is changed in this handler, then the communication form is
                // refreshed.
                mp.IsOpen = false;
                cf.form_com.RefreshUi();
            } else {
                // The message says the connection is not open.
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("com_state_close")); // 当前通讯未连接
            }
        }

        #endregion 设置项目右击生成菜单 增 删

        #region 语言设置

        /// <summary>
        /// 设置主窗体的语言文本
        /// </summary>
        private void SettingLanguageMainForm() {
            // A language_name missing from cf.dict_language throws here, and the constructor's
            // catch then reports it.
            bsl = cf.dict_language[language_name];
            uiSymbolButton_control_panel.Text = bsl.GetProperty("button_tong_xun");
            uiSymbolButton_setting_panel.Text = bsl.GetProperty("button_setting");
            uiSymbolButton_func_code_panel.Text = bsl.GetProperty("button_func_code");
            uiSymbolButton_monitor_params.Text = bsl.GetProperty("form_monitor");
            uiSymbolButton_oscilloscope.Text = bsl.GetProperty("button_shiBOQi");
            uiSymbolButton_switch_device_type.Text = bsl.GetProperty("button_change_dev_type");
            uiSymbolButton_burn_update.Text = bsl.GetProperty("button_burn");
            uiSymbolButton_password_protect.Text = bsl.GetProperty("password_protect");
            // The initial text is the disconnected one, and setting it triggers
            // label_conn_status_show_TextChange, which turns the label red.
            label_conn_status_show.Text = bsl.GetProperty("Disconnected_show");
            titleLabel_left.Text = bsl.GetProperty("titleLabel_left");
            titleLabel_right.Text = bsl.GetProperty("titleLabel_right");
            label_now_project.Text = bsl.GetProperty("label_show0");
            label_device_type.Text = bsl.GetProperty("label_show1");
            label_user.Text = bsl.GetProperty("label_show2");
            label_user_level.Text = bsl.GetProperty("regular_user");
            label_version.Text = bsl.GetProperty("device_version");
            label_conn_status.Text = bsl.GetProperty("connect_status");
            // Only the first page is renamed; the other two pages are removed in the constructor.
            tabControl_main_form.TabPages[0].Text = bsl.GetProperty("main_form");
            // The title is the localised name followed by "   V" and bc.NowVersion.
            Text = bsl.GetProperty("software_title") + "   V" + bc.NowVersion;
            // Each toolbar button gets its own numbered tooltip key, in toolbar order.
            uiToolTip1.SetToolTip(uiSymbolButton_control_panel, bsl.GetProperty("tiptool_1"));
            uiToolTip1.SetToolTip(uiSymbolButton_setting_panel, bsl.GetProperty("tiptool_2"));
            uiToolTip1.SetToolTip(uiSymbolButton_func_code_panel, bsl.GetProperty("tiptool_3"));
            uiToolTip1.SetToolTip(uiSymbolButton_monitor_params, bsl.GetProperty("tiptool_4"));
            uiToolTip1.SetToolTip(uiSymbolButton_oscilloscope, bsl.GetProperty("tiptool_5"));
            uiToolTip1.SetToolTip(uiSymbolButton_switch_device_type, bsl.GetProperty("tiptool_6"));
            uiToolTip1.SetToolTip(uiSymbolButton_burn_update, bsl.GetProperty("tiptool_7"));
            uiToolTip1.SetToolTip(uiSymbolButton_password_protect, bsl.GetProperty("tiptool_8"));
        }

        #endregion 语言设置

        /// <summary>
        /// 设备功能区重建后刷新主界面：当前项目、型号和升级按钮
        /// </summary>
        public Task IniUi() {
            // Runs synchronously and returns an already completed task, so callers can await it
            // without any switch of thread.
            MyProject mp = cf.MyProject;
            label_project.Text = mp.Name;
            label_devType_show.Text = mp.DeviceType;
            // The burn button's visibility is checked again because the device type may have
            // changed.
            button_update_is_hide();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The burn-update button is visible only when IsBLDC or IsAgv is true for the current
        /// setup; with no current project its visibility is left as it was.
        /// </summary>
        private void button_update_is_hide() {
            try {
                MyProject mp = cf.MyProject;
                if (mp != null) {
                    if (cf.funcBase.IsBLDC() || cf.funcBase.IsAgv()) uiSymbolButton_burn_update.Visible = true;
                    else uiSymbolButton_burn_update.Visible = false;
                }
            } catch (Exception ex) {
                // Any exception from those checks hides the button instead of letting the error
                // propagate.
                uiSymbolButton_burn_update.Visible = false;
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e) {
            // Closing goes ahead only on OK; any other result from the confirmation box cancels
            // it.
            if (cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_37")) == DialogResult.OK) { // 是否确定要退出
                e.Cancel = false;
            } else {
                e.Cancel = true;
            }
        }

        #region 右侧界面接口控制

        /// <summary>
        /// 地址偏移按钮点击事件
        /// </summary>
        private void cuiButton1_Click(object sender, EventArgs e) {
            // Hands the address offset to ServoAddressOffset with no arguments.
            cf.funcBase.ServoAddressOffset();
        }

        #endregion 右侧界面接口控制

        #region 布局

        /// <summary>
        /// Refreshes the communication state and shows the self-learning panel before placing the
        /// communication form into panel_show.
        /// </summary>
        private void uiSymbolButton_control_panel_Click(object sender, EventArgs e) {
            cf.form_com.RefreshUi();
            cf.form_communication.show_self_learn_panel();
            cf.funcBase.Panel_show(panel_show, cf.form_communication, true);
        }

        /// <summary>
        /// A new modal settings form is created on every click.
        /// </summary>
        private void uiSymbolButton_setting_panel_Click(object sender, EventArgs e) {
            FormSetting setting = new FormSetting();
            setting.ShowDialog();
        }

        /// <summary>
        /// A tree panel hidden by its own hide button is given back its designer size of 270x523
        /// before the function area is shown again.
        /// </summary>
        private void uiSymbolButton_func_code_panel_Click(object sender, EventArgs e) {
            if (!panel_tree_view.Visible) {
                panel_tree_view.Size = new System.Drawing.Size(270, 523);
                panel_tree_view.Visible = true;
            }
            cf.funcBase.Panel_show(panel_show, cf.form_func_area, true);
        }

        /// <summary>
        /// cf.flag_show_monitor decides the direction of the toggle, so every path that hides the
        /// panel must also reset it.
        /// </summary>
        private void uiSymbolButton_monitor_params_Click(object sender, EventArgs e) {
            MyProject mp = cf.MyProject;
            // cf.flag_show_monitor tracks whether the panel is shown. Showing it starts
            // running-parameter polling, and hiding it clears CommonCmd to stop that polling.
            if (!cf.flag_show_monitor) {
                // The designer size is restored because hiding shrinks the panel to 0x0.
                panel_monitor.Size = new System.Drawing.Size(240, 523);
                panel_monitor.Visible = true;
                cf.flag_show_monitor = true;
                // 开启监视参数
                cf.funcCom.GetRunningParams(mp);
            } else {
                cf.flag_show_monitor = false;
                // Shrinking to 0x0 as well as hiding frees the right-docked space for
                // tableLayoutPanel_show.
                panel_monitor.Size = new System.Drawing.Size(0, 0);
                panel_monitor.Visible = false;
                // 用于暂停监视参数
                mp.CommonCmd.Clear();
            }
        }

        /// <summary>
        /// Each project keeps its own oscilloscope form, and it is this one that fills panel_show.
        /// </summary>
        private void uiSymbolButton_oscilloscope_Click(object sender, EventArgs e) {
            MyProject mp = cf.MyProject;
            cf.funcBase.Panel_show(panel_show, mp.Form_ShiBoQi, true);
        }

        private void uiSymbolButton_switch_device_type_Click(object sender, EventArgs e) {
            MyProject mp = cf.MyProject;
            // The device type is chosen against the project's first child node, the node under
            // which AddChildNode places the function areas.
            cf.funcBase.SelectDevice(mp.TreeNode.Nodes[0]);
            // The label reads mp.DeviceType after SelectDevice returns, so it shows the newly
            // chosen type.
            label_devType_show.Text = mp.DeviceType;
            TreeNode node = cf.TreeView.SelectedNode;
            if (node != null)
                node.Expand();
            // 在线升级权限判断
            try {
                // Any exception from the visibility check is ignored here.
                button_update_is_hide();
            } catch { }
        }

        private void uiSymbolButton_burn_update_Click(object sender, EventArgs e) {
            // The update form is created on first use and the same instance is shown on later
            // clicks.
            if (cf.form_update == null) cf.form_update = new FormUpdate();
            cf.form_update.ShowDialog();
        }

        private void uiSymbolButton_password_protect_Click(object sender, EventArgs e) {
            // Uses the same level-2 password dialog that guards the manufacturer parameters.
            if (cf.funcBase.CheckUserPassword(2) == DialogResult.OK) {  // 如果是Admin用户的话
                string company = cf.User.company;
                // Only for this one company value is the company object's password protection
                // switched off and its recover method called; for any other value the click has no
                // further effect.
                if (company == "DRAVEVIO") {
                    Company.Pelreto z = cf.User.company_object;
                    z.enable_password_protected = false;
                    z.RecoverPasswordProtected();
                }
            }
        }

        /// <summary>
        /// Colours follow the localized connected and disconnected texts; any other text leaves the
        /// colours as they were.
        /// </summary>
        private void label_conn_status_show_TextChange(object sender, EventArgs e) {
            //  Disconnected_show = 通信断开
            if (label_conn_status_show.Text == bsl.GetProperty("Connected_show")) {
                label_conn_status_show.ForeColor = System.Drawing.Color.Green;
                label_conn_status_show.BackColor = System.Drawing.Color.FromArgb(212, 242, 227);
            } else if (label_conn_status_show.Text == bsl.GetProperty("Disconnected_show")) {
                label_conn_status_show.ForeColor = System.Drawing.Color.Red;
                label_conn_status_show.BackColor = System.Drawing.Color.FromArgb(248, 215, 218);
            }
        }

        /// <summary>
        /// The panel is shrunk as well as hidden so that the fill-docked area takes over its width;
        /// the function-code button restores it.
        /// </summary>
        private void uiSymbolButton_hide_tree_Click(object sender, EventArgs e) {
            panel_tree_view.Size = new System.Drawing.Size(0, 0);
            panel_tree_view.Visible = false;
        }

        /// <summary>
        /// Does what the off branch of the monitor toggle does, so the flag, the panel and polling
        /// stay consistent and the next toggle shows the panel again.
        /// </summary>
        private void uiSymbolButton_hide_monitor_Click(object sender, EventArgs e) {
            panel_monitor.Size = new System.Drawing.Size(0, 0);
            panel_monitor.Visible = false;
            MyProject mp = cf.MyProject;
            cf.flag_show_monitor = false;
            // Clearing CommonCmd is what stops the monitor polling.
            mp.CommonCmd.Clear();
        }

        #endregion 布局
    }
}
