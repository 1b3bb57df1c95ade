// Stand-in for the data grid library that the window uses (see the README): it holds only the
// members that src/ calls, written from those callers.
namespace Infragistics.Windows.DataPresenter
{
    /// <summary>
    /// A grid that shows one row per item of its DataSource under a header row, with the columns
    /// of its first FieldLayout.
    /// </summary>
    public class XamDataGrid : System.Windows.Controls.ScrollViewer
    {
        private readonly System.Collections.ObjectModel.Collection<FieldLayout> fieldLayouts = new System.Collections.ObjectModel.Collection<FieldLayout>();
        private readonly RecordManager recordManager = new RecordManager();
        private System.Collections.IEnumerable dataSource;

        public System.Collections.ObjectModel.Collection<FieldLayout> FieldLayouts
        {
            get { return this.fieldLayouts; }
        }

        /// <summary>
        /// The top-level records, the same ones as the root record manager's Current.
        /// </summary>
        public RecordCollection Records
        {
            get { return this.recordManager.Current; }
        }

        /// <summary>
        /// Setting the source makes one DataRecord per item, in order, and shows them.
        /// </summary>
        public System.Collections.IEnumerable DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                this.dataSource = value;
                this.Records.Clear();
                this.Content = null;
                if (value == null)
                {
                    return;
                }

                foreach (object item in value)
                {
                    this.Records.Add(new DataRecord(this, this.recordManager, null, item));
                }

                FieldLayout layout = this.fieldLayouts[0];
                System.Windows.Controls.StackPanel rows = new System.Windows.Controls.StackPanel();
                Record first = this.Records.Count > 0 ? this.Records[0] : null;
                rows.Children.Add(new DataRecordPresenter(new HeaderRecord(this, this.recordManager, null, first), layout));
                foreach (Record record in this.Records)
                {
                    rows.Children.Add(new DataRecordPresenter(record, layout));
                }

                this.Content = rows;
            }
        }
    }

    /// <summary>
    /// The columns that the grid shows, in order.
    /// </summary>
    public class FieldLayout
    {
        private readonly System.Collections.ObjectModel.Collection<Field> fields = new System.Collections.ObjectModel.Collection<Field>();

        public System.Collections.ObjectModel.Collection<Field> Fields
        {
            get { return this.fields; }
        }
    }

    /// <summary>
    /// A column: Name is the property of the data item that it shows.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }

        public FieldSettings Settings { get; set; }
    }

    /// <summary>
    /// The styles that replace a column's header label and its cells.
    /// </summary>
    public class FieldSettings
    {
        public System.Windows.Style LabelPresenterStyle { get; set; }

        public System.Windows.Style CellValuePresenterStyle { get; set; }
    }
}
