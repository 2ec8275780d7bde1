// Stand-in for the grid control suite (the commercial grid the client's framework builds on): a GridControl that shows
// its DataSource's rows in a read-only DataGridView, one column per browsable property of the row type, and the views,
// columns and event arguments the project uses.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView grid;
        private object dataSource;
        private IList rows;
        private Type rowType;

        public GridControl()
        {
            // Cells are read-only here, while a DevExpress GridView lets cells be edited unless
            // its OptionsBehavior.Editable is turned off.
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, VirtualMode = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = SystemColors.Window,
            };
            grid.CellValueNeeded += (s, e) => e.Value = GetCellValue(e.RowIndex, Column(e.ColumnIndex)?.Property);
            grid.CellFormatting += OnCellFormatting;
            grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(grid);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                rows = value as IList ?? (value as IEnumerable)?.Cast<object>().ToList();
                Type type = value == null ? null : ListBindingHelper.GetListItemType(value);
                if (type == typeof(object) && rows != null && rows.Count > 0 && rows[0] != null)
                {
                    type = rows[0].GetType();
                }
                if (type != rowType)
                {
                    BuildColumns(type);
                }
                RefreshRows();
            }
        }

        public BaseView MainView { get; set; }
        /// <summary>
        /// Stored but never read, so a disabled grid looks the same here, while in DevExpress this
        /// chooses whether a disabled control is painted greyed out.
        /// </summary>
        public bool UseDisabledStatePainter { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();

        // Makes the column of one property; subclasses read their own column attributes here.
        protected virtual GridColumn CreateColumn(PropertyInfo property)
        {
            string caption = property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name;
            return new GridColumn(property, caption);
        }

        private void BuildColumns(Type type)
        {
            rowType = type;
            grid.RowCount = 0;
            grid.Columns.Clear();
            if (type == null)
            {
                return;
            }
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || !(p.GetCustomAttribute<BrowsableAttribute>()?.Browsable ?? true))
                {
                    continue;
                }
                GridColumn column = CreateColumn(p);
                // Columns do not sort on a header click here, while a DevExpress grid sorts on a
                // header click by default.
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.FieldName, HeaderText = column.Caption, Width = column.Width, Tag = column,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            }
        }

        // Re-reads the row count and repaints, so every visible cell's value is read again.
        internal void RefreshRows()
        {
            if (grid.InvokeRequired)
            {
                grid.BeginInvoke(new Action(RefreshRows));
                return;
            }
            int count = grid.ColumnCount == 0 || rows == null ? 0 : rows.Count;
            if (grid.RowCount != count)
            {
                grid.RowCount = count;
            }
            grid.Invalidate();
        }

        internal int FocusedRow => grid.CurrentCellAddress.Y;

        internal object GetRow(int rowHandle)
        {
            return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        internal object GetCellValue(int rowHandle, PropertyInfo property)
        {
            object row = GetRow(rowHandle);
            return row == null || property == null ? null : property.GetValue(row);
        }

        internal bool IsRowAt(Point point)
        {
            DataGridView.HitTestInfo hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            return hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader);
        }

        private GridColumn Column(int index) => index >= 0 && index < grid.ColumnCount ? grid.Columns[index].Tag as GridColumn : null;

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = Column(e.ColumnIndex);
            if (column == null || e.RowIndex < 0)
            {
                return;
            }
            // Only numeric values take FormatString here, so a DateTime keeps its default text,
            // whereas a DevExpress column's DisplayFormat can format dates too.
            if (column.FormatString != null && e.Value is IConvertible value
                && value.GetTypeCode() >= TypeCode.SByte && value.GetTypeCode() <= TypeCode.Decimal)
            {
                e.Value = string.Format(CultureInfo.CurrentCulture, column.FormatString, value);
                e.FormattingApplied = true;
            }
            if (MainView is GridView view)
            {
                string text = Convert.ToString(e.Value, CultureInfo.CurrentCulture);
                var display = new CustomColumnDisplayTextEventArgs(e.RowIndex, column, text);
                view.RaiseCustomColumnDisplayText(display);
                if (display.DisplayText != text)
                {
                    e.Value = display.DisplayText;
                    e.FormattingApplied = true;
                }
                // Only Font and ForeColor reach the cell here, while a DevExpress AppearanceObject
                // also carries the back colour and more, which handlers can set.
                var appearance = new AppearanceObject { Font = e.CellStyle.Font, ForeColor = e.CellStyle.ForeColor };
                view.RaiseRowCellStyle(new RowCellStyleEventArgs(e.RowIndex, column, appearance));
                e.CellStyle.Font = appearance.Font;
                e.CellStyle.ForeColor = appearance.ForeColor;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public GridColumn(PropertyInfo property, string caption)
        {
            Property = property;
            Caption = caption;
        }

        internal PropertyInfo Property { get; }
        public string FieldName => Property.Name;
        public string Caption { get; }
        public int Width { get; set; } = 100;
        // Composite format such as "{0:N2}", applied to numeric cell values.
        public string FormatString { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void RefreshData()
        {
            GridControl?.RefreshRows();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, string displayText)
        {
            RowHandle = rowHandle;
            Column = column;
            DisplayText = displayText;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public enum ShowFilterPanelMode { Never }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridView : BaseView
    {
        /// <summary>
        /// Read-only here, unlike DevExpress, where setting it moves the focus, and with no current
        /// cell this gives -1, not DevExpress's GridControl.InvalidRowHandle.
        /// </summary>
        public int FocusedRowHandle => GridControl?.FocusedRow ?? -1;
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public object GetRow(int rowHandle) => GridControl?.GetRow(rowHandle);

        // Reads any public property of the row, browsable or not.
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GridControl?.GetCellValue(rowHandle, GetRow(rowHandle)?.GetType().GetProperty(fieldName));
        }

        // pt is in the grid control's client coordinates.
        public GridHitInfo CalcHitInfo(Point pt) => new GridHitInfo(GridControl != null && GridControl.IsRowAt(pt));

        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) => RowCellStyle?.Invoke(this, e);
        internal void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e) => CustomColumnDisplayText?.Invoke(this, e);
    }

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only InRow is reported here, while DevExpress's GridHitInfo also gives the row handle, the
    /// column and the kind of hit.
    /// </summary>
    public class GridHitInfo
    {
        public GridHitInfo(bool inRow)
        {
            InRow = inRow;
        }

        public bool InRow { get; }
    }
}
