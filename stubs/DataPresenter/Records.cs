// Stand-in for the data grid library that the window uses (see the README): it holds only the
// members that src/ calls, written from those callers.
namespace Infragistics.Windows.DataPresenter
{
    /// <summary>
    /// A row of the grid. Setting IsSelected raises PropertyChanged, so check boxes bound to it
    /// follow.
    /// </summary>
    public abstract class Record : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly RecordCollection children = new RecordCollection();
        private bool isSelected;

        internal Record(XamDataGrid dataPresenter, RecordManager recordManager, Record parentRecord)
        {
            this.DataPresenter = dataPresenter;
            this.RecordManager = recordManager;
            this.ParentRecord = parentRecord;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; set; }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        /// <summary>
        /// The record whose level holds this one; null at the top level.
        /// </summary>
        public Record ParentRecord { get; }

        public bool HasChildren
        {
            get { return this.children.Count > 0; }
        }

        /// <summary>
        /// The manager of this record's level.
        /// </summary>
        public RecordManager RecordManager { get; }

        public XamDataGrid DataPresenter { get; }

        internal RecordCollection Children
        {
            get { return this.children; }
        }
    }

    /// <summary>
    /// A record over one item of the grid's DataSource.
    /// </summary>
    public class DataRecord : Record
    {
        internal DataRecord(XamDataGrid dataPresenter, RecordManager recordManager, Record parentRecord, object dataItem)
            : base(dataPresenter, recordManager, parentRecord)
        {
            this.Cells = new CellCollection(dataItem);
        }

        public CellCollection Cells { get; }
    }

    /// <summary>
    /// The header of a level; AttachedToRecord is a record of the level that it heads.
    /// </summary>
    public class HeaderRecord : Record
    {
        internal HeaderRecord(XamDataGrid dataPresenter, RecordManager recordManager, Record parentRecord, Record attachedToRecord)
            : base(dataPresenter, recordManager, parentRecord)
        {
            this.AttachedToRecord = attachedToRecord;
        }

        public Record AttachedToRecord { get; }
    }

    /// <summary>
    /// A record that holds the rows of a child level. The stand-in makes no child levels.
    /// </summary>
    public class ExpandableFieldRecord : Record
    {
        internal ExpandableFieldRecord(XamDataGrid dataPresenter, RecordManager recordManager, Record parentRecord)
            : base(dataPresenter, recordManager, parentRecord)
        {
        }

        public RecordCollection ChildRecords
        {
            get { return this.Children; }
        }
    }

    /// <summary>
    /// A record that holds the rows of a group. The stand-in makes no groups.
    /// </summary>
    public class GroupByRecord : Record
    {
        internal GroupByRecord(XamDataGrid dataPresenter, RecordManager recordManager, Record parentRecord)
            : base(dataPresenter, recordManager, parentRecord)
        {
        }

        public RecordCollection ChildRecords
        {
            get { return this.Children; }
        }
    }

    public class RecordCollection : System.Collections.ObjectModel.Collection<Record>
    {
    }

    public class GroupByRecordCollection : RecordCollection
    {
    }

    /// <summary>
    /// Holds the records of one level.
    /// </summary>
    public class RecordManager
    {
        private readonly RecordCollection current = new RecordCollection();

        public RecordCollection Current
        {
            get { return this.current; }
        }
    }

    /// <summary>
    /// The cells of a data record, by field name.
    /// </summary>
    public class CellCollection
    {
        private readonly object dataItem;

        internal CellCollection(object dataItem)
        {
            this.dataItem = dataItem;
        }

        public Cell this[string name]
        {
            get { return new Cell(this.dataItem, System.ComponentModel.TypeDescriptor.GetProperties(this.dataItem)[name]); }
        }
    }

    /// <summary>
    /// One column of the item behind a data record: Value reads and writes it.
    /// </summary>
    public class Cell
    {
        private readonly object dataItem;
        private readonly System.ComponentModel.PropertyDescriptor property;

        internal Cell(object dataItem, System.ComponentModel.PropertyDescriptor property)
        {
            this.dataItem = dataItem;
            this.property = property;
        }

        public object Value
        {
            get { return this.property.GetValue(this.dataItem); }
            set { this.property.SetValue(this.dataItem, value); }
        }
    }
}
