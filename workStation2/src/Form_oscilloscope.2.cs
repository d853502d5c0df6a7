/*
 * Runs a four-channel live plot in a WinForms form using OxyPlot. The constructor loads the
 * language table, wires the buttons and a 100 ms timer, and builds one PlotModel holding an X
 * axis, a Y axis, four line series and a dashed crosshair. Start copies the non-empty commands
 * from the shared settings form into mp.TopCmd, starts a background sender thread when no session
 * is open, and starts the timer; each tick only re-ranges the axes and redraws. Stop, Clear and
 * Save share state through CommonField.AppState.MyProject: IsOpen, oscilloscope_mode, os_tsp and
 * the oscilloscope sample list. Mouse moves map the cursor to data coordinates for the crosshair
 * and the readout label.
 */
using OxyPlot.Axes;
using OxyPlot.Annotations;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Sunny.UI;
using workStation2.CommonField;
using System.IO;
using System.Text;
using System.Linq;
using LineStyle = OxyPlot.LineStyle;
using Marker = OxyPlot.MarkerType;
using System.Threading;
using System.Diagnostics;
using workStation2.CommonMethod; // 引入主题管理
using Point = System.Drawing.Point;

namespace workStation2
{

    
    public partial class Form_oscilloscope : BaseForm
    {

        /// <summary>
        /// Floating readout of the cursor's data coordinates. IniUi creates it, and the mouse
        /// handlers show, fill or hide it.
        /// </summary>
        private System.Windows.Forms.Label labelXY;
        /// <summary>
        /// A WinForms timer, so DrawPoint runs on the UI thread every 100 ms between Start and
        /// Stop.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Language table. It stays null until SettingLanguage runs, so every method that calls
        /// GetProperty depends on the constructor's call order.
        /// </summary>
        private Language.BaseLanguage bsl;
        
        // 四通道数据点
        public List<double> xs_1 = new List<double>();
        public List<double> ys_1 = new List<double>();
        
        public List<double> xs_2 = new List<double>();
        public List<double> ys_2 = new List<double>();
        
        public List<double> xs_3 = new List<double>();
        public List<double> ys_3 = new List<double>();
        
        public List<double> xs_4 = new List<double>();
        public List<double> ys_4 = new List<double>();
        
        // 四通道系列
        public LineSeries[] lineSeries;
        
        /// <summary>
        /// Kept as fields. FormsPlot_MouseMove instead reads the axes back from plotView.Model.Axes
        /// by index, which relies on InitPlot adding X before Y.
        /// </summary>
        private OxyPlot.Axes.LinearAxis xAxis;
        private OxyPlot.Axes.LinearAxis yAxis;
        private PlotView plotView;
        private OxyPlot.PlotModel plotModel;
        /// <summary>
        /// Crosshair lines that FormsPlot_MouseMove moves to the cursor and FormsPlot_MouseLeave
        /// parks at 0.
        /// </summary>
        private OxyPlot.Annotations.LineAnnotation _verticalLine;
        private OxyPlot.Annotations.LineAnnotation _horizontalLine;

        // 线宽与点（mark）尺寸配置
        private float line_think = 1.5f; // 曲线线宽（像素）
        /// <summary>
        /// Marker size and fill only show if MarkerType is changed from the None that IniLineSeries
        /// sets.
        /// </summary>
        private int mark_size = 2; // 点（mark）尺寸（像素）
        /// <summary>
        /// True from a successful start until stop. While set, a second start is refused and Clear
        /// is blocked.
        /// </summary>
        private bool flag_start = false;
        // 四通道颜色配置
        private OxyColor channel_1_point = OxyColor.FromRgb(0, 230, 180);  // 通道1水鸭绿
        private OxyColor channel_2_point = OxyColor.FromRgb(230, 100, 50); // 通道2橙色
        private OxyColor channel_3_point = OxyColor.FromRgb(80, 160, 240);  // 通道3天蓝色
        private OxyColor channel_4_point = OxyColor.FromRgb(255, 80, 140);  // 通道4粉色
        private Panel panel1;
        private Panel panel2;
        private FlowLayoutPanel flowLayoutPanel_func;
        private UISymbolButton button_start;
        private UISymbolButton button_save;
        private UISymbolButton button_import;
        private UISymbolButton button_setting;
        private Panel panel_show;
        private UISymbolButton button_stop;
        private UISymbolButton button_clear;
        private FlowLayoutPanel flowLayoutPanel2;
        public UISwitch uiSwitch_channel_1;
        public UISwitch uiSwitch_channel_2;
        public UISwitch uiSwitch_channel_3;
        public UISwitch uiSwitch_channel_4;
        public UISwitch uiSwitch_adaptive;
        private FlowLayoutPanel flowLayoutPanel1;
        private UIToolTip uiToolTip1;


        /// <summary>
        /// The order matters. SettingLanguage must run before InitPlot, whose titles come from bsl.
        /// IniUi must create labelXY before InitPlot attaches the mouse handlers that use it.
        /// </summary>
        public Form_oscilloscope()
        {
            InitializeComponent();
            ThemeManager.ApplyTheme(this); // 应用当前主题
            SettingLanguage();
            IniSetting();
            IniUi();
            InitPlot();
        }

        
        private void IniSetting()
        {
            // Clear and Save are wired in the designer and these three are wired here. Also wiring
            // them in the designer would make each handler run twice per click.
            button_setting.Click += new EventHandler(button_setting_Click);
            button_stop.Click += new EventHandler(button_stop_Click);
            button_start.Click += new EventHandler(button_start_Click);
            this.Controls.Remove(button_import);
            this.Controls.Remove(button_save);
            // Each tick calls DrawPoint. Start and stop control the timer, so nothing redraws on
            // its own before the first start.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(DrawPoint);
        }
        
        private void IniUi()
        {
            // 鼠标位置Label初始化
            labelXY = new Label
            {
                AutoSize = true,
                BackColor = Color.LightYellow,
                ForeColor = Color.Black,
                Font = new Font("微软雅黑", 12F),
                Location = new System.Drawing.Point(39, 16),
            };
            // 根据主题调整 labelXY 颜色
            if (CommonField.AppState.CurrentTheme == CommonField.Theme.SEW)
            {
                // An alpha of 180 out of 255 lets the plot show faintly through the readout in the
                // SEW theme.
                labelXY.BackColor = Color.FromArgb(180, 40, 50, 60);
                labelXY.ForeColor = Color.White;
            }
            labelXY.BringToFront();
            // 注意：优先叠放在绘图控件之上

            panel_show.Controls.Add(labelXY);
            // 应用主题样式到按钮
            ThemeManager.ApplyThemeToSymbolButton(button_setting);
            ThemeManager.ApplyThemeToSymbolButton(button_start);
            ThemeManager.ApplyThemeToSymbolButton(button_stop);
            ThemeManager.ApplyThemeToSymbolButton(button_clear);
            ThemeManager.ApplyThemeToSymbolButton(button_save);
        }

        /// <summary>
        /// Builds the whole chart once. It chooses theme colours, adds the axes, the series and the
        /// crosshair to plotModel, then wraps the model in a docked PlotView with mouse handlers.
        /// </summary>
        private void InitPlot()
        {
            // 主题颜色定义
            OxyColor plotBgColor = OxyColor.FromRgb(20, 30, 48);      // 深蓝背景
            OxyColor lineColor = OxyColor.FromRgb(100, 120, 140);     // 灰蓝色线条
            OxyColor textColor = OxyColors.White;                     // 主题文字色
            OxyColor titleColor = OxyColor.FromRgb(200, 220, 240);    // 标题浅蓝
            OxyColor crossHairColor = OxyColor.FromRgb(140, 160, 180); // 标记线颜色
            // The WinForms-side colour for the PlotView control, set to match the plot background
            // so the control edges blend in.
            Color backGroundColor = Color.FromArgb(20, 30, 48);       // winform 背景色
            
            // 根据主题调整图表颜色
            if (CommonField.AppState.CurrentTheme == CommonField.Theme.SEW)
            {
                // SEW 主题深色适配
                lineColor = OxyColors.White;
                textColor = OxyColors.White;
                titleColor = OxyColors.White;
                Color c = Color.FromArgb(40, 50, 60);
                // OxyColor and System.Drawing.Color are separate types, so the same shade is
                // copied channel by channel.
                plotBgColor = OxyColor.FromRgb(c.R, c.G, c.B);
                backGroundColor = c;
            }
            
            // 基础图表
            plotModel = new PlotModel
            {
                Title = bsl.GetProperty("titleLable_shiboqi"),
                TitleFontSize = 16,
                TitleColor = titleColor,
                PlotAreaBorderColor = OxyColors.Gray,
                Background = plotBgColor,
            };

            // X轴
            xAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Title = bsl.GetProperty("start_time_s"),
                Minimum = double.NaN,
                Maximum = double.NaN,
                AbsoluteMinimum = 0,
                TitleFontSize = 12,
                TitleColor = titleColor,
                AxislineColor = lineColor,
                TextColor= textColor,
                TicklineColor = lineColor,
                MinorTicklineColor = lineColor,
            };
            // NaN limits let OxyPlot auto-range from the data, and AbsoluteMinimum = 0 stops the X
            // axis from being panned or zoomed below zero. Added first, so it is Axes[0].
            plotModel.Axes.Add(xAxis);

            // Y轴
            yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                Title = bsl.GetProperty("value"),
                Minimum = double.NaN,
                Maximum = double.NaN,
                TitleFontSize = 12,
                TitleColor = titleColor,
                AxislineColor = lineColor,
                TextColor = textColor,
                TicklineColor = lineColor,
                MinorTicklineColor = lineColor,
            };
            // Added second, so it is Axes[1], the index FormsPlot_MouseMove uses for Y.
            plotModel.Axes.Add(yAxis);

            // 初始化四通道曲线
            IniLineSeries();
            
            // 添加垂直线注释
            _verticalLine = new LineAnnotation
            {
                Type = LineAnnotationType.Vertical,
                Color = crossHairColor,
                StrokeThickness = 1,
                LineStyle = OxyPlot.LineStyle.Dash
            };
            // A dashed vertical line whose X follows the cursor.
            plotModel.Annotations.Add(_verticalLine);

            // 添加水平线注释
            _horizontalLine = new LineAnnotation
            {
                Type = LineAnnotationType.Horizontal,
                Color = crossHairColor,
                StrokeThickness = 1,
                LineStyle = OxyPlot.LineStyle.Dash
            };
            // A dashed horizontal line whose Y follows the cursor.
            plotModel.Annotations.Add(_horizontalLine);

            plotView = new PlotView
            {
                Dock = DockStyle.Fill,
                BackColor = backGroundColor,
            };
            plotView.Model = plotModel;
            // 鼠标移动 & 离开事件
            plotView.MouseMove += FormsPlot_MouseMove;
            plotView.MouseLeave += FormsPlot_MouseLeave;
            // Added after labelXY, so labelXY keeps the lower index in panel_show.Controls and
            // stays above the docked plot in z-order.
            panel_show.Controls.Add(plotView);
        }
        
        /// <summary>
        /// Clears plotModel.Series and fills it with four new, empty series, indexed 0..3 for
        /// channels 1..4. Replacing the array drops all plotted points, and any reference to an old
        /// series no longer draws.
        /// </summary>
        private void IniLineSeries()
        {
            lineSeries = new LineSeries[4];
            plotModel.Series.Clear();
            
            // 通道1系列
            lineSeries[0] = new LineSeries
            {
                Color = channel_1_point,
                StrokeThickness = line_think,
                MarkerType = Marker.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Blue,
            };
            // In OxyPlot's line tracker, {2} is the X value and {4} is the Y value.
            lineSeries[0].TrackerFormatString = "X: {2} Y: {4}";
            lineSeries[0].LineStyle = OxyPlot.LineStyle.Solid;
            // The Catmull-Rom spline draws a smooth curve through the samples, so the line can
            // bend outside the straight segments between points.
            lineSeries[0].InterpolationAlgorithm = OxyPlot.InterpolationAlgorithms.CatmullRomSpline; // 平滑曲线
            plotModel.Series.Add(lineSeries[0]);
            
            // 通道2系列
            lineSeries[1] = new LineSeries
            {
                Color = channel_2_point,
                StrokeThickness = line_think,
                MarkerType = Marker.None
,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Red
,
            };
            lineSeries[1].TrackerFormatString = "X: {2} Y: {4}";
            lineSeries[1].LineStyle = OxyPlot.LineStyle.Solid;
            lineSeries[1].InterpolationAlgorithm = OxyPlot.InterpolationAlgorithms.CatmullRomSpline;
            plotModel.Series.Add(lineSeries[1]);
            
            // 通道3系列
            lineSeries[2] = new LineSeries
            {
                Color = channel_3_point,
                StrokeThickness = line_think,
                MarkerType = Marker.None
,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Green
,
            };
            lineSeries[2].TrackerFormatString = "X: {2} Y: {4}";
            lineSeries[2].LineStyle = OxyPlot.LineStyle.Solid;
            lineSeries[2].InterpolationAlgorithm = OxyPlot.InterpolationAlgorithms.CatmullRomSpline;
            plotModel.Series.Add(lineSeries[2]);
            
            // 通道4系列
            lineSeries[3] = new LineSeries
            {
                Color = channel_4_point,
                StrokeThickness = line_think,
                MarkerType =
                    Marker.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Black
            ,
            };
            lineSeries[3].TrackerFormatString = "X: {2} Y: {4}";
            lineSeries[3].LineStyle = OxyPlot.LineStyle.Solid;
            lineSeries[3].InterpolationAlgorithm = OxyPlot.InterpolationAlgorithms.CatmullRomSpline;
            plotModel.Series.Add(lineSeries[3]);
        }

        /// <summary>
        /// Converts the cursor to data coordinates and moves both crosshair lines there. It then
        /// fills labelXY and redraws the plot on every mouse move.
        /// </summary>
        private void FormsPlot_MouseMove(object sender, MouseEventArgs e)
        {
            // 获取鼠标位置
            Point mousePos = plotView.PointToClient(Cursor.Position);
            
            // 坐标转换：获取对应数据点
            var xAxis = plotView.Model.Axes[0];
            var yAxis = plotView.Model.Axes[1];
            // InverseTransform maps a pixel position on each axis to a data value for the axis
            // range currently shown.
            DataPoint dataPoint = new DataPoint(
                xAxis.InverseTransform(mousePos.X),
                yAxis.InverseTransform(mousePos.Y));

            // 更新OxyPlot的垂直和水平线注释
            _verticalLine.X = dataPoint.X;
            _horizontalLine.Y = dataPoint.Y;
            // Made visible here because FormsPlot_MouseLeave hides the label.
            labelXY.Visible = true;
            // 显示坐标Label内容
            SetLabel(Math.Round(dataPoint.X, 3).ToString(),Math.Round(dataPoint.Y, 3).ToString().PadLeft(3,'0'));
            // 刷新绘图
            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Parks the crosshair at X = 0 and Y = 0 instead of removing it, so the lines rest on
        /// those values if they are in view.
        /// </summary>
        private void FormsPlot_MouseLeave(object sender, EventArgs e)
        {
            _verticalLine.X = 0; // 恢复默认位置
            _horizontalLine.Y = 0;
            labelXY.Visible = false;
            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Timer tick. It adds no points itself; it only redraws whatever the series hold at that
        /// moment.
        /// </summary>
        public void DrawPoint(object sender, EventArgs e)
        {
            if(uiSwitch_adaptive.Active)
            {
                // With the adaptive switch on, every tick re-ranges both axes to the data, which
                // undoes any zoom or pan the user made.
                plotModel.ResetAllAxes(); // 每次更新数据后重新计算坐标轴范围
            }
            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Starts sampling. It rebuilds mp.TopCmd from the settings form, fixes the time base,
        /// starts the sender thread when no session is open, and starts the redraw timer.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            // A second start while running only shows a notice.
            if (flag_start)
            {
                CommonField.AppState.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_38"));
                return;
            }
            flag_start = true; // 设置开始标志
            MyProject mp = CommonField.AppState.MyProject;
            List<byte[]> list_cmd = mp.Form_Shiboqi_Setting.list_byte_cmd;
            Dictionary<string, byte[]> dict_cmd = mp.Form_os_Setting.dict_byte_cmd;
            Dictionary<string,float> dict_aj_rate = mp.Form_os_Setting.dict_aj_rate;

            // A null or non-empty list is replaced with a new one, so TopCmd always starts empty
            // here. Code that still holds the old list keeps its old contents.
            if (mp.TopCmd == null || mp.TopCmd.Count > 0)
                mp.TopCmd = new List<byte[]>();

            // os_tsp is set only while it is 0. A start after a stop therefore keeps the earlier
            // time base, and only Clear resets it.
            if (mp.os_tsp == 0)
                mp.os_tsp = CommonField.AppState.funcBase.GetTimeStamp("ms");

            // Each key of dict_cmd must also be in dict_aj_rate, because the Dictionary indexer
            // throws KeyNotFoundException for a missing key.
            foreach (string name in dict_cmd.Keys)
            {
                byte[] cmd = dict_cmd[name];
                float rate = dict_aj_rate[name];
                // Null and zero-length commands are skipped, so TopCmd holds only commands with
                // content.
                if (cmd!=null && cmd.Length > 0)
                    mp.TopCmd.Add(cmd);
            }

            // 立即开始采样
            if (!mp.IsOpen)
            {
                // Only one sender thread is started per open session. If IsOpen is already true,
                // none is started and oscilloscope_mode keeps its current value.
                mp.IsOpen = true;
                mp.oscilloscope_mode = true;
                Thread t = new Thread(() => CommonField.AppState.funcCom.OsSend(mp));
                // A background thread, so it does not keep the process alive when the UI exits.
                t.IsBackground = true;
                t.Start();
            }

            // Runs whether or not a new sender thread was started.
            timer.Start(); // 启动定时器以更新绘图
        }

        /// <summary>
        /// Stops sampling. It closes the session, empties TopCmd in place, stops the timer and
        /// resets both flags, but keeps the data and os_tsp.
        /// </summary>
        private void button_stop_Click(object sender, EventArgs e)
        {
            MyProject mp = CommonField.AppState.MyProject;
            // IsOpen is cleared only when TopCmd exists. The timer and both flags are reset in
            // every case.
            if (mp.TopCmd != null)
            {
                mp.IsOpen = false;
                mp.TopCmd.Clear();
            }
            timer.Stop(); // 停止定时器

            flag_start = false; // 重置开始标志
            mp.oscilloscope_mode = false;
        }

        /// <summary>
        /// Empties the collected samples and the plot. It is refused while sampling is running.
        /// </summary>
        private void button_clear_Click(object sender, EventArgs e)
        {
            if (flag_start)
            {
                CommonField.AppState.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_39"));
                return;
            }
            MyProject mp = CommonField.AppState.MyProject;
            // Resetting to 0 makes the next start take a fresh millisecond timestamp as the time
            // base.
            mp.os_tsp = 0;
            mp.oscilloscope.Clear();
            // Replaces the four series with empty ones rather than clearing their points.
            IniLineSeries(); // 清空绘图数据
            plotView.InvalidatePlot(true);
            
        }

        /// <summary>
        /// Opens the shared settings form modally. Start later reads its command and rate
        /// dictionaries.
        /// </summary>
        private void button_setting_Click(object sender, EventArgs e)
        {
            MyProject mp = CommonField.AppState.MyProject;
            // The form is created on first use, or again after it has been disposed; otherwise the
            // same instance is reused.
            if (mp.Form_os_Setting == null || mp.Form_os_Setting.IsDisposed)
            {
                mp.Form_os_Setting = new Form_oscilloscope_setting_new();
            }
            ThemeManager.ApplyTheme(mp.Form_os_Setting);
            // Blocks this form until the settings dialog closes.
            mp.Form_os_Setting.ShowDialog();
        }
        
        /// <summary>
        /// Pads X on the left with '0' to at least three characters. For example, x = "2" and y =
        /// "007" give "X: 002 Y: 007", while "1.235" is long enough and stays as it is.
        /// </summary>
        private void SetLabel(string x,string y)
        {
            labelXY.Text = "X: " + x.PadLeft(3,'0') + " Y: " + y;
        }
        
        /// <summary>
        /// Each row is [n, x, y] and rows must be in ascending x for the binary search. The first
        /// tuple element gets column 1 and the second gets column 2, as the code assigns them.
        /// Empty input throws inside, is caught, and returns (0, 0, 0).
        /// </summary>
        public static (double Y, double X,int n) FindNearestPoint(List<List<long>> oscilloscope,double targetX,double targetY)
        {
            try
            {
                MyProject mp = CommonField.AppState.MyProject;
                int left = 0;
                int right = oscilloscope.Count - 1;
                int nearestIndex = 0;
                double minDistance = double.MaxValue;
                int n = 0;
                // 先进行二分查找找到大致位置
                while (left <= right)
                {
                    // Binary search on x that keeps the best squared distance among the probed
                    // rows. For example, with x = 0..4, all y equal to targetY and targetX = 2.6,
                    // it probes index 2 (0.36) and then index 3 (0.16), so index 3 wins.
                    int mid = left + (right - left) / 2;
                    double xPoint = oscilloscope[mid][1];
                    double yPoint = oscilloscope[mid][2];

                    double distance = Math.Pow(xPoint - targetX, 2) + Math.Pow(yPoint - targetY, 2); // 使用平方距离提高计算效率
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        nearestIndex = mid;
                        n = (int)oscilloscope[mid][0];
                    }

                    // 根据X值决定搜索方向
                    if (xPoint < targetX)
                        left = mid + 1;
                    else
                        right = mid - 1;
                }

                // 在最近点附近继续搜索以找到最优解
                for (int i = Math.Max(0, nearestIndex - 2); i <= Math.Min(oscilloscope.Count - 1, nearestIndex + 2); i++)
                {
                    // Checks up to two rows either side of the best probe. A closer row outside
                    // that window and outside the probed path is not found.
                    double pointX = oscilloscope[i][1];
                    double pointY = oscilloscope[i][2];
                    double distance = Math.Pow(pointX - targetX, 2) + Math.Pow(pointY - targetY, 2); // 使用平方距离提高计算效率


                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        nearestIndex = i;
                        n = (int)oscilloscope[i][0];
                    }
                }


                // In the example above this returns row 3's columns, since rows 1, 2 and 4 score
                // 2.56, 0.36 and 1.96.
                double yResult = oscilloscope[nearestIndex][1];
                double xResult = oscilloscope[nearestIndex][2];

                return (yResult, xResult,n);
            }
            catch (Exception ex)
            {
                // Any failure, including an index out of range on an empty or short row, is logged
                // to the console and gives (0, 0, 0).
                Console.WriteLine("Error in FindNearestPoint: " + ex.Message + "\n" + ex.StackTrace);
                return (0, 0,0);
            }
        }

        // 保存按钮点击事件
        private void button_save_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ExportCSV returns or the user cancels.
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = bsl.GetProperty("file_dialog_title_1");
                sfd.Filter = bsl.GetProperty("file_dialog_info_1");
                sfd.DefaultExt = "csv";
                // The default name is "D" followed by the current time text from funcBase.
                sfd.FileName = "D" + CommonField.AppState.funcBase.getNowTime(0); // 默认文件名
                sfd.AddExtension = true;

                sfd.CheckFileExists = false;
                sfd.CheckPathExists = true;
                // Asks before replacing an existing file. Paths in a folder that does not exist
                // are rejected by the dialog.
                sfd.OverwritePrompt = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // 导出CSV
                    ExportCSV(sfd.FileName);
                }
            }
        }
        // 导出CSV
        private void ExportCSV(string filePath)
        {
            // Builds the whole CSV in memory and writes it in a single call.
            MyProject mp = CommonField.AppState.MyProject;
            try
            {
                // 构建CSV文本
                var sb = new StringBuilder();
                // Four header cells: time, value, channel and name, in the user's language.
                string[] title = new string[]{bsl.GetProperty("start_time_s"), bsl.GetProperty("value"), bsl.GetProperty("channel"),bsl.GetProperty("name")};
                // 标题行
                for (int i = 0; i < title.Length; i++)
                {
                    
                    sb.Append(title[i]);
                    if (i < title.Length - 1) sb.Append(",");
                }
                sb.AppendLine();

                // 数据行
                foreach(List<double> list in mp.oscilloscope)
                {
                    // Columns are reordered on output. For example, the row {2, 0.5, 3.25} becomes
                    // "0.5,3.25,2," followed by dict_name["2"].
                    int n = (int)list[0];
                    double x = list[1];
                    double y = list[2];
                    sb.Append(x.ToString());
                    sb.Append(",");
                    sb.Append(y.ToString());
                    sb.Append(",");
                    sb.Append(n.ToString());
                    sb.Append(",");
                    // A channel number with no entry in dict_name throws. The file is written only
                    // after every row is built, so no file is written by this call in that case.
                    sb.Append(mp.Form_os_Setting.dict_name[n.ToString()]);
                    sb.AppendLine();
                }

                // Encoding.UTF8 writes a byte order mark before the text.
                File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
                CommonField.AppState.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_9"));
            }
            catch (Exception ex)
            {
                // Any failure, from building rows or writing the file, ends here with a generic
                // failure notice.
                CommonField.AppState.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_10"));
            }

            
        }

        // 应用当前语言到界面文本
        private void SettingLanguage()
        {
            // 语言文件
            string language_name = CommonField.AppState.User.language_name;
            // The user's language name must be a key in dict_language, or this lookup throws and
            // the constructor fails.
            bsl = CommonField.AppState.dict_language[language_name];


            // 按钮与控件文本
            button_start.Text = bsl.GetProperty("start");          // 开始
            button_stop.Text = bsl.GetProperty("stop");           // 停止
            button_clear.Text = bsl.GetProperty("clear");          // 清空
            button_save.Text = bsl.GetProperty("save");           // 保存
            button_import.Text = bsl.GetProperty("import");         // 导入
            button_setting.Text = bsl.GetProperty("setting1");       // 配置

            // Active and inactive text are the same, so a switch shows the same label whether it
            // is on or off.
            uiSwitch_channel_1.ActiveText = $"{bsl.GetProperty("channel")}1";
            uiSwitch_channel_1.InActiveText = $"{bsl.GetProperty("channel")}1";

            uiSwitch_channel_2.ActiveText = $"{bsl.GetProperty("channel")}2";
            uiSwitch_channel_2.InActiveText = $"{bsl.GetProperty("channel")}2";

            uiSwitch_channel_3.ActiveText = $"{bsl.GetProperty("channel")}3";
            uiSwitch_channel_3.InActiveText = $"{bsl.GetProperty("channel")}3";

            uiSwitch_channel_4.ActiveText = $"{bsl.GetProperty("channel")}4";
            uiSwitch_channel_4.InActiveText = $"{bsl.GetProperty("channel")}4";
            uiSwitch_adaptive.ActiveText = $"{bsl.GetProperty("adaptive_curve")}";
            uiSwitch_adaptive.InActiveText = $"{bsl.GetProperty("adaptive_curve")}";
            // ToolTip文本
            uiToolTip1.SetToolTip(uiSwitch_adaptive, bsl.GetProperty("adaptive_curve_tiptool"));
        }

        /// <summary>
        /// Reads Active rather than the value argument. No redraw happens here, so the change
        /// appears at the next timer tick or mouse move.
        /// </summary>
        private void uiSwitch_channel_1_ValueChanged(object sender, bool value)
        {
            // Index 0 is channel 1, matching the order in IniLineSeries.
            lineSeries[0].IsVisible = uiSwitch_channel_1.Active;
        }

        private void uiSwitch_channel_2_ValueChanged(object sender, bool value)
        {
            lineSeries[1].IsVisible = uiSwitch_channel_2.Active;
        }

        private void uiSwitch_channel_3_ValueChanged(object sender, bool value)
        {
            lineSeries[2].IsVisible = uiSwitch_channel_3.Active;
        }

        private void uiSwitch_channel_4_ValueChanged(object sender, bool value)
        {
            lineSeries[3].IsVisible = uiSwitch_channel_4.Active;
        }
        /// <summary>
        /// Re-applies theme colours to the live chart and panels. Its non-SEW palette is light,
        /// unlike the dark blue InitPlot uses, so calling it changes a non-SEW plot's colours.
        /// </summary>
        public void RefreshThemeColors()
        {
            if (plotModel == null || plotView == null)
                return;
            bool isSEW = CommonField.AppState.CurrentTheme == CommonField.Theme.SEW;
            Color bg, axis, text, title;
            OxyColor oxyBg, oxyAxis, oxyText, oxyTitle;
            if (isSEW)
            {
                bg = Color.FromArgb(40, 50, 60);
                axis = Color.White;
                text = Color.White;
                title = Color.White;
                oxyBg = OxyColor.FromRgb(40, 50, 60);
                oxyAxis = OxyColors.White;
                oxyText = OxyColors.White;
                oxyTitle = OxyColors.White;
            }
            else
            {
                // The same light shade is set on both the WinForms side and the OxyPlot side.
                bg = Color.FromArgb(240, 247, 255);
                axis = Color.Black;
                text = Color.Black;
                title = Color.Black;
                oxyBg = OxyColor.FromRgb(240, 247, 255);
                oxyAxis = OxyColors.Black;
                oxyText = OxyColors.Black;
                oxyTitle = OxyColors.Black;
            }
            plotModel.Background = oxyBg;
            plotModel.TitleColor = oxyTitle;
            // Covers every axis in the model, which here means the X and Y axes that InitPlot
            // added.
            foreach (var axisItem in plotModel.Axes)
            {
                axisItem.AxislineColor = oxyAxis;
                axisItem.TextColor = oxyText;
                axisItem.TitleColor = oxyTitle;
                axisItem.TicklineColor = oxyAxis;
                axisItem.MinorTicklineColor = oxyAxis;
            }
            plotView.BackColor = bg;
            plotView.InvalidatePlot(true);
            // 更新其它控件背景色
            if (panel1 != null)
            {
                // The header panel gets a darker grey-blue in SEW and a pale blue otherwise.
                panel1.BackColor = isSEW ? Color.FromArgb(58, 74, 86) : Color.FromArgb(193, 215, 234);
            }
            if (flowLayoutPanel_func != null)
            {
                flowLayoutPanel_func.BackColor = isSEW ? Color.FromArgb(52, 64, 72) : Color.White;
            }
            if (flowLayoutPanel1 != null)
            {
                flowLayoutPanel1.BackColor = isSEW ? Color.FromArgb(52, 64, 72) : Color.White;
            }
            // labelXY 适配主题
            if (labelXY != null)
            {
                if (isSEW)
                {
                    // The same semi-transparent style IniUi applies at startup for the SEW theme.
                    labelXY.BackColor = Color.FromArgb(180, 40, 50, 60);
                    labelXY.ForeColor = Color.White;
                }
                else
                {
                    labelXY.BackColor = Color.LightYellow;
                    labelXY.ForeColor = Color.Black;
                }
            }
        }
    }
}
