/*
 * Shows a grid of generated rows with header check boxes that select or clear every record at one
 * level, and row check boxes that update the header box above them. Loading a header box stores it
 * in the Tag of each record it governs, so the row handlers can later reach that box through their
 * own record's Tag. The header Checked and Unchecked handlers pass through SetSelection, which
 * sets each record's IsSelected and its IsSelected cell together. The row handlers use
 * AreAllRecordsSelectedOrDeselected to test the siblings, then change the header box and the row's
 * cell only when every sibling now agrees.
 */
namespace HierarchicalCheckBoxAll
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Built once in the constructor; the grid shows a view of its Parent table.
        /// </summary>
        System.Data.DataSet set;

        public MainWindow()
        {
            this.InitializeComponent();
            this.set = this.GenerateData();

            // Binding the table's DefaultView makes the rows of Parent the grid's root records.
            this.xamDataGrid1.DataSource = this.set.Tables["Parent"].DefaultView;
        }

        private System.Data.DataSet GenerateData()
        {
            System.Data.DataSet ds = new System.Data.DataSet("SimpleData");
            ds.EnforceConstraints = false;

            System.Data.DataTable table = new System.Data.DataTable("Parent");
            table.Columns.Add("IsSelected", typeof(bool));
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Age", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.PrimaryKey = new System.Data.DataColumn[] { table.Columns[0] };
            ds.Tables.Add(table);

            for (int i = 1; i < 4; i++)
            {
                // Each pass adds three rows with the same ID and Age. For i = 2, Age is 20 and the
                // names are "Parent2", "Parent20" and "Parent202", because the string is joined
                // left to right.
                ds.Tables["Parent"].Rows.Add(false, i, i * 10, "Parent" + i);
                ds.Tables["Parent"].Rows.Add(false, i, i * 10, "Parent" + i * 10);
                ds.Tables["Parent"].Rows.Add(false, i, i * 10, "Parent" + i * 10 + i);
            }

            // Marks every added row as unchanged, so the data starts with no pending edits.
            ds.AcceptChanges();

            return ds;
        }

        /// <summary>
        /// Finds the record presenter that holds this box. If the box sits in the header of a
        /// nested level, it becomes the Tag of every child of the parent record. Otherwise it
        /// becomes the Tag of every record in the root record manager's current collection. The row
        /// handlers read the box back from these Tags.
        /// </summary>
        void CheckBox_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.DependencyObject obj = sender as System.Windows.DependencyObject;
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(obj, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            // A header counts as nested when the record it is attached to has a parent record.
            if (presenter != null && presenter.IsHeaderRecord && (presenter.Record as Infragistics.Windows.DataPresenter.HeaderRecord).AttachedToRecord.ParentRecord != null)
            {
                var headerRecord = presenter.Record as Infragistics.Windows.DataPresenter.HeaderRecord;
                if (headerRecord.AttachedToRecord.ParentRecord.HasChildren)
                {
                    // The parent is either an expandable field holding a child band or a group
                    // record; any other parent is cast as a group record.
                    if (headerRecord.AttachedToRecord.ParentRecord is Infragistics.Windows.DataPresenter.ExpandableFieldRecord)
                    {
                        foreach (Infragistics.Windows.DataPresenter.Record item in (headerRecord.AttachedToRecord.ParentRecord as Infragistics.Windows.DataPresenter.ExpandableFieldRecord).ChildRecords)
                        {
                            item.Tag = sender;
                        }
                    }
                    else
                    {
                        foreach (Infragistics.Windows.DataPresenter.Record item in (headerRecord.AttachedToRecord.ParentRecord as Infragistics.Windows.DataPresenter.GroupByRecord).ChildRecords)
                        {
                            item.Tag = sender;
                        }
                    }
                }
            }
            else
            {
                // At the root level every record in the current record manager points back to this
                // header box. When the root is grouped these are group records.
                foreach (Infragistics.Windows.DataPresenter.Record item in presenter.Record.RecordManager.Current)
                {
                    item.Tag = sender;
                }
            }
        }

        /// <summary>
        /// Checking a header box selects and marks every record that the box governs.
        /// </summary>
        void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.DependencyObject obj = sender as System.Windows.DependencyObject;
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(obj, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            SetSelection(presenter, true);
        }

        void CheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.DependencyObject obj = sender as System.Windows.DependencyObject;
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(obj, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            SetSelection(presenter, false);
        }

        /// <summary>
        /// Uses the same scoping as CheckBox_Loaded: for a nested header, the parent's child
        /// records; for the root, the current records. It sets both the record's IsSelected and its
        /// IsSelected cell, so the grid selection and the bound column hold the same value.
        /// </summary>
        private void SetSelection(Infragistics.Windows.DataPresenter.DataRecordPresenter r, bool operation)
        {
            if (r != null && r.IsHeaderRecord && (r.Record as Infragistics.Windows.DataPresenter.HeaderRecord).AttachedToRecord.ParentRecord != null)
            {
                var headerRecord = r.Record as Infragistics.Windows.DataPresenter.HeaderRecord;
                if (headerRecord.AttachedToRecord.ParentRecord.HasChildren)
                {
                    if (headerRecord.AttachedToRecord.ParentRecord is Infragistics.Windows.DataPresenter.ExpandableFieldRecord)
                    {
                        foreach (Infragistics.Windows.DataPresenter.DataRecord item in (headerRecord.AttachedToRecord.ParentRecord as Infragistics.Windows.DataPresenter.ExpandableFieldRecord).ChildRecords)
                        {
                            item.IsSelected = operation;
                            item.Cells["IsSelected"].Value = operation;
                        }
                    }
                    else
                    {
                        foreach (Infragistics.Windows.DataPresenter.DataRecord item in (headerRecord.AttachedToRecord.ParentRecord as Infragistics.Windows.DataPresenter.GroupByRecord).ChildRecords)
                        {
                            item.IsSelected = operation;
                            item.Cells["IsSelected"].Value = operation;
                        }
                    }
                }
            }
            else
            {
                // When the root is grouped, the current records are group records, so the loop
                // goes down to each group's child records and sets those instead of the groups.
                if (r.Record.RecordManager.Current is Infragistics.Windows.DataPresenter.GroupByRecordCollection)
                {
                    foreach (Infragistics.Windows.DataPresenter.GroupByRecord item in (r.Record.RecordManager.Current as Infragistics.Windows.DataPresenter.GroupByRecordCollection))
                    {
                        foreach (Infragistics.Windows.DataPresenter.DataRecord childRecord in item.ChildRecords)
                        {
                            childRecord.IsSelected = operation;
                            childRecord.Cells["IsSelected"].Value = operation;
                        }
                    }
                }
                else
                {
                    foreach (Infragistics.Windows.DataPresenter.DataRecord item in r.Record.RecordManager.Current)
                    {
                        item.IsSelected = operation;
                        item.Cells["IsSelected"].Value = operation;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after a row box is checked. The header box is reached through this record's Tag,
        /// which CheckBox_Loaded set. The header is checked only when every sibling is selected and
        /// the box reads exactly false; an indeterminate (null) box is left as it is.
        /// </summary>
        void Child_CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.DependencyObject obj = sender as System.Windows.DependencyObject;
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(obj, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            // The sibling test reads record IsSelected, not the check boxes, so the result depends
            // on the record selection state at this moment.
            if (this.AreAllRecordsSelectedOrDeselected(presenter.Record as Infragistics.Windows.DataPresenter.DataRecord, true) &&
                (presenter.Record.Tag as System.Windows.Controls.CheckBox).IsChecked == false)
            {
                (presenter.Record.Tag as System.Windows.Controls.CheckBox).IsChecked = true;
                // This writes only this row's cell, not the cells of its siblings.
                presenter.DataRecord.Cells["IsSelected"].Value = true;
            }
        }

        /// <summary>
        /// Mirror of Child_CheckBox_Checked: clears the header box only when no sibling is selected
        /// and the box reads exactly true.
        /// </summary>
        void Child_CheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.DependencyObject obj = sender as System.Windows.DependencyObject;
            var presenter = Infragistics.Windows.Utilities.GetAncestorFromType(obj, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
            if (this.AreAllRecordsSelectedOrDeselected(presenter.Record as Infragistics.Windows.DataPresenter.DataRecord, false) &&
                (presenter.Record.Tag as System.Windows.Controls.CheckBox).IsChecked == true)
            {
                (presenter.Record.Tag as System.Windows.Controls.CheckBox).IsChecked = false;
                presenter.DataRecord.Cells["IsSelected"].Value = false;
            }
        }

        /// <summary>
        /// With getAllSelected true this returns whether every sibling is selected; with false,
        /// whether none is. An empty set of siblings returns true.
        /// </summary>
        public bool AreAllRecordsSelectedOrDeselected(Infragistics.Windows.DataPresenter.DataRecord r, bool getAllSelected)
        {
            // Starting at true means an empty set returns true. After one sibling fails the test,
            // the value stays false for the rest of the loop.
            bool returnValue = true;

            // Rows under an expandable field or a group are compared only with their siblings. All
            // other rows are compared with the top-level records of the grid.
            if (r.ParentRecord != null && r.ParentRecord is Infragistics.Windows.DataPresenter.ExpandableFieldRecord)
            {
                // Example with getAllSelected true and siblings selected true, true, false: the
                // value goes true, true, false, so the method returns false.
                foreach (var item in (r.ParentRecord as Infragistics.Windows.DataPresenter.ExpandableFieldRecord).ChildRecords)
                {
                    if (getAllSelected)
                    {
                        returnValue = returnValue && item.IsSelected;
                    }
                    else
                    {
                        // With getAllSelected false the test is inverted, so any selected sibling
                        // makes the result false.
                        returnValue = returnValue && !item.IsSelected;
                    }
                }
            }
            else
            {
                // A group parent gives its own children. A null or other parent falls back to the
                // grid's top-level Records, so root rows are compared with every top-level record.
                foreach (var item in r.ParentRecord is Infragistics.Windows.DataPresenter.GroupByRecord ? (r.ParentRecord as Infragistics.Windows.DataPresenter.GroupByRecord).ChildRecords : r.DataPresenter.Records)
                {
                    if (getAllSelected)
                    {
                        returnValue = returnValue && item.IsSelected;
                    }
                    else
                    {
                        returnValue = returnValue && !item.IsSelected;
                    }
                }
            }

            // Returns true when all siblings match the requested state, and when there are none.
            return returnValue;
        }
    }
}
