// Stand-in for the data grid library that the window uses (see the README): it holds only the
// members that src/ calls, written from those callers.
namespace Infragistics.Windows
{
    /// <summary>
    /// Helpers for walking the visual tree.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Walks up the visual tree from the element and returns the nearest ancestor of the given
        /// type, or null when there is none. With includeSelf true the element itself may be returned.
        /// </summary>
        public static System.Windows.DependencyObject GetAncestorFromType(System.Windows.DependencyObject descendant, System.Type type, bool includeSelf)
        {
            System.Windows.DependencyObject current = includeSelf ? descendant : System.Windows.Media.VisualTreeHelper.GetParent(descendant);
            while (current != null && !type.IsInstanceOfType(current))
            {
                current = System.Windows.Media.VisualTreeHelper.GetParent(current);
            }

            return current;
        }
    }
}
