/*
 * Shows four channels of sampled values as live OxyPlot curves, with start and stop of polling,
 * CSV export, a mouse crosshair, and a measurement box made of two draggable vertical and two
 * draggable horizontal cursor lines. Start builds polling commands into the shared project's
 * TopCmd list, raises the global show flag and starts a 100 ms timer whose tick only rescales and
 * redraws whatever the series already hold. Cursor positions are kept as fractions of the current
 * axis span, so each plot update re-maps them onto rescaled axes unless a drag is in progress or
 * the axes are fixed. When measurement mode is on and polling is stopped, IndexLineRange
 * summarises each visible channel's points inside the box into the measurement window's labels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using workStation2.CommonField;
using TextBox = System.Windows.Forms.TextBox;
using workStation2.Language;
using workStation2.CommonMethod;
using workStation2.CommonMember;
using System.IO;
using System.Drawing;
using System.Linq;
using OxyPlot.WindowsForms;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using OxyPlot.Series;

namespace workStation2
{
    public partial class Form_oscilloscope : BaseForm
    {


        /// <summary>
        /// Floating readout of the data coordinates under the mouse; added to panel_show in IniUi
        /// and hidden when the mouse leaves the plot.
        /// </summary>
        private Label labelXY;
        /// <summary>
        /// Redraw timer created in IniSetting; Start starts it and Stop stops it.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Language table for every user-visible string; set in SettingLanguage, which must run
        /// before InitPlot reads axis titles from it.
        /// </summary>
        private BaseLanguage bsl;

        /*曲线图必要属性*/
        public LineSeries[] lineSeries;

        /// <summary>
        /// Hosts plotModel; built in InitPlot and docked to fill panel_show.
        /// </summary>
        private PlotView plotView;
        /// <summary>
        /// The x axis is added to the model first and the y axis second; FormsPlot_MouseMove reads
        /// them back as Axes[0] and Axes[1], so that order must stay.
        /// </summary>
        private LinearAxis xAxis;
        private LinearAxis yAxis;
        private PlotModel plotModel;
        /// <summary>
        /// Dashed crosshair lines that follow the mouse; they take no part in measurement.
        /// </summary>
        private LineAnnotation _verticalLine;
        private LineAnnotation _horizontalLine;

        /// <summary>
        /// Measurement cursors: x_1 and x_2 bound the time range, y_1 and y_2 the value range of
        /// the box that IndexLineRange scans.
        /// </summary>
        private LineAnnotation x_1;
        private LineAnnotation x_2;
        private LineAnnotation y_1;
        private LineAnnotation y_2;

        public List<double> xs_1 = new List<double>();
        public List<double> ys_1 = new List<double>();
        public List<double> xs_2 = new List<double>();
        public List<double> ys_2 = new List<double>();
        public List<double> xs_3 = new List<double>();
        public List<double> ys_3 = new List<double>();
        public List<double> xs_4 = new List<double>();
        public List<double> ys_4 = new List<double>();

        /// <summary>
        /// Cursor positions as fractions of the current axis span, 0 at ActualMinimum and 1 at
        /// ActualMaximum; with an x span of 0 to 50, rate_x1 = 0.1 places x_1 at 5. Set when a drag
        /// is released and re-applied in plotModel_AxisChanged.
        /// </summary>
        private double rate_x1 = 0;
        private double rate_y1 = 0;
        private double rate_x2 = 0;
        private double rate_y2 = 0;

        /// <summary>
        /// Cursor fractions saved while measurement mode is off; the first switch into measurement
        /// mode copies these defaults, putting one cursor of each pair at 10% of its axis span and
        /// the other at 20%.
        /// </summary>
        private double rate_x1_temp = 0.1;
        private double rate_y1_temp = 0.1;
        private double rate_x2_temp = 0.2;
        private double rate_y2_temp = 0.2;

        /// <summary>
        /// One measurement accumulator per channel, indexed like lineSeries; IndexLineRange
        /// replaces the list with fresh objects before each scan.
        /// </summary>
        private List<OsObject> ls_os_object = new List<OsObject>
        {
            new OsObject(),
            new OsObject(),
            new OsObject(),
            new OsObject()
        }; //用于测量

        /// <summary>
        /// Shared stroke width and marker size for all four series.
        /// </summary>
        private float line_think = 1.5f;
        private int mark_size = 2;
        /// <summary>
        /// True between Start and Stop; Clear refuses to run while it is set.
        /// </summary>
        private bool flag_start = false;
        /// <summary>
        /// Set while a cursor line is held, so the Updated handler does not move that line out from
        /// under the pointer.
        /// </summary>
        private bool flag_drag = false;
        /// <summary>
        /// Toggled by the measurement button; IndexLineRange does nothing while it is false.
        /// </summary>
        private bool flag_measurement_mode = false;
        /// <summary>
        /// When set, cursor lines keep their data coordinates instead of following axis rescaling.
        /// </summary>
        private bool flag_fixed_axis = false;
        /// <summary>
        /// When set, each timer tick calls ResetAllAxes so the axes refit the data; starts true to
        /// match the green fill IniUi gives the adaptive button.
        /// </summary>
        private bool flag_adaptive = true;


        /// <summary>
        /// Curve colours for channels 1 to 4, in lineSeries order.
        /// </summary>
        private OxyColor channel_1_point = OxyColor.FromRgb(0, 230, 180);
        private OxyColor channel_2_point = OxyColor.FromRgb(230, 100, 50);
        private OxyColor channel_3_point = OxyColor.FromRgb(80, 160, 240);
        private OxyColor channel_4_point = OxyColor.FromRgb(255, 80, 140);
        

        public Form_oscilloscope()
        {
            // Order matters: designer controls must exist before theming and text, bsl must be set
            // by SettingLanguage before InitPlot reads titles, and IniUi adds labelXY to
            // panel_show before InitPlot adds the plot view.
            InitializeComponent();
            ThemeManager.ApplyTheme(this);
            SettingLanguage();

            IniSetting();
            IniUi();
            InitPlot();

            
            cf.funcBase.SetButtonStyle(this.Controls); //设置button按钮为纯色
        }

        private void IniSetting()  //初始化窗口ui
        {
            // Start, Stop and Setting get their handlers here rather than in the designer code, so
            // without these lines those buttons do nothing.
            button_setting.Click += new EventHandler(button_setting_Click);
            button_stop.Click += new EventHandler(button_stop_Click);
            button_start.Click += new EventHandler(button_start_Click);


            this.Controls.Remove(button_import);
            this.Controls.Remove(button_save);
            // A WinForms timer ticks on the UI thread, so DrawPoint can touch the plot directly;
            // 100 ms gives ten redraws per second.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.DrawPoint);

        }


        private void IniUi()  //初始化窗口ui
        {
            // Green fill marks adaptive mode as on, matching flag_adaptive's initial true; the
            // adaptive click handler toggles this fill together with the flag.
            uiSymbolButton_adaptive.FillColor = System.Drawing.Color.LightGreen;

            labelXY = new Label()
            {
                AutoSize = true,
                BackColor = System.Drawing.Color.LightYellow,
                ForeColor = System.Drawing.Color.Black,
                Font = new System.Drawing.Font("微软雅黑",12),
                Location = new System.Drawing.Point(39,16),
            };
            // The SEW theme gets a translucent dark readout; RefreshThemeColors applies the same
            // pair if the theme changes later.
            if (CommonField.cf.CurrentTheme == CommonField.Theme.SEW)
            {
                labelXY.BackColor = System.Drawing.Color.FromArgb(180, 40, 50, 60);
                labelXY.ForeColor = System.Drawing.Color.White;
            }
            labelXY.BringToFront();
            // Controls.Add appends to the bottom of the z-order, so the plot view that InitPlot
            // adds afterwards stays beneath this label.
            this.panel_show.Controls.Add(labelXY);

            ThemeManager.ApplyThemeToSymbolButton(button_setting);
            ThemeManager.ApplyThemeToSymbolButton(button_start);
            ThemeManager.ApplyThemeToSymbolButton(button_stop);
            ThemeManager.ApplyThemeToSymbolButton(button_clear);
            ThemeManager.ApplyThemeToSymbolButton(button_save);

            // AGV builds hide the third control button and keep the manual speed row; other builds
            // hide the speed row and enable both motor buttons, whose handlers then call
            // OperateDeviceStartAndStop instead of queuing CAN commands.
            if (cf.funcBase.IsAgv())
            {
                FuncControls.SetControlVisible(uiButton_control_3, false);
                
            }
            else
            {
                label_set_speed.Visible = false;
                textBox_speed_manual_speed_adjustment.Visible = false;
                roundButton_set_speed.Visible = false;

                FuncControls.SetControlEnable(uiButton_motor_start,true);
                FuncControls.SetControlEnable(uiButton_motor_stop,true);
            }


        }


        

        /// <summary>
        /// Builds the model, both axes, the four series and the crosshair and cursor annotations,
        /// then wraps them in a PlotView; colours default to a dark blue scheme and switch to the
        /// SEW palette when that theme is current.
        /// </summary>
        private void InitPlot()  //绘画区域
        {
            OxyColor backgroundColor = OxyColor.FromRgb (20, 30, 48);
            OxyColor axis_line = OxyColor.FromRgb(100, 120, 140);
            OxyColor axis_text = OxyColors.White;
            OxyColor title_text = OxyColor.FromRgb(200, 220, 240);
            OxyColor point_line_background = OxyColor.FromRgb(140, 160, 180);

            // The same background as backgroundColor, in System.Drawing form, for the PlotView
            // control behind the model.
            System.Drawing.Color background = System.Drawing.Color.FromArgb(20, 30, 48);

            if (CommonField.cf.CurrentTheme == CommonField.Theme.SEW)
            {
                axis_line = OxyColors.White;
                axis_text = OxyColors.White;
                title_text = OxyColors.White;

                System.Drawing.Color background_1 = System.Drawing.Color.FromArgb(40, 50, 60);
                backgroundColor = OxyColor.FromRgb(background_1.R, background_1.G, background_1.B);
                background = background_1;

            }

            plotModel = new PlotModel
            {
                Title = bsl.GetProperty("titleLable_shiboqi"),
                TitleFontSize = 16,
                TitleColor = title_text,
                PlotAreaBorderColor = OxyColors.Gray,
                Background = backgroundColor
            };

            // Updated fires after every model update, including those that follow ResetAllAxes on
            // each tick, so cursor lines are re-mapped onto the new axis range after each redraw.
            plotModel.Updated += plotModel_AxisChanged;

            
            // NaN bounds let OxyPlot autoscale; AbsoluteMinimum 0 stops panning or zooming into
            // negative time.
            xAxis = new()
            {
                Position = AxisPosition.Bottom,
                Title = bsl.GetProperty("start_time_s"), //默认是以s为基准
                Minimum = double.NaN,
                Maximum = double.NaN,
                MinimumPadding = 0.1,
                MaximumPadding = 0.1,
                AbsoluteMinimum = 0,
                TitleFontSize = 12,
                TitleColor = title_text,
                AxislineColor = axis_line,//网轴线条颜色
                TextColor = axis_text,//轴文本颜色
                TicklineColor = axis_line,//主刻度线条颜色
                MinorTicklineColor = axis_line,//副刻度线条颜色
            };
            plotModel.Axes.Add(xAxis);


            // MinimumRange 1 keeps a flat signal from shrinking the y axis to zero height.
            yAxis = new()
            {
                Position = AxisPosition.Left,
                Title = bsl.GetProperty("value"),
                MinimumPadding = 0.1,
                MaximumPadding = 0.1,
                MinimumRange = 1,
                Minimum = double.NaN,
                Maximum = double.NaN,
                TitleFontSize = 12,
                TitleColor = title_text,
                AxislineColor = axis_line,//轴轴线条颜色
                TextColor = axis_text,//轴文本颜色
                TicklineColor = axis_line,//主刻度线条颜色
                MinorTicklineColor = axis_line,//副刻度线条颜色
            };
            plotModel.Axes.Add(yAxis);

            // Series are created only after both axes are in the model.
            IniLineSeries();

            // Both cursor pairs start at 0 and get real positions once plotModel_AxisChanged
            // applies their fractions.
            IniHorizontalLine(point_line_background);
            IniVerticalLine(point_line_background);


            plotView = new PlotView
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                BackColor = background
            };

            plotView.Model = plotModel;

            // Crosshair tracking works on the PlotView control, outside OxyPlot's own mouse
            // handling of annotations.
            plotView.MouseMove += new MouseEventHandler(FormsPlot_MouseMove);
            plotView.MouseLeave += new EventHandler(FormsPlot_MouseLeave);
            
            panel_show.Controls.Add(plotView);




        }

        /// <summary>
        /// Creates the horizontal crosshair line, which has no drag handlers, and the two draggable
        /// horizontal cursors y_1 and y_2.
        /// </summary>
        private void IniHorizontalLine(OxyColor cross_line_color)
        {
            _horizontalLine = new LineAnnotation
            {
                Type = LineAnnotationType.Horizontal,
                Color = cross_line_color,
                StrokeThickness = 1,
                LineStyle = LineStyle.Dash
            };
            plotModel.Annotations.Add(_horizontalLine);

            y_1 = CreateHorizontalLine(0, cross_line_color);
            plotModel.Annotations.Add(y_1);
            y_2 = CreateHorizontalLine(0, cross_line_color);
            plotModel.Annotations.Add(y_2);
        }

        /// <summary>
        /// Vertical twin of IniHorizontalLine, creating the vertical crosshair and the draggable
        /// cursors x_1 and x_2.
        /// </summary>
        private void IniVerticalLine(OxyColor cross_line_color)
        {
            _verticalLine = new LineAnnotation
            {
                Type = LineAnnotationType.Vertical,
                Color = cross_line_color,
                StrokeThickness = 1,
                LineStyle = LineStyle.Dash
            };
            plotModel.Annotations.Add(_verticalLine);

            x_1 = CreateVerticalLine(0, cross_line_color);
            plotModel.Annotations.Add(x_1); //两条竖线

            x_2 = CreateVerticalLine(0, cross_line_color);
            plotModel.Annotations.Add(x_2);
        }

        /// <summary>
        /// Rebuilds all four series from scratch, dropping their points; Clear relies on this.
        /// Clearing plotModel.Series first keeps the model at exactly four series when this runs
        /// again.
        /// </summary>
        private void IniLineSeries() //初始化曲线图全部属性
        {
            lineSeries = new LineSeries[4];

            plotModel.Series.Clear();

            // Canonical spline smooths the curve between samples; all four series share this one
            // instance.
            IInterpolationAlgorithm cspline = InterpolationAlgorithms.CanonicalSpline;

            // In OxyPlot's line-series tracker text, {2} is the X value and {4} the Y value; with
            // MarkerType None no markers are drawn.
            lineSeries[0] = new LineSeries
            {
                Color = channel_1_point,
                StrokeThickness = line_think,
                MarkerType = MarkerType.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Blue,
                TrackerFormatString = "X: {2} Y: {4}",
                LineStyle = LineStyle.Solid,
                InterpolationAlgorithm = cspline,
            };
            plotModel.Series.Add(lineSeries[0]);

            

            lineSeries[1] = new LineSeries
            {
                Color = channel_2_point,
                StrokeThickness = line_think,
                MarkerType = MarkerType.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Red,
                TrackerFormatString = "X: {2} Y: {4}",
                LineStyle = LineStyle.Solid,
                InterpolationAlgorithm = cspline,
            };
            plotModel.Series.Add(lineSeries[1]);


            lineSeries[2] = new LineSeries
            {
                Color = channel_3_point,
                StrokeThickness = line_think,
                MarkerType = MarkerType.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Green,
                TrackerFormatString = "X: {2} Y: {4}",
                LineStyle = LineStyle.Solid,
                InterpolationAlgorithm = cspline,
            };
            plotModel.Series.Add(lineSeries[2]);

            lineSeries[3] = new LineSeries
            {
                Color = channel_4_point,
                StrokeThickness = line_think,
                MarkerType = MarkerType.None,
                MarkerSize = mark_size,
                MarkerFill = OxyColors.Black,
                TrackerFormatString = "X: {2} Y: {4}",
                LineStyle = LineStyle.Solid,
                InterpolationAlgorithm = cspline,
            };
            plotModel.Series.Add(lineSeries[3]);
        }

        /// <summary>
        /// Takes the current cursor position rather than e.Location, converts it from screen to
        /// plot pixels, then to data values with each axis's InverseTransform; moves the crosshair
        /// there and refreshes labelXY.
        /// </summary>
        private void FormsPlot_MouseMove(object sender, MouseEventArgs e)
        {
            Point point_01 = plotView.PointToClient(Cursor.Position);
            var xAxisTemp = plotView.Model.Axes[0]; // X 轴
            var yAxisTemp = plotView.Model.Axes[1]; // Y 轴

            
            // 将鼠标位置转换为图表坐标
            var dataPoint = new DataPoint(
                xAxisTemp.InverseTransform(point_01.X),
                yAxisTemp.InverseTransform(point_01.Y)
            );

            _verticalLine.X = dataPoint.X;
            _horizontalLine.Y = dataPoint.Y;

            labelXY.Visible = true;

            // Both values are rounded to three decimals; a Y of 5 shows as "005", while "-1.5" is
            // already longer than three characters and stays as it is.
            SetLabel(Math.Round(dataPoint.X, 3).ToString(), Math.Round(dataPoint.Y, 3).ToString().PadLeft(3, '0'));

            plotView.InvalidatePlot(true);
        }

        private void FormsPlot_MouseLeave(object sender, EventArgs e)
        {
            // 鼠标离开时隐藏线
            _verticalLine.X = xAxis.ActualMinimum;
            // Parking the crosshair at the axis minimums puts it on the plot border.
            _horizontalLine.Y = yAxis.ActualMinimum;
            
            labelXY.Visible = false;

            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Adds no data itself; with adaptive mode on, ResetAllAxes drops any user zoom so the next
        /// redraw refits all points, otherwise the current view is kept.
        /// </summary>
        public void DrawPoint(object sender, EventArgs e)
        {
            if (flag_adaptive)
            {
                plotModel.ResetAllAxes();
            }
            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Sets os_tsp only when it is 0, so a restart after Stop continues on the same time base
        /// until Clear resets it.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e) //发送查询指令
        {
            flag_start = true;

            MyProject my_project = CommonField.cf.MyProject;

            List<byte[]> shibo_cmd = my_project.Form_Shiboqi_Setting.list_byte_cmd;
            Dictionary<string, byte[]> display_cmd = my_project.Form_os_Setting.dict_byte_cmd;
            Dictionary<string, float> aj_rate = my_project.Form_os_Setting.dict_aj_rate;
            Dictionary<string, string> address_list = my_project.Form_os_Setting.dict_address;

            List<string> ls_all_display_address = new();
            // TopCmd is replaced with a new empty list when it is null or holds commands, so a
            // repeated Start does not stack duplicate polling commands.
            if (my_project.TopCmd == null|| my_project.TopCmd.Count > 0) my_project.TopCmd = new List<byte[]>();

            if (my_project.os_tsp == 0) my_project.os_tsp = CommonField.cf.funcBase.GetTimeStamp("ms");

            // Collects the register address of every configured channel; dict_aj_rate and
            // dict_address must hold every key of dict_byte_cmd, or the indexer throws.
            foreach (string channel in display_cmd.Keys)
            {
                byte[] cmd = display_cmd[channel];
                float rate = aj_rate[channel];
                string address = address_list[channel];
                ls_all_display_address.Add(address);
            }

            // GetContinueAddressList groups the addresses; one communication command is built per
            // group and queued in TopCmd.
            List<List<string>> ls_all_display_address_sort = CommonField.cf.funcCom.GetContinueAddressList(ls_all_display_address);

            foreach (List<string> ls_temp in ls_all_display_address_sort)
            {
                byte[] cmd_aim = CommonField.cf.CommManager.GetCommunicationCommand(ls_temp);
                my_project.TopCmd.Add(cmd_aim);
            }

            // While this global flag is set, IndexLineRange also skips its work.
            CommonField.cf.flag_show_oscilloscope = true;
            timer.Start();
        }

        /// <summary>
        /// Clears TopCmd in place, stops redraws and drops both global flags; data already
        /// collected in oscilloscope stays until Clear.
        /// </summary>
        private void button_stop_Click(object sender, EventArgs e) //暂停查询
        {
            MyProject my_project = CommonField.cf.MyProject;
            if (my_project.TopCmd != null)
            {
                my_project.TopCmd.Clear();
            }

            timer.Stop();
            flag_start = false;
            CommonField.cf.flag_show_oscilloscope = false;
            my_project.oscilloscope_mode = false;
        }

        /// <summary>
        /// Refused with an info message while polling runs; otherwise resets os_tsp, empties the
        /// shared record list and rebuilds empty series.
        /// </summary>
        private void button_clear_Click(object sender, EventArgs e) //清空数据
        {
            if (flag_start)
            {
                CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_39"));
                return;
            }
            MyProject my_project = CommonField.cf.MyProject;
            my_project.os_tsp = 0;

            my_project.oscilloscope.Clear();
            IniLineSeries();

            plotView.InvalidatePlot(true);
        }

        /// <summary>
        /// Reuses the settings form unless it was never created or was closed and disposed;
        /// ShowDialog blocks until it closes.
        /// </summary>
        private void button_setting_Click(object sender, EventArgs e) //设置参数
        {
            MyProject my_project = CommonField.cf.MyProject;

            if (my_project.Form_os_Setting == null || my_project.Form_os_Setting.IsDisposed)
            {
                my_project.Form_os_Setting = new Form_oscilloscope_setting_new();
            }
            ThemeManager.ApplyTheme(my_project.Form_os_Setting);
            my_project.Form_os_Setting.ShowDialog();
        }

        /// <summary>
        /// Pads X to at least three characters with leading zeros; Y arrives already padded by the
        /// caller.
        /// </summary>
        private void SetLabel(string x, string y)
        {
            labelXY.Text = "X: " + x.PadLeft(3, '0') + " Y: " + y;
        }


        private void button_save_Click(object sender, EventArgs e)  //指定路径保存数据 csv格式
        {
            // Default file name is "D" followed by getNowTime(0); OverwritePrompt asks before
            // replacing an existing file.
            SaveFileDialog saveFileDialog = new()
            {
                Title = bsl.GetProperty("file_dialog_title_1"),
                Filter = bsl.GetProperty("file_dialog_info_1"),
                DefaultExt = "csv",
                FileName = "D" + CommonField.cf.funcBase.getNowTime(0), //默认保存的文件名
                AddExtension = true,
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true  //对话框提示是否覆盖
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ExportCSV(saveFileDialog.FileName, true);
            }
        }

        /// <summary>
        /// Writes one header row, then one row per record in my_project.oscilloscope, each record
        /// holding the channel at [0], time at [1] and value at [2]. Any exception, such as an
        /// unwritable path or a channel missing from dict_name, lands in the catch; with
        /// if_show_info true the failure message is shown, with false the error is silent.
        /// </summary>
        public void ExportCSV(string filePath, bool if_show_info = true)
        {
            MyProject my_project = CommonField.cf.MyProject;

            try
            {
                StringBuilder sb = new StringBuilder();
                //添加表头
                string[] headers = new string[] { bsl.GetProperty("start_time_s"), bsl.GetProperty("value"),
                    bsl.GetProperty("channel"), bsl.GetProperty("name") };

                for (int i = 0; i < headers.Length; i++)
                {
                    sb.Append(headers[i]);
                    if (i < headers.Length - 1)
                        sb.Append(",");
                }
                sb.AppendLine(); // 换行

                foreach (List<double> record in my_project.oscilloscope)
                {
                    // The channel is stored as a double and truncated to int for output and the
                    // name lookup.
                    int display = (int)record[0];
                    double x = record[1];
                    double y = record[2];

                    sb.Append(x.ToString());
                    sb.Append(",");
                    sb.Append(y.ToString());
                    sb.Append(",");
                    sb.Append(display.ToString());
                    sb.Append(",");
                    // dict_name is keyed by the channel number as text, so a record with [0] = 2.0
                    // looks up "2".
                    sb.Append(my_project.Form_os_Setting.dict_name[display.ToString()]);
                    sb.AppendLine(); // 换行
                }

                // 将StringBuilder内容写入文件
                File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);

                if (if_show_info) CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_9"));

            }
            catch (Exception) //查看是否有权限
            {
                if (if_show_info) CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_10"));
            }
        }



        //设置语言
        private void SettingLanguage()
        {
            // Must run before any other use of bsl in this class.
            bsl = CommonField.bc.SystemLanguageObject;

            button_start.Text = bsl.GetProperty("start");
            SetUIToolTip(button_start, bsl.GetProperty("start"));

            button_stop.Text = bsl.GetProperty("stop");
            SetUIToolTip(button_stop, bsl.GetProperty("stop"));

            button_clear.Text = bsl.GetProperty("clear");
            SetUIToolTip(button_clear, bsl.GetProperty("clear"));

            button_save.Text = bsl.GetProperty("save");
            SetUIToolTip(button_save, bsl.GetProperty("save"));


            button_import.Text = bsl.GetProperty("import");
            SetUIToolTip(button_import, bsl.GetProperty("import"));


            button_setting.Text = bsl.GetProperty("setting1");
            SetUIToolTip(button_setting, bsl.GetProperty("setting1"));


            // Active and inactive texts are identical, so the switch always reads "channel N";
            // only its colour shows the state.
            uiSwitch_channel_1.ActiveText = bsl.GetProperty("channel") + "1";
            uiSwitch_channel_1.InActiveText = bsl.GetProperty("channel") + "1";
            SetUIToolTip(uiSwitch_channel_1, bsl.GetProperty("channel") + "1");

            uiSwitch_channel_2.ActiveText = bsl.GetProperty("channel") + "2";
            uiSwitch_channel_2.InActiveText = bsl.GetProperty("channel") + "2";
            SetUIToolTip(uiSwitch_channel_2, bsl.GetProperty("channel") + "2");

            uiSwitch_channel_3.ActiveText = bsl.GetProperty("channel") + "3";
            uiSwitch_channel_3.InActiveText = bsl.GetProperty("channel") + "3";
            SetUIToolTip(uiSwitch_channel_3, bsl.GetProperty("channel") + "3");

            uiSwitch_channel_4.ActiveText = bsl.GetProperty("channel") + "4";
            uiSwitch_channel_4.InActiveText = bsl.GetProperty("channel") + "4";
            SetUIToolTip(uiSwitch_channel_4, bsl.GetProperty("channel") + "4");

            FuncControls.SetControlText(uiSymbolButton_adaptive, bsl.GetProperty("adaptive_curve"));
            SetUIToolTip(uiSymbolButton_adaptive, bsl.GetProperty("adaptive_curve"));

            uiSymbolButton_measurement.Text = bsl.GetProperty("measurement");
            SetUIToolTip(uiSymbolButton_measurement, bsl.GetProperty("measurement"));

            FuncControls.SetControlText(uiSymbolButton_fixed, bsl.GetProperty("fixed_axis"));
            SetUIToolTip(uiSymbolButton_fixed, bsl.GetProperty("fixed_axis"));


            // AGV builds keep the designer captions on the motor buttons; others relabel them with
            // the forward_running, reverse_running and deceleration_shutdown strings.
            if (cf.funcBase.IsAgv()) //AGV自动化
            {

            }
            else
            {
                uiButton_motor_start.Text = bsl.GetProperty("forward_running");
                SetUIToolTip(uiButton_motor_start, bsl.GetProperty("forward_running"));

                uiButton_motor_stop.Text = bsl.GetProperty("reverse_running");
                SetUIToolTip(uiButton_motor_stop, bsl.GetProperty("reverse_running"));

                uiButton_control_3.Text = bsl.GetProperty("deceleration_shutdown");
                SetUIToolTip(uiButton_control_3, bsl.GetProperty("deceleration_shutdown"));
            }
        }



        /// <summary>
        /// Public so the theme can be reapplied after the form is built; returns early if InitPlot
        /// has not yet created the plot. Only the SEW theme counts as dark, and every other theme
        /// gets the light palette.
        /// </summary>
        public void RefreshThemeColors()
        {
            // 防御性编程：检查控件是否已经创建
            if (plotModel == null || plotView == null) return;
            bool is_dark = CommonField.cf.CurrentTheme == CommonField.Theme.SEW;

            // 1. 定义颜色
            System.Drawing.Color themeBackColor;
            System.Drawing.Color themeAxisLine;
            System.Drawing.Color themeTextColor;
            System.Drawing.Color themeTitleColor;

            OxyColor oBackgroundColor;
            OxyColor oAxisLine;
            OxyColor oAxisText;
            OxyColor oTitleText;

            if (is_dark)
            {
                // 深色主题
                themeBackColor = System.Drawing.Color.FromArgb(40, 50, 60);
                themeTextColor = System.Drawing.Color.White;
                themeAxisLine = System.Drawing.Color.White;
                themeTitleColor = System.Drawing.Color.White;

                oBackgroundColor = OxyColor.FromRgb(40, 50, 60);
                oAxisText = OxyColors.White;
                oAxisLine = OxyColors.White;
                oTitleText = OxyColors.White;
            }
            else
            {
                // 浅色主题
                themeBackColor = System.Drawing.Color.FromArgb(240, 247, 255);
                themeTextColor = System.Drawing.Color.Black;
                themeAxisLine = System.Drawing.Color.Black;
                themeTitleColor = System.Drawing.Color.Black;

                oBackgroundColor = OxyColor.FromRgb(240, 247, 255);
                oAxisText = OxyColors.Black;
                oAxisLine = OxyColors.Black;
                oTitleText = OxyColors.Black;
            }

            // 2. 更新 OxyPlot 内部模型颜色
            plotModel.Background = oBackgroundColor;
            plotModel.TitleColor = oTitleText;

            // 遍历所有轴进行更新
            foreach (var axis in plotModel.Axes)
            {
                // Loops over every axis, so both x and y pick up the new colours.
                axis.AxislineColor = oAxisLine; // 轴线
                axis.TextColor = oAxisText;      // 刻度文字
                axis.TitleColor = oTitleText;    // 标题
                axis.TicklineColor = oAxisLine;
                axis.MinorTicklineColor = oAxisLine;
            }

            // 3. 更新 PlotView 控件背景色
            plotView.BackColor = themeBackColor;

            // 4. 刷新绘图
            plotView.InvalidatePlot(true);

            // 更新其他 UI 控件

            // 更新左侧面板背景
            if (panel1 != null)
                panel1.BackColor = is_dark ? System.Drawing.Color.FromArgb(58, 74, 86) : System.Drawing.Color.FromArgb(193, 215, 234);

            // 更新顶部工具栏背景
            if (flowLayoutPanel_func != null)
                flowLayoutPanel_func.BackColor = is_dark ? System.Drawing.Color.FromArgb(52, 64, 72) : System.Drawing.Color.White;

            // 更新通道设置面板背景
            if (flowLayoutPanel1 != null)
                flowLayoutPanel1.BackColor = is_dark ? System.Drawing.Color.FromArgb(52, 64, 72) : System.Drawing.Color.White;

            // 更新鼠标坐标悬浮标签
            if (labelXY != null)
            {
                if (is_dark)
                {
                    labelXY.BackColor = System.Drawing.Color.FromArgb(180, 40, 50, 60);
                    labelXY.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    labelXY.BackColor = System.Drawing.Color.LightYellow;
                    labelXY.ForeColor = System.Drawing.Color.Black;
                }
            }
        }


        /// <summary>
        /// Visibility follows the switch's Active state; IndexLineRange checks the same switch, so
        /// a hidden channel is also left out of measurement.
        /// </summary>
        private void uiSwitch_channel_1_ValueChanged(object sender, bool value) //切换通道1
        {
            lineSeries[0].IsVisible = uiSwitch_channel_1.Active;
            plotView.InvalidatePlot(true);
        }

        private void uiSwitch_channel_2_ValueChanged(object sender, bool value) //切换通道2
        {
            lineSeries[1].IsVisible = uiSwitch_channel_2.Active;
            plotView.InvalidatePlot(true);
        }

        private void uiSwitch_channel_3_ValueChanged(object sender, bool value) //切换通道3
        {
            lineSeries[2].IsVisible = uiSwitch_channel_3.Active;
            plotView.InvalidatePlot(true);
        }

        private void uiSwitch_channel_4_ValueChanged(object sender, bool value) //切换通道4
        {
            lineSeries[3].IsVisible = uiSwitch_channel_4.Active;
            plotView.InvalidatePlot(true);
        }





        /// <summary>
        /// Parses the speed box as a long and silently ignores non-numeric text. Negative values go
        /// through CalculateRealInputValue and others through DecConvertHex, both with width 8,
        /// before being queued as a write to the 60FF entry, sub-index 00, on the CAN send ID.
        /// </summary>
        private void roundButton_set_speed_Click(object sender, EventArgs e) //设置速度
        {
            MyProject my_project = CommonField.cf.MyProject;

            CAN.Object_CAN CAN_object = my_project.object_CAN;

            string input_value_source = textBox_speed_manual_speed_adjustment.Text;
            string input_value_after_clear = "";
            if (!long.TryParse(input_value_source, out long input_value)) return;

            if (input_value < 0)
            {
                input_value_after_clear = CommonField.cf.funcBase.CalculateRealInputValue(input_value.ToString(), 8, true);
            }
            else input_value_after_clear = CommonField.cf.funcBase.DecConvertHex(input_value.ToString(), 8);

            CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "60FF", "00", input_value_after_clear, is_read: false));
        }



        /// <summary>
        /// AGV: validates the speed text before queuing anything, so bad input sends no command;
        /// then queues two 6040 writes followed by the speed write and swaps which motor button is
        /// enabled. Non-AGV: asks the communication form to run the selected device with code "1".
        /// </summary>
        private void uiButton_motor_start_Click(object sender, EventArgs e)
        {
            if (cf.funcBase.IsAgv())
            {
                MyProject my_project = CommonField.cf.MyProject;

                CAN.Object_CAN CAN_object = my_project.object_CAN;

                if (!long.TryParse(textBox_speed_manual_speed_adjustment.Text, out _)) return;

                CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "6040", "00", "000007", is_read: false)); //remote run
                CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "6040", "00", "00000F", is_read: false)); //remote run

                string input_value_source = textBox_speed_manual_speed_adjustment.Text;
                string input_value_after_clear = "";
                // Parse cannot throw here because TryParse accepted the same text above.
                long input_value = long.Parse(input_value_source);

                if (input_value < 0)
                {
                    input_value_after_clear = CommonField.cf.funcBase.CalculateRealInputValue(input_value.ToString(), 8, true);
                }
                else input_value_after_clear = CommonField.cf.funcBase.DecConvertHex(input_value.ToString(), 8);

                CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "60FF", "00", input_value_after_clear, is_read: false));
                FuncControls.SetControlEnable(uiButton_motor_start, false);
                FuncControls.SetControlEnable(uiButton_motor_stop, true);
            }
            else
            {
                CommonField.cf.form_communication.OperateDeviceStartAndStop("1", ""); //选定的设备开始运行
            }

        }

        /// <summary>
        /// Handles the motor stop button. AGV: queues a 6040 write and a zero speed, then enables
        /// start and disables stop. Non-AGV: sends code "2" to the selected device.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            if (cf.funcBase.IsAgv())
            {
                MyProject my_project = CommonField.cf.MyProject;
                CAN.Object_CAN CAN_object = my_project.object_CAN;

                CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "6040", "00", "7", is_read: false));
                CommonField.cf.func_can_new.AddFastCmd(CommonField.cf.func_can_new.CreateCmd(CAN_object.send_data_id_string, "60FF", "00", "0", is_read: false)); //送速度0
                FuncControls.SetControlEnable(uiButton_motor_start, true);
                FuncControls.SetControlEnable(uiButton_motor_stop, false);
            }
            else
            {
                CommonField.cf.form_communication.OperateDeviceStartAndStop("2", ""); //选定的设备开始停止

            }

        }



        private void uiButton_control_3_Click(object sender, EventArgs e)
        {

            // Sends code "6" in every mode; in AGV builds IniUi hides this button.
            CommonField.cf.form_communication.OperateDeviceStartAndStop("6", ""); //选定的设备开始停止


        }

        /// <summary>
        /// Builds a draggable horizontal cursor. While held with the left button it is drawn
        /// thicker and light green, flag_drag keeps the Updated handler from moving it, and each
        /// move clamps Y to the visible axis range.
        /// </summary>
        private LineAnnotation CreateHorizontalLine(double yVal,OxyColor cross_line_color)
        {
            LineAnnotation line = new LineAnnotation()
            {
                Type = LineAnnotationType.Horizontal,
                Y = yVal,
                Color = cross_line_color,
                StrokeThickness = 1.2,
                LineStyle = LineStyle.Dash,
            };
            // Captured so MouseUp restores exactly the style the line was created with.
            OxyColor originColor = line.Color;
            double originThickness = line.StrokeThickness;

            line.MouseDown += (s, e) =>
            {
                // Other buttons are not marked handled, so OxyPlot keeps its default handling and
                // the line is not dragged.
                if (e.ChangedButton != OxyMouseButton.Left) return;
                line.StrokeThickness = 2;
                line.Color = OxyColors.LightGreen;

                plotModel.InvalidatePlot(false); // false=仅重绘，无动画、无缩放
                e.Handled = true;
                flag_drag = true;

            };

            line.MouseMove += (s, e) =>
            {

                DataPoint dataPoint = line.InverseTransform(e.Position);
                // Clamps to the visible range: with y from 0 to 100, a pointer at 120 sets Y to
                // 100.
                if(dataPoint.Y > yAxis.ActualMinimum && dataPoint.Y < yAxis.ActualMaximum) line.Y = dataPoint.Y;
                else if(dataPoint.Y <= yAxis.ActualMinimum) line.Y = yAxis.ActualMinimum;
                else if(dataPoint.Y >= yAxis.ActualMaximum) line.Y = yAxis.ActualMaximum;


                plotModel.InvalidatePlot(false);  // 实时更新

                e.Handled = true; // 阻止默认拖拽（防止图表平移）

            };

            line.MouseUp += (s, e) =>
            {

                line.StrokeThickness = originThickness;
                line.Color = originColor;

                plotModel.InvalidatePlot(false);  // 实时更新

                e.Handled = true; // 阻止默认拖拽（防止图表平移）

                // Converts the drop position to a fraction of the span: on an axis from -10 to 90,
                // Y = 30 gives (30 + 10) / 100 = 0.4, which plotModel_AxisChanged later multiplies
                // back onto the current span. Any line other than y_1 is stored as y_2.
                double rate_temp = (line.Y - yAxis.ActualMinimum) / (yAxis.ActualMaximum - yAxis.ActualMinimum);

                if (line == y_1)
                {
                    rate_y1 = rate_temp;
                }
                else
                {
                    rate_y2 = rate_temp;
                }

                // Cleared before IndexLineRange so later updates resume re-mapping this line.
                flag_drag = false;
                
                IndexLineRange();

            };

            return line;
        }

        /// <summary>
        /// Vertical twin of CreateHorizontalLine, working on X and the x axis and storing rate_x1
        /// or rate_x2 on release.
        /// </summary>
        private LineAnnotation CreateVerticalLine(double xVal, OxyColor cross_line_color)
        {
            LineAnnotation line = new LineAnnotation()
            {
                Type = LineAnnotationType.Vertical,
                X = xVal,
                Color = cross_line_color,
                StrokeThickness = 1.2,
                LineStyle = LineStyle.Dash,
            };
            OxyColor originColor = line.Color;
            double originThickness = line.StrokeThickness;

            line.MouseDown += (s, e) =>
            {
                if (e.ChangedButton != OxyMouseButton.Left) return;
                line.StrokeThickness = 2;
                line.Color = OxyColors.LightGreen;

                plotModel.InvalidatePlot(false); // false=仅重绘，无动画、无缩放

                e.Handled = true;
                flag_drag = true;

            };

            line.MouseMove += (s, e) =>
            {

                DataPoint dataPoint = line.InverseTransform(e.Position);
                if (dataPoint.X > xAxis.ActualMinimum && dataPoint.X < xAxis.ActualMaximum) line.X = dataPoint.X;
                else if (dataPoint.X <= xAxis.ActualMinimum) line.X = xAxis.ActualMinimum;
                else if (dataPoint.X >= xAxis.ActualMaximum) line.X = xAxis.ActualMaximum;


                plotModel.InvalidatePlot(false);  // 实时更新

                e.Handled = true; // 阻止默认拖拽（防止图表平移）

            };

            line.MouseUp += (s, e) =>
            {

                line.StrokeThickness = originThickness;
                line.Color = originColor;

                plotModel.InvalidatePlot(false);  // 实时更新

                e.Handled = true; // 阻止默认拖拽（防止图表平移）

                // Same fraction as for horizontal lines: x_1 dropped at 12 on an x span from 0 to
                // 40 stores 0.3.
                double rate_temp = (line.X - xAxis.ActualMinimum) / (xAxis.ActualMaximum - xAxis.ActualMinimum);

                if(line == x_1)
                {
                    rate_x1 = rate_temp;
                }
                else
                {
                    rate_x2 = rate_temp;
                }

                flag_drag = false;

                IndexLineRange();
            };

            return line;
        }

        /// <summary>
        /// Runs after each model update. Unless a cursor is being dragged, places each cursor at
        /// minimum + span × fraction; rate_y1 = 0.4 on a y axis from 0 to 200 sets y_1 to 80. With
        /// fixed axis on, cursors keep their data positions. The measurement is then recomputed.
        /// </summary>
        private void plotModel_AxisChanged(object sender, EventArgs e) //坐标自动更新，横线映射
        {
            if (!flag_drag)
            {
                if (y_1 != null && yAxis != null && !flag_fixed_axis)
                {
                    y_1.Y = (yAxis.ActualMaximum - yAxis.ActualMinimum) * rate_y1 + yAxis.ActualMinimum;
                }
                if (y_2 != null && yAxis != null && !flag_fixed_axis)
                {
                    y_2.Y = (yAxis.ActualMaximum - yAxis.ActualMinimum) * rate_y2 + yAxis.ActualMinimum;
                }
                if (x_1 != null && xAxis != null && !flag_fixed_axis)
                {
                    x_1.X = (xAxis.ActualMaximum - xAxis.ActualMinimum) * rate_x1 + xAxis.ActualMinimum;
                }


                if (x_2 != null && xAxis != null && !flag_fixed_axis)
                {
                    x_2.X = (xAxis.ActualMaximum - xAxis.ActualMinimum) * rate_x2 + xAxis.ActualMinimum;
                }

                IndexLineRange();
            }
        }

        /// <summary>
        /// Creates the measurement window if none exists or it was disposed. Turning off saves the
        /// four fractions and zeroes them, so the next update parks all cursors at the axis
        /// minimums; turning on restores the saved fractions, initially 0.1 and 0.2, and shows the
        /// window.
        /// </summary>
        private void uiSymbolButton_measurement_Click(object sender, EventArgs e)
        {
            if (CommonField.cf.form_measurement == null || CommonField.cf.form_measurement.IsDisposed) CommonField.cf.form_measurement = new FormMeasurement();

            // 必须先切换状态
            if (flag_measurement_mode)
            {

                rate_x1_temp = rate_x1;
                rate_x2_temp = rate_x2;
                rate_y1_temp = rate_y1;
                rate_y2_temp = rate_y2;

                rate_x1 = 0;
                rate_x2 = 0;
                rate_y1 = 0;
                rate_y2 = 0;

                flag_measurement_mode = false;
                plotModel.InvalidatePlot(false);
                uiSymbolButton_measurement.FillColor = System.Drawing.Color.Transparent;
                CommonField.cf.form_measurement.Close();
            }
            else
            {
                rate_x1 = rate_x1_temp;
                rate_x2 = rate_x2_temp;
                rate_y1 = rate_y1_temp;
                rate_y2 = rate_y2_temp;

                flag_measurement_mode = true;
                plotModel.InvalidatePlot(false);
                uiSymbolButton_measurement.FillColor = System.Drawing.Color.LightGreen;
                CommonField.cf.form_measurement.Show();
            }
        }

        /// <summary>
        /// Returns early unless measurement mode is on and polling is stopped, so the labels only
        /// change for a static trace.
        /// </summary>
        private void IndexLineRange()
        {
            if (!flag_measurement_mode) return;

            if (CommonField.cf.flag_show_oscilloscope) return;

            MyProject my_project = CommonField.cf.MyProject;
            BaseLanguage baseLanguage = CommonField.bc.SystemLanguageObject;

            // Index k here matches lineSeries[k] and ls_os_object[k].
            List<Sunny.UI.UISwitch> ls_switch = new List<Sunny.UI.UISwitch>
            {
                uiSwitch_channel_1,
                uiSwitch_channel_2,
                uiSwitch_channel_3,
                uiSwitch_channel_4,
            };

            // Taking min and max makes the box independent of which cursor of a pair lies on which
            // side.
            double x1 = Math.Min(x_1.X, x_2.X);
            double x2 = Math.Max(x_1.X, x_2.X);
            double y1 = Math.Min(y_1.Y, y_2.Y);
            double y2 = Math.Max(y_1.Y, y_2.Y);

            // Fresh accumulators each call, so every count starts at 0.
            Ls_os_object_Clear();
            // Created here if null because ls_label is written below.
            if (CommonField.cf.form_measurement == null) CommonField.cf.form_measurement = new FormMeasurement();

            for (int k = 0; k < ls_switch.Count; k++)
            {
                Sunny.UI.UISwitch switch_temp = ls_switch[k];

                if (switch_temp.Visible && switch_temp.Active)
                {
                    
                    OsObject os_object = ls_os_object[k];
                    os_object.channel = k + 1;

                    // The name is looked up under the zero-based index k as text, and only when
                    // every object in the chain exists and holds that key; otherwise name is left
                    // unset here.
                    if(my_project != null && my_project.Form_os_Setting != null && my_project.Form_os_Setting.dict_name != null && my_project.Form_os_Setting.dict_name.ContainsKey((k).ToString())) os_object.name = my_project.Form_os_Setting.dict_name[k.ToString()];

                    foreach (var point in lineSeries[k].Points)
                    {

                        // Bounds are inclusive. For points (1,5), (2,8), (3,2) and a box with x 0
                        // to 2.5 and y 0 to 10, the first two match: start 1, end 2, max 8, min 5,
                        // count 2.
                        if (point.X >= x1 && point.X <= x2 && point.Y >= y1 && point.Y <= y2)
                        {
                            // count == 0 lets the first matching point seed all four extremes.
                            if (os_object.count == 0 || point.X < os_object.start_time) os_object.start_time = point.X;
                            if (os_object.count == 0 || point.X > os_object.end_time) os_object.end_time = point.X;

                            if (os_object.count == 0 || point.Y > os_object.max_value) os_object.max_value = point.Y;
                            if (os_object.count == 0 || point.Y < os_object.min_value) os_object.min_value = point.Y;

                            os_object.count++;

                            Console.WriteLine($"通道{k + 1} {point.X} {point.Y}");

                        }
                    }
                }
            }

            // Channels with matches get a summary line; channels that were scanned but had no
            // matches get an empty label.
            foreach (OsObject ooo in ls_os_object)
            {
                if (ooo.count > 0)
                {
                    // With the example above, time range is 2 − 1 = 1 s and value range 8 − 5 = 3,
                    // each rounded to three decimals.
                    double time_range = Math.Round(ooo.end_time - ooo.start_time, 3);
                    double value_range = Math.Round(ooo.max_value - ooo.min_value, 3);

                    string text_for_label = $"{baseLanguage.GetProperty("channel_address")}{ooo.channel}: {ooo.name}" +
                        $"    {baseLanguage.GetProperty("start_time_s")}:{ooo.start_time}s {baseLanguage.GetProperty("end_time_s")}:{ooo.end_time}s {baseLanguage.GetProperty("range_time")}:{time_range}s" +
                        $"    {baseLanguage.GetProperty("os_max_value")}:{ooo.max_value} {baseLanguage.GetProperty("os_min_value")}:{ooo.min_value} {baseLanguage.GetProperty("os_range_value")}:{value_range}" +
                        $"    {baseLanguage.GetProperty("os_count")}:{ooo.count}";

                    // ls_label is indexed by channel − 1, so channel 1 writes label 0.
                    CommonField.cf.form_measurement.ls_label[ooo.channel - 1].Text = text_for_label;

                    Console.WriteLine(text_for_label);
                }
                else
                {
                    // Accumulators of channels that were not scanned keep channel 0 and are
                    // skipped, so their label keeps its previous text.
                    if (ooo.channel == 0) continue;
                    CommonField.cf.form_measurement.ls_label[ooo.channel - 1].Text = "";
                }
            }

        }

        /// <summary>
        /// Toggles flag_fixed_axis and shows the on state with a green fill; plotModel_AxisChanged
        /// reads the flag on the next update.
        /// </summary>
        private void uiSymbolButton1_Click(object sender, EventArgs e)
        {
            if (flag_fixed_axis)
            {
                flag_fixed_axis = !flag_fixed_axis;
                uiSymbolButton_fixed.FillColor = System.Drawing.Color.Transparent;
            }
            else
            {
                flag_fixed_axis = !flag_fixed_axis;
                uiSymbolButton_fixed.FillColor = System.Drawing.Color.LightGreen;
            }

        }


        /// <summary>
        /// Replaces the list so each scan starts from four new accumulators with count 0 and
        /// channel 0.
        /// </summary>
        private void Ls_os_object_Clear()
        {
            ls_os_object.Clear();
            ls_os_object = new List<OsObject>
            {
            new OsObject(),
            new OsObject(),
            new OsObject(),
            new OsObject()
            };
        }

        /// <summary>
        /// Every tooltip in the form goes through the one uiToolTip1 instance.
        /// </summary>
        public void SetUIToolTip(Control control, string text)//设置ToolTips
        {
            uiToolTip1.SetToolTip(control, text);
        }

        private void uiSwitch_adaptive_ValueChanged(object sender, bool value)
        {

        }

        /// <summary>
        /// Toggles flag_adaptive, green fill meaning on; the change takes effect on the next timer
        /// tick in DrawPoint.
        /// </summary>
        private void uiSymbolButton_adaptive_Click(object sender, EventArgs e)
        {
            if (!flag_adaptive)
            {
                flag_adaptive = true;
                uiSymbolButton_adaptive.FillColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                flag_adaptive = false;
                uiSymbolButton_adaptive.FillColor = System.Drawing.Color.Transparent;
            }
        }
    }
}
