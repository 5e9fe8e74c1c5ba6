// Stand-in for the UI suite's grid, which can't be had here, built on the Windows Forms
// DataGridView: the grid shows its DataSource through the columns of its view.
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            // The suite's view fits its columns to the view's width by default.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public GridView MainView { get; set; }

        public void RefreshDataSource()
        {
            Refresh();
        }

        /// <summary>Binds the data again, so that the rows fill columns added since (Mono leaves them empty).</summary>
        internal void Rebind()
        {
            object source = DataSource;
            DataSource = null;
            DataSource = source;
        }

        public void ForceInitialize()
        {
            CreateControl();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of the view; FieldName is the data column it shows.</summary>
    public class GridColumn : DataGridViewTextBoxColumn
    {
        public GridColumn()
        {
            OptionsColumn = new OptionsColumnSettings(this);
        }

        public OptionsColumnSettings OptionsColumn { get; private set; }

        public string FieldName
        {
            get { return DataPropertyName; }
            set
            {
                DataPropertyName = value;
                if (DataGridView != null)
                    ((GridControl)DataGridView).Rebind();
            }
        }

        public string Caption
        {
            get { return HeaderText; }
            set { HeaderText = value; }
        }

        /// <summary>
        /// The fitted width becomes the column's least width and its share of the view's width,
        /// as the suite stretches fitted columns to the view. Mono fits only a column that
        /// doesn't fill, so the column stops filling while it is fitted.
        /// </summary>
        public void BestFit()
        {
            AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridView.AutoResizeColumn(Index);
            FillWeight = MinimumWidth = Width;
            AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
        }

        public class OptionsColumnSettings
        {
            readonly GridColumn column;

            internal OptionsColumnSettings(GridColumn column)
            {
                this.column = column;
            }

            public bool AllowEdit
            {
                get { return !column.ReadOnly; }
                set { column.ReadOnly = !value; }
            }
        }
    }

    public class GridColumnCollection
    {
        readonly DataGridView grid;

        internal GridColumnCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.Columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)grid.Columns[index]; }
        }

        public GridColumn Add()
        {
            GridColumn column = new GridColumn();
            grid.Columns.Add(column);
            return column;
        }

        public void Clear()
        {
            grid.Columns.Clear();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        readonly GridControl grid;

        public GridView(GridControl grid)
        {
            this.grid = grid;
            Columns = new GridColumnCollection(grid);
            OptionsBehavior = new OptionsBehaviorSettings(grid);
            OptionsCustomization = new OptionsCustomizationSettings();
            OptionsView = new OptionsViewSettings(grid);
        }

        public GridColumnCollection Columns { get; private set; }
        public OptionsBehaviorSettings OptionsBehavior { get; private set; }
        public OptionsCustomizationSettings OptionsCustomization { get; private set; }
        public OptionsViewSettings OptionsView { get; private set; }

        /// <summary>Replaces the columns by one per column of the data table.</summary>
        public void PopulateColumns(object dataSource)
        {
            Columns.Clear();
            foreach (DataColumn dataColumn in ((DataTable)dataSource).Columns)
            {
                GridColumn column = Columns.Add();
                column.FieldName = dataColumn.ColumnName;
                column.Caption = dataColumn.Caption;
            }
        }

        public void RefreshData()
        {
            grid.Refresh();
        }

        public void BestFitColumns()
        {
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].BestFit();
        }

        public class OptionsBehaviorSettings
        {
            readonly GridControl grid;

            internal OptionsBehaviorSettings(GridControl grid)
            {
                this.grid = grid;
            }

            public bool Editable
            {
                get { return !grid.ReadOnly; }
                set { grid.ReadOnly = !value; }
            }
        }

        public class OptionsCustomizationSettings
        {
            public bool AllowGroup { get; set; }
        }

        public class OptionsViewSettings
        {
            readonly GridControl grid;

            internal OptionsViewSettings(GridControl grid)
            {
                this.grid = grid;
            }

            public bool ShowGroupPanel { get; set; }

            public bool ShowColumnHeaders
            {
                get { return grid.ColumnHeadersVisible; }
                set { grid.ColumnHeadersVisible = value; }
            }
        }
    }
}
