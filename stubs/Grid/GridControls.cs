// Stand-in for the client's framework (O.BizControl.GridControls): its grid and view over the grid control suite, the
// column attributes read from view-model properties, and the controller that fills a grid from a cache reader.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using O.BizCommon.Cache;
using O.Common.Skin;

namespace O.BizControl.GridControls
{
    public class OGridControl : GridControl
    {
        public bool IsDrawBottomLine { get; set; }

        protected override GridColumn CreateColumn(PropertyInfo property)
        {
            GridColumn column = base.CreateColumn(property);
            ColumnWidthAttribute width = property.GetCustomAttribute<ColumnWidthAttribute>();
            if (width != null)
            {
                column.Width = width.Width;
            }
            column.FormatString = property.GetCustomAttribute<CellNumberDisplayFormatAttribute>()?.FormatString;
            return column;
        }
    }

    public class OGridView : GridView
    {
        public string GridViewName { get; set; }
        public Action RefreshDataAction { get; set; }
    }

    public enum SortResult { Less = -1, Equal = 0, Greater = 1 }

    public enum NumberDisplayFormat { 自定义 }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnWidthAttribute : Attribute
    {
        public ColumnWidthAttribute(int width) { Width = width; }
        public int Width { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnFontAttribute : Attribute
    {
        public ColumnFontAttribute(bool bold) { Bold = bold; }
        public bool Bold { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnColorAttribute : Attribute
    {
        public ColumnColorAttribute(OSkinManager.ColorSetEnum color) { Color = color; }
        public OSkinManager.ColorSetEnum Color { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellNumberDisplayFormatAttribute : Attribute
    {
        public CellNumberDisplayFormatAttribute(NumberDisplayFormat format, string formatString)
        {
            Format = format;
            FormatString = formatString;
        }

        public NumberDisplayFormat Format { get; }
        public string FormatString { get; }
    }

    // Colours a cell by comparing its value with another field of the row or with a fixed value.
    [AttributeUsage(AttributeTargets.Property)]
    public class CellDisplayColorAttribute : Attribute
    {
        public CellDisplayColorAttribute(string compareField, OSkinManager.ColorSetEnum up, OSkinManager.ColorSetEnum down, OSkinManager.ColorSetEnum equal)
            : this(up, down, equal) { CompareField = compareField; }

        public CellDisplayColorAttribute(int compareValue, OSkinManager.ColorSetEnum up, OSkinManager.ColorSetEnum down, OSkinManager.ColorSetEnum equal)
            : this(up, down, equal) { CompareValue = compareValue; }

        private CellDisplayColorAttribute(OSkinManager.ColorSetEnum up, OSkinManager.ColorSetEnum down, OSkinManager.ColorSetEnum equal)
        {
            Up = up;
            Down = down;
            Equal = equal;
        }

        public string CompareField { get; }
        public int CompareValue { get; }
        public OSkinManager.ColorSetEnum Up { get; }
        public OSkinManager.ColorSetEnum Down { get; }
        public OSkinManager.ColorSetEnum Equal { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnShowSupportComboFloorAttribute : Attribute
    {
        public ColumnShowSupportComboFloorAttribute(bool show) { Show = show; }
        public bool Show { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellDictionaryAttribute : Attribute
    {
        public CellDictionaryAttribute(int dictionaryId) { DictionaryId = dictionaryId; }
        public int DictionaryId { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellCustomImageAttribute : Attribute
    {
    }

    // One grid row over one cache item.
    public class CacheViewModel<TCache>
    {
        [Browsable(false)]
        public TCache CacheItem { get; internal set; }

        // Called once the row's CacheItem is set.
        public virtual void SetValue()
        {
        }
    }

    // Fills a grid with one view model per cache item that passes the filter, sorted by the comparer, and rebuilds it from
    // the cache every interval milliseconds.
    public class OCacheViewController<TViewModel, TCache> where TViewModel : CacheViewModel<TCache>, new()
    {
        private readonly OGridControl grid;
        private readonly ICacheReader<TCache> reader;
        private readonly Func<TViewModel, bool> filter;
        private readonly Func<TViewModel, TViewModel, SortResult> comparer;
        private readonly Timer timer;

        // flag: the project passes false; this stand-in gives it no meaning.
        public OCacheViewController(OGridControl grid, ICacheReader<TCache> reader, Func<TViewModel, bool> filter,
            Func<TViewModel, TViewModel, SortResult> comparer, int interval, bool flag)
        {
            this.grid = grid;
            this.reader = reader;
            this.filter = filter;
            this.comparer = comparer;
            if (interval > 0)
            {
                timer = new Timer { Interval = interval };
                timer.Tick += (s, e) =>
                {
                    if (grid.IsDisposed)
                    {
                        timer.Stop();
                    }
                    else
                    {
                        Load();
                    }
                };
            }
        }

        public void CacheViewLoad()
        {
            Load();
            timer?.Start();
        }

        public void RefreshFromCache()
        {
            Load();
        }

        public void Dispose()
        {
            timer?.Stop();
            timer?.Dispose();
        }

        private void Load()
        {
            var rows = new List<TViewModel>();
            foreach (TCache item in reader.GetAll())
            {
                var row = new TViewModel { CacheItem = item };
                row.SetValue();
                if (filter == null || filter(row))
                {
                    rows.Add(row);
                }
            }
            if (comparer != null)
            {
                rows.Sort((a, b) => (int)comparer(a, b));
            }
            grid.DataSource = rows;
        }
    }
}
