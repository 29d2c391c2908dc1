namespace Dallerel.Model.Public.Common
{
    /// <summary>
    /// It's a general transport object, that use in case a client's UI should present list of selectable items. For options that should be spepcified by admin, for instance, or job transfer reason option.
    /// It may contain any options with any metadata, so UI can dave additional control on what should present to user and how
    /// Or may contain only values and text to display, to be able to populate drop down with enough user readable label for it.
    /// </summary>
    public class SelectableDTO
    {
        /// <summary>
        /// Value is what gets stored and Text is what gets shown.
        /// </summary>
        public string Value { get; set; }
        public string Text { get; set; }

        public SelectableDTO() { }

        /// <summary>
        /// Uses the same string for both the value and the label.
        /// </summary>
        public SelectableDTO(string oneValue)
        {
            this.Value = oneValue;
            this.Text = oneValue;
        }
    }
}
