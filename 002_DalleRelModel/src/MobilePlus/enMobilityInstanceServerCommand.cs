namespace DalleRel.Model.MobilePlus
{
    /// <summary>
    /// Members have no explicit values, so they number from zero in the order listed; reordering
    /// changes stored meanings.
    /// </summary>
    public enum enMobilityInstanceServerCommand
    {
        // no command has been issued
        NoCommand,

        // force an immediate remove
        HardRemove,

        // wait for a notification then remove
        RemoveWithNotification,

        // wait until next login for removal
        RequestRemoval
    }
}
