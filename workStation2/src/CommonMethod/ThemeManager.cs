/*
 * Applies one of two color schemes, chosen by cf.CurrentTheme, to WinForms forms and their
 * controls, including Sunny.UI buttons. A form is themed in two passes. First, the form's direct
 * children go through a recursive per-control switch (ApplyControlThemeDefault or
 * ApplyControlThemeSEW), which picks colors by control type, form type name and control name. Then
 * a special pass uses GetAllControls to find every Sunny.UI button at any depth and sets its
 * custom colors, so the second pass wins where both touch a control. RefreshTheme reapplies all of
 * this to a fixed list of forms first and then to every other open form. Palette values live in
 * the writable static classes DefaultTheme and SEWTheme and are read at theming time; much of the
 * matching is done on type-name and control-name strings, so renaming a form class or control
 * changes which branch it takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.CommonMethod
{
    public static class ThemeManager
    {
        #region 默认主题配置项
        /// <summary>
        /// Palette for the default theme. The fields are writable statics rather than constants,
        /// and every method below reads them at the moment it themes a control, so a change shows
        /// on the next ApplyTheme or RefreshTheme. Not every default color comes from here: many
        /// branches use literal colors or SystemColors directly, for example the form background in
        /// ApplyDefaultTheme.
        /// </summary>
        public static class DefaultTheme
        {
            #region 表单、面板、导航颜色
            public static Color FormBackground = SystemColors.InactiveBorder;
            /// <summary>
            /// Light blue used in the default theme for flow panels on Form_checkUser and
            /// FormUpdate and for table layout panels on the group of forms listed in the
            /// TableLayoutPanel case.
            /// </summary>
            public static Color PanelBackground = Color.FromArgb(218, 240, 251);
            #endregion
            #region 树、列表配置
            public static Color TreeBackground = SystemColors.InactiveBorder;
            public static Color TreeForeground = Color.Black;
            #endregion
            #region 导航、标题、状态栏配置
            /// <summary>
            /// White, used in the default theme for navigation-style panels, tab controls and most
            /// flow panels outside the listed special cases.
            /// </summary>
            public static Color NavBackground = Color.White;
            public static Color TitleBackground = Color.White;
            public static Color StatusForeground = Color.Black;
            public static Color TitleForeground = Color.Black;
            public static Color NavForeground = Color.Black;
            #endregion
            #region 表格控件
            // 表格相关
            public static Color GridBackground = Color.FromArgb(235, 242, 249);
            /// <summary>
            /// Alternating-row color for DataGridView. Rows that receive their own
            /// DefaultCellStyle.BackColor in the per-row loop show that color instead, because in
            /// WinForms a row's own style outranks the grid's alternating-row style.
            /// </summary>
            public static Color GridAlternateBackground = Color.FromArgb(245, 245, 245);
            public static Color GridForeground = Color.Black;
            public static Color GridLines = Color.FromArgb(200, 200, 200);
            public static Color GridHeaderBackground = Color.FromArgb(240, 245, 249);
            public static Color GridHeaderForeground = Color.Black;
            #endregion
            #region 普通按钮
            // 按钮
            public static Color ButtonBackground = Color.White;
            public static Color ButtonForeground = Color.Black;
            public static Color ButtonBorder = Color.FromArgb(200, 200, 200);
            #endregion
            #region 带图标按钮
            /// <summary>
            /// Read by ApplyThemeToSymbolButton; the default special pass colors symbol buttons
            /// with literal values instead of these fields.
            /// </summary>
            public static Color SymbolButtonFill = Color.White;
            public static Color SymbolButtonSymbol = Color.FromArgb(51,153,255);
            public static Color SymbolButtonFore = Color.Black;
            #endregion
        }
        #endregion

        #region SEW主题配置项
        /// <summary>
        /// Palette for the SEW theme, with dark fills and light text. It carries separate hover,
        /// press and disabled colors for Sunny.UI buttons because the SEW special pass sets every
        /// button state explicitly. Like DefaultTheme, the fields are writable statics read at
        /// theming time.
        /// </summary>
        public static class SEWTheme
        {
            #region 按钮颜色
            public static Color ButtonBackground = Color.FromArgb(52, 64, 72);
            public static Color ButtonForeground = Color.White;
            public static Color ButtonBorder = Color.FromArgb(100, 130, 160);
            #endregion
            #region 树、列表配置
            public static Color TreeBackground = Color.FromArgb(52, 64, 72);
            public static Color TreeForeground = Color.White;
            #endregion
            #region 导航、标题、状态栏配置
            public static Color TitleBackground = Color.FromArgb(229, 229, 229);
            public static Color TitleForeground = Color.Black;
            public static Color NavBackground = Color.FromArgb(58, 74, 86);
            public static Color NavForeground = Color.White;
            /// <summary>
            /// Besides the form itself, this color is used in SEW for table layout panels, tab
            /// pages and several named panels, so those match the form behind them.
            /// </summary>
            public static Color FormBackground = Color.FromArgb(95, 107, 115);
            public static Color StatusForeground = Color.White;
            #endregion
            #region 表格控件
            // 表格相关
            public static Color GridBackground = Color.FromArgb(229, 229, 229);
            public static Color GridAlternateBackground = Color.FromArgb(240, 240, 240);
            public static Color GridForeground = Color.FromArgb(26, 95, 153);
            public static Color GridLines = Color.FromArgb(200, 200, 200);
            public static Color GridHeaderBackground = Color.FromArgb(58, 74, 86);
            public static Color GridHeaderForeground = Color.White;
            #endregion
            #region 带图标按钮
            /// <summary>
            /// Normal, hover and press colors for symbol buttons in ApplySpecialControlsThemeSEW;
            /// the press colors are reused there for the selected state. Buttons whose Tag contains
            /// AccentRed get ApplyAccentRedStyle instead.
            /// </summary>
            public static Color SymbolButtonFill = Color.FromArgb(60, 75, 90);
            public static Color SymbolButtonFore = Color.White;
            public static Color SymbolButtonSymbol = Color.FromArgb(120, 200, 255);
            public static Color SymbolButtonFillHover = Color.FromArgb(80, 100, 120);
            public static Color SymbolButtonForeHover = Color.FromArgb(255, 220, 100);
            public static Color SymbolButtonSymbolHover = Color.FromArgb(100, 220, 255);
            public static Color SymbolButtonFillPress = Color.FromArgb(40, 55, 70);
            public static Color SymbolButtonForePress = Color.FromArgb(255, 200, 80);
            public static Color SymbolButtonSymbolPress = Color.FromArgb(80, 180, 235);
            #endregion
            #region UI无符号按钮
            /// <summary>
            /// Colors for Sunny.UI buttons without a symbol. Under SEW, ApplyThemeToSymbolButton
            /// also gives a symbol button these fill and text colors, with SymbolButtonSymbol for
            /// its icon.
            /// </summary>
            public static Color UIButtonFill = Color.FromArgb(52, 64, 72);
            public static Color UIButtonFore = Color.White;
            public static Color UIButtonFillHover = Color.FromArgb(80, 100, 120);
            public static Color UIButtonForeHover = Color.White;
            public static Color UIButtonFillPress = Color.FromArgb(40, 55, 70);
            public static Color UIButtonForePress = Color.White;
            public static Color UIButtonFillDisable = Color.FromArgb(30, 40, 50);
            public static Color UIButtonForeDisable = Color.FromArgb(150, 150, 150);
            #endregion
        }
        #endregion

        #region 方法代码
        /// <summary>
        /// Themes one form according to cf.CurrentTheme. A null or disposed form is ignored, and a
        /// theme value other than SEW or Default leaves the form as it is. Exceptions are caught
        /// and written to the console, so a failure leaves the form partly themed. An error inside
        /// one control's per-control handling stops only that control and what it would have
        /// recursed into, because those helpers have their own try blocks. An error in the special
        /// button pass ends the rest of that pass.
        /// </summary>
        public static void ApplyTheme(Form form)
        {
            if (form == null || form.IsDisposed) return;
            try
            {
                if (cf.CurrentTheme == Theme.SEW)
                {
                    ApplySEWTheme(form);
                }
                else if (cf.CurrentTheme == Theme.Default)
                {
                    ApplyDefaultTheme(form);
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplyTheme 错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 刷新所有已打开窗口的主题
        /// </summary>
        public static void RefreshTheme()
        {
            try
            {
                // These forms are themed first, in this order, before any other open form. Null
                // entries are skipped by the check in the loop, so a form that was never created
                // does no harm here.
                var priorityForm = new List<Form>
                {
                    cf.MainForm,
                    cf.form_func_area,
                    cf.form_com,
                    cf.form_communication,
                    cf.form_select_dev,
                    cf.form_shi_bo_qi,
                    cf.form_debug
                };
                foreach (var form in priorityForm)
                {
                    if (form != null && !form.IsDisposed) ApplyTheme(form);
                }
                // 2. 刷新其他可能打开的窗口
                foreach (Form form in Application.OpenForms)
                {
                    // Every other open form is themed afterwards. Contains compares forms by
                    // reference, so a form already in the priority list is not themed a second
                    // time.
                    if (form != null && !form.IsDisposed && !priorityForm.Contains(form))
                    {
                        ApplyTheme(form);
                    }
                }
            }
            catch (Exception ex)
            {
                // ApplyTheme catches its own errors, so one failing form does not stop the loop;
                // this catch covers errors in building the list or walking Application.OpenForms,
                // and it ends the refresh of the remaining forms.
                Console.WriteLine("RefreshTheme 错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 单独调用控件的主题函数
        /// </summary>
        /// <param name="ctrl"></param>
        public static void ApplyThemeToControl(Control ctrl)
        {
            // Themes a single control and its subtree with the per-control rules only. Unlike
            // ApplyTheme, any theme other than SEW falls back to the default rules here. The
            // Sunny.UI button pass does not run, so UIButton and UISymbolButton controls inside
            // ctrl keep their current colors unless ApplyThemeToSymbolButton is also called for
            // them.
            if (ctrl == null) return;
            if (cf.CurrentTheme == Theme.SEW)
                ApplyControlThemeSEW(ctrl);
            else
                ApplyControlThemeDefault(ctrl);
        }

        /// <summary>
        /// 动态应用主题到带图标按钮
        /// </summary>
        /// <param name="btn"></param>
        public static void ApplyThemeToSymbolButton(UISymbolButton btn)
        {
            // A null button is ignored. Radius 10 with RectSize 0 gives a rounded button with no
            // border in either theme. Under SEW, the fill and text use the plain-button UIButton
            // colors and the icon uses SymbolButtonSymbol. Under any other theme, only the normal
            // and hover fill, the text and the icon are set, so the press color stays whatever the
            // button had.
            if (btn == null) return;
            btn.Style = UIStyle.Custom; // 确保是自定义样式
            btn.Radius = 10;
            btn.RectSize = 0;
            if (cf.CurrentTheme == Theme.SEW)
            {
                btn.FillColor = SEWTheme.UIButtonFill;
                btn.FillColor2 = SEWTheme.UIButtonFill;
                btn.FillHoverColor = SEWTheme.UIButtonFillHover;
                btn.FillPressColor = SEWTheme.UIButtonFillPress;
                btn.ForeColor = SEWTheme.UIButtonFore;
                btn.SymbolColor = SEWTheme.SymbolButtonSymbol;
            }
            else
            {
                btn.FillColor = DefaultTheme.SymbolButtonFill;
                btn.FillColor2 = DefaultTheme.SymbolButtonFill; // 是否渐变，此处颜色一致
                btn.FillHoverColor = Color.FromArgb(240, 248, 255);
                btn.ForeColor = DefaultTheme.SymbolButtonFore;
                btn.SymbolColor = DefaultTheme.SymbolButtonSymbol;
            }
            // Requests a repaint so the new colors appear without waiting for another paint
            // trigger.
            btn.Invalidate();
        }
        #endregion

        #region private方法
        /// <summary>
        /// The form itself gets SystemColors.ActiveCaption, not DefaultTheme.FormBackground. Only
        /// the direct children are passed on; ApplyControlThemeDefault recurses from there. The
        /// Sunny.UI pass runs last, so its button settings are the ones that remain.
        /// </summary>
        private static void ApplyDefaultTheme(Form form)
        {
            #region 窗体背景色
            form.BackColor = SystemColors.ActiveCaption;
            #endregion

            #region 控件设置
            foreach (Control ctrl in form.Controls)
            {
                ApplyControlThemeDefault(ctrl);
            }
            #endregion

            #region 使用Sunly的组件设置（该类型控件Style需要设置为Custom=0，不能在设置界面设置）
            ApplySpecialControlsThemeDefault(form);
            #endregion
        }

        /// <summary>
        /// Same order as ApplyDefaultTheme with SEW colors: form background, then the recursive
        /// per-control pass over the direct children, then the Sunny.UI and special-form pass. The
        /// last pass overrides the first where both touch a control. For example, oscilloscope
        /// channel check boxes first get SEWTheme.StatusForeground and then their fixed channel
        /// colors.
        /// </summary>
        private static void ApplySEWTheme(Form form)
        {
            #region 窗体背景色
            form.BackColor = SEWTheme.FormBackground;
            #endregion

            #region 控件设置
            foreach (Control ctrl in form.Controls)
            {
                ApplyControlThemeSEW(ctrl);
            }
            #endregion

            #region 使用Sunly的组件设置（该类型控件Style需要设置为Custom=0，不能在设置界面设置）
            ApplySpecialControlsThemeSEW(form);
            #endregion
        }

        /// <summary>
        /// Works on matching controls at any depth under parent, found with GetAllControls. Symbol
        /// buttons are styled first, then plain UIButtons. Next, buttons named button_update get a
        /// white-tinted copy of their image. Finally, two oscilloscope form types get channel
        /// colors and a call to their own RefreshThemeColors.
        /// </summary>
        private static void ApplySpecialControlsThemeSEW(Control parent)
        {
            #region 带图标按钮设置
            var symbolButtons = GetAllControls<UISymbolButton>(parent);
            foreach (var btn in symbolButtons)
            {
                btn.Style = UIStyle.Custom;
                // A button opts into the red accent look by having AccentRed anywhere in its Tag
                // text; a Tag of "AccentRed,Wide" matches, for example. Every other symbol button
                // gets the full SEW state set below.
                if (btn.Tag != null && btn.Tag.ToString().Contains("AccentRed"))
                {
                    ApplyAccentRedStyle(btn);
                }
                else
                {
                    // Normal, hover, press, selected and disabled colors are all set, so none of
                    // these states keeps a color from a previous theme; selected reuses the press
                    // colors.
                    btn.FillColor = SEWTheme.SymbolButtonFill;
                    btn.FillColor2 = SEWTheme.SymbolButtonFill;
                    btn.ForeColor = SEWTheme.SymbolButtonFore;
                    btn.SymbolColor = SEWTheme.SymbolButtonSymbol;
                    btn.FillHoverColor = SEWTheme.SymbolButtonFillHover;
                    btn.ForeHoverColor = SEWTheme.SymbolButtonForeHover;
                    btn.SymbolHoverColor = SEWTheme.SymbolButtonSymbolHover;
                    btn.FillPressColor = SEWTheme.SymbolButtonFillPress;
                    btn.FillSelectedColor = SEWTheme.SymbolButtonFillPress;
                    btn.ForePressColor = SEWTheme.SymbolButtonForePress;
                    btn.ForeSelectedColor = SEWTheme.SymbolButtonForePress;
                    btn.SymbolPressColor = SEWTheme.SymbolButtonSymbolPress;
                    btn.SymbolSelectedColor = SEWTheme.SymbolButtonSymbolPress;
                    btn.FillDisableColor = Color.FromArgb(40, 50, 60);
                    btn.SymbolDisableColor = Color.FromArgb(100, 100, 100);
                    btn.ForeDisableColor = Color.FromArgb(150, 150, 150);
                }
            }
            #endregion

            #region 无符号按钮设置
            // UISymbolButton derives from UIButton in Sunny.UI, so without this filter the symbol
            // buttons styled above would be recolored with the plain-button palette.
            var normalButtons = GetAllControls<UIButton>(parent).Where(b => !(b is UISymbolButton)).ToList();
            foreach (var btn in normalButtons)
            {
                btn.Style = UIStyle.Custom;
                btn.FillColor = SEWTheme.UIButtonFill;
                btn.FillColor2 = SEWTheme.UIButtonFill;
                btn.ForeColor = SEWTheme.UIButtonFore;
                btn.FillHoverColor = SEWTheme.UIButtonFillHover;
                btn.ForeHoverColor = SEWTheme.UIButtonForeHover;
                btn.FillPressColor = SEWTheme.UIButtonFillPress;
                btn.FillSelectedColor = SEWTheme.UIButtonFillPress;
                btn.ForePressColor = SEWTheme.UIButtonForePress;
                btn.ForeSelectedColor = SEWTheme.UIButtonForePress;
                btn.FillDisableColor = SEWTheme.UIButtonFillDisable;
                btn.ForeDisableColor = SEWTheme.UIButtonForeDisable;
            }
            #endregion

            #region 更新按钮图标颜色为白色（自检软件）
            // Finds every UISymbolButton named button_update under parent, at any depth. These
            // already received the SEW symbol colors in the first loop; here the image is replaced
            // by a copy whose visible pixels are white, and the text color is set again.
            var buttonUpdate = GetAllControls<UISymbolButton>(parent).Where(b => b.Name == "button_update").ToList();
            foreach (var btn in buttonUpdate)
            {
                if (btn.Image != null)
                {
                    Image origOfButtonUpdate = btn.Image;
                    // ConvertImageToColor returns a new bitmap and only reads the original, so the
                    // old image is disposed separately, after the button has been switched to the
                    // new one.
                    Image colorButtonUimage = ConvertImageToColor(btn.Image, Color.White);
                    if (colorButtonUimage != null)
                    {
                        btn.Image = colorButtonUimage;

                        // 释放原始图像资源（如果原始图像不是资源文件）
                        if (origOfButtonUpdate is Bitmap && origOfButtonUpdate != workStation2.Properties.Resources.SLSJ)
                        {
                            // The old image is disposed only when it is a Bitmap and not the same
                            // object, by reference, as the Resources.SLSJ image. Applying SEW
                            // again finds the white copy made the previous time, replaces it with
                            // a new white copy and disposes the previous copy.
                            origOfButtonUpdate.Dispose();
                        }
                    }
                }
                btn.ForeColor = SEWTheme.SymbolButtonFore;
            }
            #endregion

            #region 复选框设置（示波器）
            // The form is recognized by its type name, so only a form whose runtime class is named
            // exactly Form_oscilloscope matches; a subclass with another name would not.
            Form currentForm = parent as Form;
            if (currentForm != null && currentForm.GetType().Name == "Form_oscilloscope")
            {
                var checkboxes = GetAllControls<CheckBox>(parent);
                foreach (var btn in checkboxes)
                {
                    btn.BackColor = Color.Transparent;
                    // Channels 1 to 4 get blue, red, green and black text. Any other check box on
                    // this form also gets black, and all of them get a transparent background.
                    switch (btn.Name)
                    {
                        case "checkBox_channel_1":
                            btn.ForeColor = Color.Blue;
                            break;
                        case "checkBox_channel_2":
                            btn.ForeColor = Color.Red;
                            break;
                        case "checkBox_channel_3":
                            btn.ForeColor = Color.Green;
                            break;
                        case "checkBox_channel_4":
                            btn.ForeColor = Color.Black;
                            break;
                        default:
                            btn.ForeColor = Color.Black;
                            break;
                    }
                }
                // A different class that is also named Form_oscilloscope would pass the name check
                // but fail this cast; the null check covers that. RefreshThemeColors runs after
                // the check boxes have been recolored.
                Form_oscilloscope Curform = parent as Form_oscilloscope;
                if (Curform != null)
                {
                    Curform.RefreshThemeColors();
                }
            }
            #endregion
            // The setting form gets no control changes here, only a call to its own
            // RefreshThemeColors, guarded the same way by name and cast.
            if (parent != null && parent.GetType().Name == "Form_oscilloscope_setting_new")
            {
                Form_oscilloscope_setting_new CurForm = parent as Form_oscilloscope_setting_new;
                if (CurForm != null)
                {
                    CurForm.RefreshThemeColors();
                }
            }
        }

        /// <summary>
        /// Takes one of two branches. A form whose type name is Form_checkUser gets a fixed layout
        /// for label1, flat white standard Buttons and outlined plain UIButtons, and its symbol
        /// buttons are left alone. Every other parent gets the symbol-button rules, the
        /// plain-button rules and the oscilloscope handling. When parent is not a Form, type is
        /// null and the second branch applies.
        /// </summary>
        private static void ApplySpecialControlsThemeDefault(Control parent)
        {
            var currentForm = parent as Form;
            string type = currentForm?.GetType().Name;
            #region 检查软件的标签和普通按钮设置
            if (type == "Form_checkUser")
            {
                var labels = GetAllControls<Label>(parent);
                foreach (var label in labels)
                {
                    // Besides colors, label1 gets a fixed font, a position of (51, 0) and a size
                    // of 232×27.
                    if (label.Name == "label1")
                    {
                        label.AutoSize = true;
                        label.BackColor = Color.Transparent; // 背景色透明
                        label.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        label.ForeColor = SystemColors.MenuHighlight; // 文字颜色蓝色
                        label.Location = new Point(51, 0);
                        label.Name = "label1";
                        label.Size = new Size(232, 27);
                        label.TabIndex = 2;
                    }
                }
                // Applies to System.Windows.Forms.Button and its subclasses anywhere on the form:
                // flat, white fill, black text, a 1-pixel gray border and a hand cursor. Sunny.UI
                // buttons are handled in the next loop.
                var commonButtons = (GetAllControls<Button>(parent)).Where(b => true).ToList();
                foreach (var btn in commonButtons)
                {
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.BackColor = Color.White;
                    btn.ForeColor = Color.Black;
                    btn.FlatAppearance.BorderColor = Color.FromArgb(200, 200, 200);
                    btn.FlatAppearance.BorderSize = 1;
                    btn.Cursor = Cursors.Hand;
                }
                //其他无图标UI按钮
                var uiButtons = (GetAllControls<UIButton>(parent)).Where(b => !(b is UISymbolButton)).ToList();
                // Each plain UIButton on this form gets a transparent fill and a 2-pixel blue
                // border. It is also moved to (60, 3) inside its own parent and resized to 95×34.
                foreach (var btn in uiButtons)
                {
                    btn.Style = UIStyle.Custom;
                    btn.FillColor = Color.Transparent;
                    btn.RectColor = Color.FromArgb(51,153,255);
                    btn.RectSize = 2;
                    btn.Radius = 5;
                    btn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    btn.ForeColor = Color.FromArgb(33, 33, 33);
                    btn.FillHoverColor = Color.FromArgb(65, 114, 200);
                    btn.Location = new Point(60, 3);
                    btn.FillPressColor = Color.FromArgb(224, 242, 255);
                    btn.Size = new Size(95, 34);
                }
            }
            else
            #endregion
            {
                #region 其他界面带图标按钮设置
                var symbolButtons = GetAllControls<UISymbolButton>(parent);
                foreach (var btn in symbolButtons)
                {
                    // Named buttons are matched before the generic rule.
                    // uiSymbolButton_confirm_config gets a transparent fill, a 2-pixel blue border
                    // and red text and icon. Its text sits at the right, and its symbol is offset
                    // by (5, 0).
                    if (btn.Name == "uiSymbolButton_confirm_config")
                    {
                        btn.Cursor = Cursors.Hand;
                        btn.FillColor = Color.Transparent;
                        btn.FillColor2 = Color.Transparent;
                        btn.FillDisableColor = Color.FromArgb(240, 240, 240);
                        btn.FillHoverColor = Color.FromArgb(245, 247, 250);
                        btn.FillPressColor = Color.FromArgb(233, 238, 243);
                        btn.FillSelectedColor = Color.FromArgb(233, 238, 243);
                        btn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        btn.ForeColor = Color.FromArgb(225, 0, 0); // 默认红色
                        btn.ForeHoverColor = Color.Red;
                        btn.ForePressColor = Color.Red;
                        btn.ForeSelectedColor = Color.Red;
                        btn.ImageAlign = ContentAlignment.MiddleLeft;
                        btn.Radius = 9;
                        btn.RectSize = 2;
                        btn.RectColor = Color.FromArgb(51, 153, 255);
                        btn.RectHoverColor = Color.FromArgb(51, 153, 255);
                        btn.RectPressColor = Color.FromArgb(51, 153, 255);
                        btn.SymbolColor = Color.FromArgb(225, 0, 0); // 默认红色
                        btn.SymbolDisableColor = Color.FromArgb(180, 140, 140);
                        btn.SymbolHoverColor = Color.FromArgb(245, 20, 20);
                        btn.SymbolOffset = new Point(5, 0);
                        btn.SymbolPressColor = Color.FromArgb(195, 0, 0);
                        btn.SymbolSelectedColor = Color.FromArgb(195, 0, 0);
                        btn.TextAlign = ContentAlignment.MiddleRight;
                        btn.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    }
                    else if (btn.Name == "uiSymbolButton_hide_tree" || btn.Name == "uiSymbolButton_hide_monitor" || btn.Name == "uiSymbolButton1")
                    {
                        // The two hide buttons and uiSymbolButton1 become square-cornered and
                        // 33×23, with a light-blue fill and a matching border; they turn red on
                        // hover and press, and the icon turns red on hover.
                        btn.Style = UIStyle.Custom;
                        btn.BackColor = Color.Transparent;
                        btn.Cursor = Cursors.Hand;
                        btn.FillColor = Color.FromArgb(185, 209, 234);
                        btn.FillColor2 = Color.FromArgb(185, 209, 234);
                        btn.FillHoverColor = Color.FromArgb(225, 0, 0);
                        btn.FillPressColor = Color.FromArgb(200, 0, 0);
                        btn.FillSelectedColor = Color.FromArgb(200, 0, 0);
                        btn.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        btn.Radius = 0;
                        btn.RectColor = Color.FromArgb(185, 209, 234);
                        btn.RectHoverColor = Color.FromArgb(185, 209, 234);
                        btn.RectPressColor = Color.FromArgb(185, 209, 234);
                        btn.RectSelectedColor = Color.FromArgb(185, 209, 234);
                        btn.Size = new Size(33, 23);
                        btn.SymbolColor = Color.FromArgb(225, 225, 225);
                        btn.SymbolHoverColor = Color.Red;
                        btn.SymbolPressColor = Color.FromArgb(225, 0, 0);
                        btn.SymbolSelectedColor = Color.FromArgb(225, 0, 0);
                    }
                    else
                    {
                        // 检查父窗体类型，如果是通讯测试窗体且按钮名字符合模式，则使用灰色背景
                        Form parentForm = btn.FindForm();
                        // The check uses each button's nearest Form, not parent, so it also works
                        // when parent is a container inside Form_communication.
                        if (parentForm != null && parentForm.GetType().Name == "Form_communication")
                        {
                            // 检查按钮名字是否符合 "button1", "button2" 等模式
                            if (btn.Name.StartsWith("button") && btn.Name.Length > 6)
                            {
                                // The rest of the name after button must parse as an int. button3
                                // gives "3" and matches, and button12 gives 12. button_ok gives
                                // "_ok", fails to parse and falls through to the generic white
                                // style below. The length test rules out a name of just button.
                                if (int.TryParse(btn.Name.Substring(6), out int buttonIndex))
                                {
                                    btn.Style = UIStyle.Custom;
                                    Color btnColor = SystemColors.InactiveBorder;
                                    btn.FillColor = btnColor;
                                    btn.FillColor2 = btnColor;
                                    btn.FillHoverColor = Color.FromArgb(230, 235, 240);
                                    btn.FillPressColor = Color.FromArgb(210, 220, 230);
                                    btn.FillSelectedColor = Color.FromArgb(210, 220, 230);
                                    btn.ForeColor = Color.FromArgb(33, 33, 33);
                                    btn.ForeHoverColor = Color.Black;
                                    btn.ForePressColor = Color.Black;
                                    btn.SymbolColor = Color.FromArgb(33, 33, 33);
                                    btn.SymbolHoverColor = Color.Black;
                                    btn.SymbolPressColor = Color.Black;
                                    btn.RectColor = Color.FromArgb(51, 153, 255);
                                    btn.RectHoverColor = Color.FromArgb(51, 153, 255);
                                    btn.RectPressColor = Color.FromArgb(51, 153, 255);
                                    btn.RectSize = 2;
                                    btn.Radius = 5;
                                    // continue skips the generic style below, which would
                                    // otherwise overwrite these colors.
                                    continue;
                                }
                            }
                        }
                        // Generic look for all other symbol buttons: white fill, black text in
                        // every state, a blue icon, and a light-blue 2-pixel border with Radius
                        // 10.
                        btn.Style = UIStyle.Custom;
                        btn.FillColor = Color.White;
                        btn.FillColor2 = Color.White;
                        btn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        btn.ForeColor = Color.Black;
                        btn.ForeHoverColor = Color.Black;
                        btn.ForePressColor = Color.Black;
                        btn.ForeSelectedColor = Color.Black;
                        btn.SymbolColor = Color.FromArgb(18, 150, 219);
                        btn.SymbolHoverColor = Color.FromArgb(36, 165, 235);
                        btn.SymbolPressColor = Color.FromArgb(12, 130, 195);
                        btn.FillHoverColor = Color.FromArgb(245, 247, 250);
                        btn.FillPressColor = Color.FromArgb(233, 238, 243);
                        btn.FillSelectedColor = Color.FromArgb(233, 238, 243);
                        btn.Radius = 10;
                        btn.RectSize = 2;
                        btn.RectColor = Color.FromArgb(102, 178, 255);
                        btn.RectHoverColor = Color.FromArgb(102, 178, 255);
                        btn.RectPressColor = Color.FromArgb(102, 178, 255);
                    }
                }
                #endregion

                #region 其他界面普通按钮设置
                // Plain UIButtons on every form except Form_checkUser get a white fill, black text
                // in every state, Radius 10, a 2-pixel border and a hand cursor. The border color
                // itself is left as it was.
                var uiButton = GetAllControls<UIButton>(parent);
                foreach (var btn in uiButton)
                {
                    if (btn is UISymbolButton)
                    {
                        // 跳过带图标按钮，已经单独设置好了
                    }
                    else
                    {
                        btn.Cursor = Cursors.Hand;
                        btn.FillColor = Color.White;
                        btn.FillDisableColor = Color.FromArgb(240, 240, 240);
                        btn.FillHoverColor = Color.FromArgb(245, 247, 250);
                        btn.FillPressColor = Color.FromArgb(233, 238, 243);
                        btn.FillSelectedColor = Color.FromArgb(233, 238, 243);
                        btn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        btn.ForeColor = Color.Black;
                        btn.ForeHoverColor = Color.Black;
                        btn.ForePressColor = Color.Black;
                        btn.ForeSelectedColor = Color.Black;
                        btn.Radius = 10;
                        btn.RectSize = 2;
                        btn.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    }
                }
                #endregion

                #region 示波设置相关窗体设置
                // Same oscilloscope handling as in the SEW pass, so the channel colors and the two
                // forms' RefreshThemeColors calls happen under either theme.
                Form shiboForm = parent as Form;
                if (shiboForm != null && shiboForm.GetType().Name == "Form_oscilloscope")
                {
                    var checkboxes = GetAllControls<CheckBox>(parent);
                    foreach (var btn in checkboxes)
                    {
                        btn.BackColor = Color.Transparent;
                        switch (btn.Name)
                        {
                            case "checkBox_channel_1":
                                btn.ForeColor = Color.Blue;
                                break;
                            case "checkBox_channel_2":
                                btn.ForeColor = Color.Red;
                                break;
                            case "checkBox_channel_3":
                                btn.ForeColor = Color.Green;
                                break;
                            case "checkBox_channel_4":
                                btn.ForeColor = Color.Black;
                                break;
                            default:
                                btn.ForeColor = Color.Black;
                                break;
                        }
                    }
                    Form_oscilloscope Curform = parent as Form_oscilloscope;
                    if (Curform != null)
                    {
                        Curform.RefreshThemeColors();
                    }
                }
                if (parent != null && parent.GetType().Name == "Form_oscilloscope_setting_new")
                {
                    Form_oscilloscope_setting_new CurForm = parent as Form_oscilloscope_setting_new;
                    if (CurForm != null)
                    {
                        CurForm.RefreshThemeColors();
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Red fill that lightens on hover to (245, 70, 70) and darkens on press to (180, 30, 30),
        /// with white text and icon and no border. Selected, disabled and pressed text and icon
        /// colors are not set here, so they keep whatever the button had before.
        /// </summary>
        private static void ApplyAccentRedStyle(UISymbolButton btn)
        {
            btn.Style = UIStyle.Custom;
            btn.FillColor = Color.FromArgb(220, 50, 50);
            btn.FillColor2 = Color.FromArgb(220, 50, 50);
            btn.FillHoverColor = Color.FromArgb(245, 70, 70);
            btn.FillPressColor = Color.FromArgb(180, 30, 30);

            btn.ForeColor = Color.White;
            btn.ForeHoverColor = Color.White;
            btn.SymbolColor = Color.White;
            btn.SymbolHoverColor = Color.White;

            btn.RectColor = Color.Transparent;
            btn.RectHoverColor = Color.Transparent;
            btn.RectSize = 0;
        }

        /// <summary>
        /// 泛型方法：获取指定父控件下的所有控件
        /// </summary>
        public static List<T> GetAllControls<T>(Control parent) where T : Control
        {
            // Depth-first walk: each control is checked against T, then its own children are
            // searched. A match is therefore listed before any matches nested inside it, and
            // controls inside non-matching containers are still found. parent itself is never
            // included. For a form holding a Panel with two UIButtons, GetAllControls<UIButton>
            // returns both buttons, while GetAllControls<Panel> returns just the panel. parent
            // must not be null.
            var controls = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T t) controls.Add(t);
                if (c.HasChildren) controls.AddRange(GetAllControls<T>(c));
            }
            return controls;
        }

        /// <summary>
        /// Themes one control by its runtime type and visits each descendant once. The container
        /// cases (TabControl, GroupBox, the two layout panels and Panel) recurse into their
        /// children themselves, and the check after the switch recurses into any other control with
        /// children. The whole body sits in a try, so an exception stops only this control and its
        /// not-yet-visited descendants; siblings are still themed by the caller's loop.
        /// </summary>
        private static void ApplyControlThemeDefault(Control ctrl)
        {
            try
            {
                // Tag包含 "KeepColor" 则跳过
                if (ctrl.Tag != null && ctrl.Tag.ToString().Contains("KeepColor"))
                {
                    // The KeepColor tag protects only Labels and Buttons; any other control whose
                    // Tag contains KeepColor is themed as usual.
                    if (ctrl is Label || ctrl is Button) return;
                }
                // Case order matters: FlowLayoutPanel and TableLayoutPanel derive from Panel, so
                // their cases must come before the Panel case to be reached.
                switch (ctrl)
                {
                    case Label label:
                        HandleLabelDefault(label);
                        break;
                    case UITextBox uiTextBox:
                        // Sunny.UI text boxes get font, spacing and alignment settings but no
                        // colors, and their Watermark is cleared.
                        uiTextBox.Cursor = Cursors.IBeam;
                        uiTextBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        uiTextBox.Margin = new Padding(4, 5, 4, 5);
                        uiTextBox.MinimumSize = new Size(1, 16);
                        uiTextBox.Padding = new Padding(5);
                        uiTextBox.ShowText = false;
                        uiTextBox.TextAlignment = ContentAlignment.MiddleLeft;
                        uiTextBox.Watermark = "";
                        break;
                    case UIComboBox uiComboBox:
                        uiComboBox.FillColor = Color.White;
                        uiComboBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        uiComboBox.ItemHoverColor = Color.FromArgb(155, 200, 255);
                        uiComboBox.ItemSelectForeColor = Color.FromArgb(235, 243, 255);
                        uiComboBox.Margin = new Padding(4, 5, 4, 5);
                        uiComboBox.MinimumSize = new Size(63, 0);
                        uiComboBox.Padding = new Padding(0, 0, 30, 2);
                        uiComboBox.SymbolSize = 24;
                        uiComboBox.TextAlignment = ContentAlignment.MiddleLeft;
                        uiComboBox.Watermark = "";
                        break;
                    case TextBox textBox:
                        textBox.BackColor = Color.White;
                        textBox.ForeColor = Color.Black;
                        // Text boxes on Form_communication and Form_funcArea have no border; text
                        // boxes everywhere else get a 3D border.
                        if (textBox.FindForm()?.GetType().Name == "Form_communication" || textBox.FindForm()?.GetType().Name == "Form_funcArea")
                        {
                            textBox.BorderStyle = BorderStyle.None;
                        }
                        else
                        {
                            textBox.BorderStyle = BorderStyle.Fixed3D;
                        }
                        break;
                    case ComboBox comboBox:
                        comboBox.BackColor = Color.White;
                        comboBox.ForeColor = Color.Black;
                        comboBox.FlatStyle = FlatStyle.Standard;
                        break;
                    case DataGridView dataGrid:
                        dataGrid.BackColor = DefaultTheme.GridBackground;
                        dataGrid.BackgroundColor = DefaultTheme.GridBackground;
                        dataGrid.ForeColor = DefaultTheme.GridForeground;
                        dataGrid.GridColor = DefaultTheme.GridLines;
                        // The header colors below take effect only with EnableHeadersVisualStyles
                        // off; with visual styles on, WinForms draws column headers in the system
                        // style.
                        dataGrid.EnableHeadersVisualStyles = false;
                        dataGrid.ColumnHeadersDefaultCellStyle.BackColor = DefaultTheme.GridHeaderBackground;
                        dataGrid.ColumnHeadersDefaultCellStyle.ForeColor = DefaultTheme.GridHeaderForeground;
                        dataGrid.RowsDefaultCellStyle.ForeColor = DefaultTheme.GridForeground;
                        dataGrid.AlternatingRowsDefaultCellStyle.BackColor = DefaultTheme.GridAlternateBackground;
                        // Each existing row gets its own background from GetDataGridViewColor(i),
                        // which outranks the alternating-row color set above. This loop colors
                        // only the rows present at the time it runs.
                        for (int i = 0; i < dataGrid.Rows.Count; i++)
                        {
                            dataGrid.Rows[i].DefaultCellStyle.BackColor = CommonField.cf.funcBase.GetDataGridViewColor(i);
                        }
                        break;
                    case ListBox listBox:
                        listBox.BackColor = DefaultTheme.GridBackground;
                        listBox.ForeColor = DefaultTheme.GridForeground;
                        break;
                    case TreeView treeView:
                        treeView.BackColor = DefaultTheme.TreeBackground;
                        treeView.ForeColor = DefaultTheme.TreeForeground;
                        treeView.LineColor = Color.Gray;
                        break;
                    // TabPages are themed, and their children recursed, directly here rather than
                    // through the Panel case, even though TabPage derives from Panel.
                    case TabControl tabControl:
                        tabControl.BackColor = DefaultTheme.NavBackground;
                        tabControl.ForeColor = DefaultTheme.NavForeground;
                        foreach (TabPage tabPage in tabControl.TabPages)
                        {
                            tabPage.BackColor = DefaultTheme.FormBackground;
                            tabPage.ForeColor = DefaultTheme.StatusForeground;
                            foreach (Control child in tabPage.Controls)
                            {
                                ApplyControlThemeDefault(child);
                            }
                        }
                        break;
                    case GroupBox groupBox:
                        groupBox.ForeColor = DefaultTheme.StatusForeground;
                        foreach (Control child in groupBox.Controls)
                        {
                            ApplyControlThemeDefault(child);
                        }
                        break;
                    // The background depends on the form's type name and the panel's name. The
                    // Form_funcArea and Form_checkUser/FormUpdate branches recurse and leave the
                    // case themselves. On Form_oscilloscope, the panel keeps its color and only
                    // its children are themed. All remaining branches fall through to the shared
                    // recursion at the end of the case.
                    case FlowLayoutPanel flowPanel:
                        // 获取当前窗体
                        Form parentForm = flowPanel.FindForm();
                        if (parentForm != null && parentForm.GetType().Name == "Form_funcArea")
                        {
                            if (flowPanel.Name == "flowLayoutPanel1")
                            {
                                flowPanel.BackColor = Color.FromArgb(185, 209, 234);
                            }
                            else
                            {
                                flowPanel.BackColor = DefaultTheme.NavBackground;
                            }
                            // 应用主题到子控件
                            foreach (Control child in flowPanel.Controls)
                            {
                                ApplyControlThemeDefault(child);
                            }
                            break;
                        }
                        else if (parentForm != null && (parentForm.GetType().Name == "Form_checkUser" || parentForm.GetType().Name == "FormUpdate"))
                        {
                            flowPanel.BackColor = DefaultTheme.PanelBackground;
                            // 应用主题到子控件
                            foreach (Control child in flowPanel.Controls)
                            {
                                ApplyControlThemeDefault(child);
                            }
                            break;
                        }
                        else if (parentForm != null && parentForm.GetType().Name == "Form_oscilloscope")
                        {
                            foreach (Control child in flowPanel.Controls)
                            {
                                ApplyControlThemeDefault(child);
                            }
                            return;
                        }
                        else if (parentForm != null && parentForm.GetType().Name == "Form_communication")
                        {
                            // On Form_communication, flowLayoutPanel2 and flowLayoutPanel6 use the
                            // same system color as the numbered buttons styled in the special
                            // pass; the other flow panels on that form are white.
                            if (flowPanel.Name == "flowLayoutPanel2" || flowPanel.Name == "flowLayoutPanel6")
                            {
                                flowPanel.BackColor = SystemColors.InactiveBorder;
                            }
                            else
                            {
                                flowPanel.BackColor = DefaultTheme.NavBackground;
                            }
                        }
                        else if (parentForm != null && parentForm.GetType().Name == "MainForm")
                        {
                            // On MainForm, flowLayoutPanel2 gets ActiveCaption, the color
                            // ApplyDefaultTheme gives the form; flowLayoutPanel1 is white, and any
                            // other flow panel gets DefaultTheme.FormBackground.
                            if (flowPanel.Name == "flowLayoutPanel2")
                            {
                                flowPanel.BackColor = SystemColors.ActiveCaption;
                            }
                            else if (flowPanel.Name == "flowLayoutPanel1")
                            {
                                flowPanel.BackColor = DefaultTheme.NavBackground;
                            }
                            else
                            {
                                flowPanel.BackColor = DefaultTheme.FormBackground;
                            }
                        }
                        else
                        {
                            flowPanel.BackColor = DefaultTheme.FormBackground;
                        }

                        // 应用主题到子控件
                        foreach (Control child in flowPanel.Controls)
                        {
                            ApplyControlThemeDefault(child);
                        }
                        break;
                    case TableLayoutPanel tableLayoutPanel:
                        // 获取表格所在窗体
                        Form parentForms = tableLayoutPanel.FindForm();
                        // On Form_communication, the three named table panels are transparent so
                        // the color behind them shows, and the rest use
                        // DefaultTheme.FormBackground. The five forms tested next use the
                        // light-blue PanelBackground.
                        if (parentForms != null && parentForms.GetType().Name == "Form_communication")
                        {
                            if (tableLayoutPanel.Name == "tableLayoutPanel1")
                            {
                                tableLayoutPanel.BackColor = Color.Transparent;
                            }
                            else if (tableLayoutPanel.Name == "tableLayoutPanel2" || tableLayoutPanel.Name == "tableLayoutPanel3")
                            {
                                tableLayoutPanel.BackColor = Color.Transparent;
                            }
                            else
                            {
                                tableLayoutPanel.BackColor = DefaultTheme.FormBackground;
                            }
                        }
                        else if (parentForms != null && (parentForms.GetType().Name == "FormSetting" || parentForms.GetType().Name == "Form_selectDev" || parentForms.GetType().Name == "FormUpdate" || parentForms.GetType().Name == "Form_checkUser" || parentForms.GetType().Name == "BaseMessageBox"))
                        {
                            tableLayoutPanel.BackColor = DefaultTheme.PanelBackground;
                        }
                        else
                        {
                            tableLayoutPanel.BackColor = DefaultTheme.FormBackground;
                        }
                        // 递归应用主题到子控件
                        foreach (Control child in tableLayoutPanel.Controls)
                        {
                            ApplyControlThemeDefault(child);
                        }
                        break;
                    // Reached only for Panels that are not flow or table layout panels. On
                    // Form_oscilloscope, the panel keeps its color and only its children are
                    // themed.
                    case Panel panel:
                        // 获取当前窗体
                        Form parentPanels = panel.FindForm();
                        if (parentPanels != null && parentPanels.GetType().Name == "Form_oscilloscope")
                        {
                            // 递归应用主题到子控件
                            foreach (Control child in panel.Controls)
                            {
                                ApplyControlThemeDefault(child);
                            }
                            return;
                        }
                        if (parentPanels != null && parentPanels.GetType().Name == "MainForm")
                        {
                            // 状态栏容器、树窗口、监视窗口
                            if (panel.Name == "panel_state_bar" || panel.Name == "panel_tree_view" || panel.Name == "panel_monitor")
                            {
                                panel.BackColor = DefaultTheme.NavBackground;
                            }
                            else
                            {
                                panel.BackColor = DefaultTheme.FormBackground;
                            }
                        }
                        else if (parentPanels != null && parentPanels.GetType().Name == "Form_communication")
                        {
                            // panel1_ and panel2_ are name prefixes, so panel1_1, panel2_3 and
                            // similar names all match.
                            if (panel.Name.StartsWith("panel1_") || panel.Name.StartsWith("panel2_"))
                            {
                                panel.BackColor = SystemColors.InactiveBorder;
                            }
                            else if (panel.Name == "panel_self_learn")
                            {
                                panel.BackColor = Color.FromArgb(244, 247, 252);
                            }
                            else
                            {
                                panel.BackColor = DefaultTheme.FormBackground;
                            }
                        }
                        else
                        {
                            // On other forms, the name decides. A name containing header, nav or
                            // top in any letter case, or exactly panel_state_bar, gets the white
                            // navigation color. panel_TopBar matches through ToLower, and so does
                            // panel_stop, because it contains top.
                            if (panel.Name.ToLower().Contains("header") || panel.Name.ToLower().Contains("nav") || panel.Name.ToLower().Contains("top") || panel.Name == "panel_state_bar")
                            {
                                panel.BackColor = DefaultTheme.NavBackground;
                            }
                            else
                            {
                                panel.BackColor = DefaultTheme.FormBackground;
                            }
                        }

                        foreach (Control child in panel.Controls)
                        {
                            ApplyControlThemeDefault(child);
                        }
                        break;
                    case RichTextBox richTextBox:
                        richTextBox.BackColor = Color.White;
                        richTextBox.ForeColor = Color.Black;
                        richTextBox.BorderStyle = BorderStyle.FixedSingle;
                        break;
                }
                // These five container types already recursed, or chose not to, in their own
                // cases, so they are excluded here; without this check their children would be
                // themed twice. Every other control with children, such as a UserControl, is
                // recursed here.
                if (!(ctrl is TabControl) && !(ctrl is GroupBox) && !(ctrl is TableLayoutPanel) && !(ctrl is FlowLayoutPanel) && !(ctrl is Panel))
                {
                    if (ctrl.HasChildren)
                    {
                        foreach (Control child in ctrl.Controls)
                        {
                            ApplyControlThemeDefault(child);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplyControlThemeDefault 错误：" + ex.Message);
            }
        }

        /// <summary>
        /// SEW counterpart of ApplyControlThemeDefault with the same traversal. The container cases
        /// recurse themselves, the check after the switch recurses everything else, and a try
        /// around the body confines an exception to this control's subtree. Unlike the default
        /// version, it has cases for CheckBox, RadioButton and ProgressBar but none for UITextBox
        /// or UIComboBox. Panel colors are delegated to HandleFlowLayoutPanelSEW and
        /// HandlePanelSEW.
        /// </summary>
        private static void ApplyControlThemeSEW(Control ctrl)
        {
            try
            {
                // Tag包含 "KeepColor" 则跳过
                if (ctrl.Tag != null && ctrl.Tag.ToString().Contains("KeepColor"))
                {
                    if (ctrl is Label || ctrl is Button) return;
                }
                switch (ctrl)
                {
                    case Label label:
                        HandleLabelSEW(label);
                        break;
                    case CheckBox checkBox:
                        checkBox.ForeColor = SEWTheme.StatusForeground;
                        checkBox.BackColor = Color.Transparent;
                        break;
                    case RadioButton radioButton:
                        radioButton.ForeColor = SEWTheme.StatusForeground;
                        radioButton.BackColor = Color.Transparent;
                        break;
                    case TextBox textBox:
                        textBox.BackColor = SEWTheme.GridBackground;
                        textBox.ForeColor = SEWTheme.GridForeground;
                        break;
                    case ComboBox comboBox:
                        comboBox.BackColor = SEWTheme.GridBackground;
                        comboBox.ForeColor = SEWTheme.GridForeground;
                        break;
                    case DataGridView dataGrid:
                        dataGrid.BackColor = SEWTheme.GridBackground;
                        dataGrid.BackgroundColor = SEWTheme.GridBackground;
                        dataGrid.ForeColor = SEWTheme.GridForeground;
                        dataGrid.GridColor = SEWTheme.GridLines;
                        dataGrid.EnableHeadersVisualStyles = false;
                        dataGrid.ColumnHeadersDefaultCellStyle.BackColor = SEWTheme.GridHeaderBackground;
                        dataGrid.ColumnHeadersDefaultCellStyle.ForeColor = SEWTheme.GridHeaderForeground;
                        dataGrid.RowsDefaultCellStyle.ForeColor = SEWTheme.GridForeground;
                        dataGrid.AlternatingRowsDefaultCellStyle.BackColor = SEWTheme.GridAlternateBackground;
                        //按照索引设置每行背景色
                        for (int i = 0; i < dataGrid.Rows.Count; i++)
                        {
                            dataGrid.Rows[i].DefaultCellStyle.BackColor = CommonField.cf.funcBase.GetDataGridViewColor(i);
                        }
                        break;
                    case ListBox listBox:
                        listBox.BackColor = SEWTheme.GridBackground;
                        listBox.ForeColor = SEWTheme.GridForeground;
                        break;
                    case TreeView treeView:
                        treeView.BackColor = SEWTheme.TreeBackground;
                        treeView.ForeColor = SEWTheme.TreeForeground;
                        break;
                    case TabControl tabControl:
                        tabControl.BackColor = SEWTheme.NavBackground;
                        tabControl.ForeColor = SEWTheme.NavForeground;
                        foreach (TabPage tabPage in tabControl.TabPages)
                        {
                            tabPage.BackColor = SEWTheme.FormBackground;
                            tabPage.ForeColor = SEWTheme.StatusForeground;
                            foreach (Control child in tabPage.Controls)
                            {
                                ApplyControlThemeSEW(child);
                            }
                        }
                        break;
                    case GroupBox groupBox:
                        groupBox.ForeColor = SEWTheme.StatusForeground;
                        foreach (Control child in groupBox.Controls)
                        {
                            ApplyControlThemeSEW(child);
                        }
                        break;
                    case TableLayoutPanel tableLayoutPanel:
                        tableLayoutPanel.BackColor = SEWTheme.FormBackground;
                        foreach (Control child in tableLayoutPanel.Controls)
                        {
                            ApplyControlThemeSEW(child);
                        }
                        break;
                    case FlowLayoutPanel flowPanel:
                        // HandleFlowLayoutPanelSEW sets only the panel's own BackColor; the
                        // children are themed by the loop that follows.
                        HandleFlowLayoutPanelSEW(flowPanel);
                        // 应用主题到子控件
                        foreach (Control child in flowPanel.Controls)
                        {
                            ApplyControlThemeSEW(child);
                        }
                        break;
                    case Panel panel:
                        // HandlePanelSEW colors the panel and, for a state bar, also styles its
                        // children through SetStatusBarChildThemeSEW. The loop below then runs
                        // ApplyControlThemeSEW over the same children, so labels in a state bar
                        // also pass through HandleLabelSEW afterwards.
                        HandlePanelSEW(panel);
                        foreach (Control child in panel.Controls)
                        {
                            ApplyControlThemeSEW(child);
                        }
                        break;
                    case ProgressBar progressBar:
                        progressBar.Style = ProgressBarStyle.Continuous;
                        break;
                    case RichTextBox richTextBox:
                        richTextBox.BackColor = Color.FromArgb(40, 50, 60);
                        richTextBox.ForeColor = Color.White;
                        richTextBox.BorderStyle = BorderStyle.FixedSingle;
                        break;
                }
                // 只有非特殊容器控件（TableLayoutPanel/FlowLayoutPanel/Panel）才递归处理其子控件
                if (!(ctrl is TabControl) && !(ctrl is GroupBox) && !(ctrl is TableLayoutPanel) && !(ctrl is FlowLayoutPanel) && !(ctrl is Panel))
                {
                    if (ctrl.HasChildren)
                    {
                        foreach (Control child in ctrl.Controls)
                        {
                            ApplyControlThemeSEW(child);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplyControlThemeSEW 错误：" + ex.Message);
            }
        }

        /// <summary>
        /// Rules are checked in order, and the first match wins: the two title labels, the
        /// connection status label, the two warning labels, then any label whose Text contains 导航,
        /// 监视, 功能 or 窗口, and finally all other labels. Because the title rule matches on Text
        /// rather than Name, which labels count as titles depends on the text currently shown.
        /// </summary>
        private static void HandleLabelDefault(Label label)
        {
            // 标题窗体专用处理
            if (label.Name == "titleLabel_right" || label.Name == "titleLabel_left")
            {
                label.BackColor = SystemColors.GradientActiveCaption;
                label.Dock = DockStyle.Top;
                label.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                label.ForeColor = SystemColors.ActiveCaptionText;
                label.Location = new Point(0, 0);
                label.Margin = new Padding(0);
                label.Size = new Size(236, 30);
                label.TabIndex = 1;
                label.TextAlign = ContentAlignment.MiddleCenter;
            }
            // 连接状态标签专用处理
            else if (label.Name == "label_conn_status_show")
            {
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Padding = new Padding(8, 0, 8, 0);
                label.AutoSize = true;
                label.Font = new Font(label.Font.FontFamily, label.Font.Size, FontStyle.Regular);
                // The connection state is read from the label text. If it contains the current
                // language's Connected_show text, the label is green on pale green; otherwise it
                // is red on pale red.
                BaseLanguage CurLanguage = cf.dict_language[cf.User.language_name];
                bool connStatus = label.Text.Contains(CurLanguage.GetProperty("Connected_show"));
                if (connStatus)
                {
                    label.BackColor = Color.FromArgb(212, 242, 227);
                    label.ForeColor = Color.FromArgb(0, 100, 0);
                }
                else
                {
                    label.BackColor = Color.FromArgb(248, 215, 218);
                    label.ForeColor = Color.Red;
                }
            }
            // 报警标签容器专用处理
            else if (label.Name == "label_warn"
                  || label.Name == "label_warn_info")
            {
                label.BackColor = Color.Transparent;
                if (label.Name == "label_warn")
                {
                    label.ForeColor = Color.FromArgb(220, 50, 50);
                    // SEW prefixes the warning label with this icon and a space, and the default
                    // theme strips it again, so switching themes back and forth keeps at most one
                    // prefix.
                    string warningIcon = "⚠ ";
                    if (label.Text.StartsWith(warningIcon))
                    {
                        label.Text = label.Text.Substring(warningIcon.Length);
                    }
                    // The font keeps its current size and becomes regular. HandleLabelSEW adds 0.5
                    // pt when it makes the label bold, so a 9 pt label becomes 9.5 pt bold under
                    // SEW, stays 9.5 pt regular after switching back, and becomes 10 pt bold on
                    // the next switch to SEW.
                    label.Font = new Font(label.Font.FontFamily,
                                          label.Font.Size, // 保持原字体大小
                                          FontStyle.Regular); // Regular模式不加粗
                    label.Margin = new Padding(0, 0, 5, 0);
                }
                else if (label.Name == "label_warn_info")
                {
                    label.ForeColor = Color.Black;
                    label.Font = new Font(label.Font.FontFamily,
                                          label.Font.Size, // 保持原字体大小
                                          FontStyle.Regular); // Regular模式不加粗
                }
            }
            // 主界面左侧导航和右侧监视，报警参数等标题导航使用
            else if (label.Text.Contains("导航") || label.Text.Contains("监视") || label.Text.Contains("功能") || label.Text.Contains("窗口"))
            {
                label.BackColor = DefaultTheme.TitleBackground;
                label.ForeColor = DefaultTheme.TitleForeground;
            }
            else
            {
                label.BackColor = Color.Transparent;
                label.ForeColor = DefaultTheme.StatusForeground;
            }
        }

        /// <summary>
        /// Same rule order as HandleLabelDefault, minus the title and connection-status rules. A
        /// connection label inside a MainForm or MainEntrance state bar is styled by
        /// SetStatusBarChildThemeSEW. Labels in the last branch keep their back color and only get
        /// white text.
        /// </summary>
        private static void HandleLabelSEW(Label label)
        {
            // 报警标签容器专用处理（SEW样式）
            if (label.Name == "label_warn"
                || label.Name == "label_warn_info")
            {
                label.BackColor = Color.Transparent;
                if (label.Name == "label_warn")
                {
                    label.ForeColor = Color.FromArgb(255, 107, 107);
                    // 添加报警图标（SEW样式）
                    string warningIcon = "⚠ ";
                    // The prefix is added only when it is missing, so repeated SEW application
                    // does not stack icons.
                    if (!label.Text.StartsWith(warningIcon))
                    {
                        label.Text = warningIcon + label.Text;
                    }
                    // 文字相对图标的大小
                    if (!label.Font.Bold)
                    {
                        // The Bold check limits the +0.5 pt increase to one step per switch into
                        // SEW; an already bold label keeps its size.
                        label.Font = new Font(label.Font.FontFamily,
                                              label.Font.Size + 0.5f,
                                              FontStyle.Bold);
                    }
                    label.Margin = new Padding(0, 0, 5, 0);
                }
                else if (label.Name == "label_warn_info")
                {
                    label.ForeColor = Color.FromArgb(255, 220, 220);
                    label.Font = new Font(label.Font.FontFamily,
                          label.Font.Size, // 保持原字体大小
                          FontStyle.Regular); // Regular模式不加粗
                }
            }
            // 主界面左侧导航和右侧监视，报警参数等标题导航使用
            else if (label.Text.Contains("导航") || label.Text.Contains("监视") || label.Text.Contains("功能") || label.Text.Contains("窗口"))
            {
                label.BackColor = SEWTheme.TitleBackground;
                label.ForeColor = SEWTheme.TitleForeground;
            }
            else
            {
                label.ForeColor = SEWTheme.StatusForeground;
            }
        }
        /// <summary>
        /// Looks at every ancestor, not only the nearest Form, for a control whose type is named
        /// Form_com; if one is found, flowLayoutPanel1 takes the form background. Otherwise
        /// FindForm decides. On Form_communication, flowLayoutPanel2 gets the form background and
        /// other flow panels the navigation color. The four listed form types get a transparent
        /// panel. Everything else, including a panel with no form, gets the navigation color.
        /// </summary>
        private static void HandleFlowLayoutPanelSEW(FlowLayoutPanel flowPanel)
        {
            // 查找窗体层级中是否存在 "Form_com"
            bool existFormCom = false;
            for (Control tempControl = flowPanel.Parent; tempControl != null; tempControl = tempControl.Parent)
            {
                if (tempControl.GetType().Name == "Form_com")
                {
                    existFormCom = true;
                    break;
                }
            }
            if (existFormCom && flowPanel.Name == "flowLayoutPanel1")
            {
                flowPanel.BackColor = SEWTheme.FormBackground;
            }
            else
            {
                Form parentForm = flowPanel.FindForm();
                if (parentForm != null)
                {
                    if (parentForm.GetType().Name == "Form_communication")
                    {
                        if (flowPanel.Name == "flowLayoutPanel2")
                        {
                            flowPanel.BackColor = SEWTheme.FormBackground;
                        }
                        else
                        {
                            flowPanel.BackColor = SEWTheme.NavBackground;
                        }
                    }
                    else if (parentForm.GetType().Name == "FormUpdate" || parentForm.GetType().Name == "Form_selectDev" || parentForm.GetType().Name == "Form_checkUser" || parentForm.GetType().Name == "BaseDataGridView")
                    {
                        flowPanel.BackColor = Color.Transparent;
                    }
                    else
                        flowPanel.BackColor = SEWTheme.NavBackground;
                }
                else
                {
                    flowPanel.BackColor = SEWTheme.NavBackground;
                }
            }
        }

        /// <summary>
        /// On Form_communication, panels with a panel1_ prefix and panel2_1 take the form
        /// background and return early. On MainForm or MainEntrance, panel_state_bar takes it and
        /// has its children styled for the status bar. All other panels fall through to name rules
        /// shared by every form. So panel1_1 is FormBackground on Form_communication but
        /// NavBackground on any other form, while a panel named panel3 is transparent everywhere.
        /// </summary>
        private static void HandlePanelSEW(Panel panel)
        {
            Form parentForm = panel.FindForm();
            string type = parentForm?.GetType().Name;
            //对于内部的窗体使用 顶部导航功能区、左侧导航、以及表格右侧或者下侧的背景
            if (type == "Form_communication")
            {
                if (panel.Name.StartsWith("panel1_"))
                {
                    panel.BackColor = SEWTheme.FormBackground;
                    if (panel.Name == "panel_state_bar")
                    {
                        foreach (Control child in panel.Controls)
                        {
                            SetStatusBarChildThemeSEW(child);
                        }
                    }
                    return;
                }
                else if (panel.Name == "panel2_1")
                {
                    panel.BackColor = SEWTheme.FormBackground;
                    return;
                }
            }
            if (type == "MainForm" || type == "MainEntrance")
            {
                if (panel.Name == "panel_state_bar")
                {
                    panel.BackColor = SEWTheme.FormBackground;
                    foreach (Control child in panel.Controls)
                    {
                        SetStatusBarChildThemeSEW(child);
                    }
                    return;
                }
            }
            if (panel.Name == "panel2_1")
            {
                panel.BackColor = SEWTheme.FormBackground;
            }
            else if (panel.Name == "panel1_1" || panel.Name == "panel1_3_1")
            {
                panel.BackColor = SEWTheme.NavBackground;
            }
            else
            {
                panel.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Recursively styles everything inside a status bar. Labels get white text on a
        /// transparent background, nested FlowLayoutPanels become transparent, and any other
        /// container is only walked through. The language entry is looked up on every call,
        /// including for controls that are not labels.
        /// </summary>
        private static void SetStatusBarChildThemeSEW(Control ctrl)
        {
            string CurLanguage = cf.User.language_name;
            BaseLanguage lang = CommonField.cf.dict_language[CurLanguage];
            if (ctrl is Label label)
            {
                label.BackColor = Color.Transparent;
                label.ForeColor = Color.White;
                if (label.Name == "label_conn_status_show")
                {
                    Language.Chinese currentLanguage = cf.User.language;
                    // The connection state is decided as in HandleLabelDefault, from whether the
                    // text contains the current language's Connected_show text. Connected shows
                    // dark text on teal-green; anything else shows dark red text on orange.
                    bool connStatus = label.Text.Contains(lang.GetProperty("Connected_show"));
                    if (connStatus)
                    {
                        label.BackColor = Color.FromArgb(0, 180, 140);
                        label.ForeColor = Color.FromArgb(20, 35, 50);
                    }
                    else
                    {
                        label.BackColor = Color.FromArgb(255, 140, 50);
                        label.ForeColor = Color.FromArgb(160, 20, 20);
                    }
                    label.AutoSize = true;
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    label.Padding = new Padding(8, 0, 8, 0);
                    // This Font constructor keeps the family and size and changes only the style,
                    // so repeated calls stay bold without growing.
                    label.Font = new Font(label.Font, FontStyle.Bold);
                    label.Invalidate();
                }
            }
            else if (ctrl is FlowLayoutPanel panel)
            {
                panel.BackColor = Color.Transparent;
                foreach (Control child in panel.Controls)
                {
                    SetStatusBarChildThemeSEW(child);
                }
            }
            else if (ctrl.HasChildren)
            {
                foreach (Control child in ctrl.Controls)
                {
                    SetStatusBarChildThemeSEW(child);
                }
            }
        }

        #region 为按钮生成新图片
        /// <summary>
        /// 将图像转化为单色图像
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="targetColor"></param>
        /// <returns></returns>
        private static Image ConvertImageToColor(Image originalImage, Color targetColor)
        {
            // Returns null for a null image; otherwise it returns a new Bitmap that the caller
            // owns, and the original is only read.
            if (originalImage == null)
                return null;

            // new Bitmap(width, height) uses 32-bit ARGB, so the copy keeps per-pixel transparency
            // whatever the source format.
            Bitmap result = new Bitmap(originalImage.Width, originalImage.Height);

            // 仅'一次性'使用
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(originalImage, 0, 0);
            }

            // 像素处理
            for (int x = 0; x < result.Width; x++)
            {
                for (int y = 0; y < result.Height; y++)
                {
                    Color pixelColor = result.GetPixel(x, y);
                    // Only the color channels are replaced; alpha is kept, so soft edges stay
                    // soft. With white as the target, a pixel (A=128, R=10, G=20, B=30) becomes
                    // (128, 255, 255, 255), and a fully transparent pixel is skipped. GetPixel
                    // runs once per pixel, which is 1024 calls for a 32×32 icon.
                    if (pixelColor.A > 0)
                    {
                        result.SetPixel(x, y, Color.FromArgb(
                            pixelColor.A,
                            targetColor.R,
                            targetColor.G,
                            targetColor.B));
                    }
                }
            }
            return result;
        }
        #endregion
        #endregion
    }
}
