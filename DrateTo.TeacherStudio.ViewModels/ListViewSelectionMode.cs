namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// List view selection modes.
    /// </summary>
    public enum ListViewSelectionMode
    {
        /// <summary>
        /// No items can be selected.
        /// </summary>
        None,

        /// <summary>
        /// Allow the user to select a single item.
        /// </summary>
        Single,

        /// <summary>
        /// Allow the user to select multiple items.
        /// </summary>
        Multiple,

        /// <summary>
        /// When selection is enabled, clicking or tapping an item simply selects the item.
        /// To select multiple items, you hold Ctrl while you click or select. To perform a
        /// contiguous selection, you can select the first item, hold Shift, and then select
        /// the last item.
        /// </summary>
        Extended,
    }
}
