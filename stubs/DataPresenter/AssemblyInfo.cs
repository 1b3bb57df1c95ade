// Stand-in for the data grid library that the window uses (see the README): it holds only the
// members that src/ calls, written from those callers.

// Lets the window's XAML reach the grid's types through the igDP prefix.
[assembly: System.Windows.Markup.XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
