// Stand-in for the data grid library that the window uses (see the README): it holds only the
// members that src/ calls, written from those callers.
namespace Infragistics.Windows.DataPresenter
{
    /// <summary>
    /// Shows one record as a row: a LabelPresenter per field for the header record, else a
    /// CellValuePresenter per field.
    /// </summary>
    public class DataRecordPresenter : System.Windows.Controls.ContentControl
    {
        internal DataRecordPresenter(Record record, FieldLayout layout)
        {
            this.Record = record;
            System.Windows.Controls.Primitives.UniformGrid cells = new System.Windows.Controls.Primitives.UniformGrid();
            cells.Rows = 1;
            foreach (Field field in layout.Fields)
            {
                if (this.IsHeaderRecord)
                {
                    cells.Children.Add(new LabelPresenter(field));
                }
                else
                {
                    cells.Children.Add(new CellValuePresenter(this.DataRecord, field));
                }
            }

            this.Content = cells;
        }

        public Record Record { get; }

        public DataRecord DataRecord
        {
            get { return this.Record as DataRecord; }
        }

        public bool IsHeaderRecord
        {
            get { return this.Record is HeaderRecord; }
        }
    }

    /// <summary>
    /// A field's header: its LabelPresenterStyle when set, else the field's name.
    /// </summary>
    public class LabelPresenter : System.Windows.Controls.ContentControl
    {
        internal LabelPresenter(Field field)
        {
            this.Content = field.Name;
            if (field.Settings != null && field.Settings.LabelPresenterStyle != null)
            {
                this.Style = field.Settings.LabelPresenterStyle;
            }
        }
    }

    /// <summary>
    /// A field's cell in a data record: its CellValuePresenterStyle when set, else the cell's value.
    /// </summary>
    public class CellValuePresenter : System.Windows.Controls.ContentControl
    {
        internal CellValuePresenter(DataRecord record, Field field)
        {
            this.Record = record;
            this.Content = record.Cells[field.Name].Value;
            if (field.Settings != null && field.Settings.CellValuePresenterStyle != null)
            {
                this.Style = field.Settings.CellValuePresenterStyle;
            }
        }

        public DataRecord Record { get; }
    }
}
