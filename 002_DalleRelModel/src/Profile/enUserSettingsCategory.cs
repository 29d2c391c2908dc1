namespace DalleRel.Model.Profile
{
    public enum enUserSettingsCategory
    {
        // only known xx category set used by the UI
        GridSettings = 0,

        // suite 1.0 features
        Views = 1,
        /// <summary>
        /// Order matters: these values are fixed numbers and must not be renumbered.
        /// </summary>
        View = 2,
        ViewQuery = 3,

        Printing = 4,

        AppConfig = 5
    }
}
