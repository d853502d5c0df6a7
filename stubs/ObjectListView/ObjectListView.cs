// Stand-in for the outside library ObjectListView (namespace BrightIdeasSoftware), which is not
// available here. Written from this program's callers (FuncBase.cs, MainForm.Designer.cs,
// CommunicationManager.cs, MyControls.2.cs): a ListView whose rows are objects and whose cells
// show the member of each row object named by the column's aspect name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Details-view ListView filled from a list of row objects.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        public ObjectListView()
        {
            View = View.Details;
        }

        /// <summary>
        /// When set, every second row (from SetObjects on) gets AlternateRowBackColor.
        /// </summary>
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; } = Color.Empty;

        /// <summary>
        /// Kept only: this stand-in has no cell editing and shows no groups.
        /// </summary>
        public bool CellEditUseWholeCell { get; set; }
        public bool HasCollapsibleGroups { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Replaces all rows with one OLVListItem per object of the collection (null clears).
        /// </summary>
        public void SetObjects(IEnumerable collection)
        {
            BeginUpdate();
            Items.Clear();
            if (collection != null)
            {
                foreach (object row in collection)
                {
                    OLVListItem item = new OLVListItem(row);
                    FillItem(item);
                    if (UseAlternatingBackColors && Items.Count % 2 == 1)
                        item.BackColor = AlternateRowBackColor;
                    Items.Add(item);
                }
            }
            EndUpdate();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        /// <summary>
        /// Reads again the cells of the rows showing these objects. Callable from any thread.
        /// </summary>
        public void RefreshObjects(IList model_objects)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IList>(RefreshObjects), model_objects);
                return;
            }
            BeginUpdate();
            foreach (OLVListItem item in Items)
            {
                if (model_objects.Contains(item.RowObject))
                    FillItem(item);
            }
            EndUpdate();
        }

        /// <summary>
        /// Sizes each column to its widest cell or its header, whichever is wider.
        /// </summary>
        public void AutoResizeColumns()
        {
            foreach (ColumnHeader column in Columns)
            {
                int width = TextRenderer.MeasureText(column.Text, Font).Width;
                foreach (ListViewItem item in Items)
                {
                    if (column.Index < item.SubItems.Count)
                        width = Math.Max(width, TextRenderer.MeasureText(item.SubItems[column.Index].Text, Font).Width);
                }
                if (column.Index == 0 && CheckBoxes)
                    width += 20;
                column.Width = width + 12;
            }
        }

        private void FillItem(OLVListItem item)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column == null ? "" : column.GetStringValue(item.RowObject);
                if (i == 0)
                    item.Text = text;
                else if (i < item.SubItems.Count)
                    item.SubItems[i].Text = text;
                else
                    item.SubItems.Add(text);
            }
        }
    }

    /// <summary>
    /// Column showing the public field or property named AspectName of each row object.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn(string title, string aspect_name)
        {
            Text = title;
            AspectName = aspect_name;
        }

        public string AspectName { get; set; }

        internal string GetStringValue(object row)
        {
            if (row == null || string.IsNullOrEmpty(AspectName))
                return "";
            Type type = row.GetType();
            object value = null;
            FieldInfo field = type.GetField(AspectName, BindingFlags.Instance | BindingFlags.Public);
            if (field != null)
                value = field.GetValue(row);
            else
            {
                PropertyInfo property = type.GetProperty(AspectName, BindingFlags.Instance | BindingFlags.Public);
                if (property != null)
                    value = property.GetValue(row, null);
            }
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>
    /// Row of an ObjectListView; RowObject is the object it shows.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object row_object)
        {
            RowObject = row_object;
        }

        public object RowObject { get; set; }
    }
}
