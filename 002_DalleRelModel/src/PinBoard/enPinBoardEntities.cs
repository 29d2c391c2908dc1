namespace DalleRel.Model.PinBoard
{
    public enum enPinBoardEntities
    {
        /// <summary>
        /// Job is zero, so an unset value reads as Job rather than Default.
        /// </summary>
        Job = 0,

        // default entity is to be added if nothing is resolved...
        Default = 1
    }
}
