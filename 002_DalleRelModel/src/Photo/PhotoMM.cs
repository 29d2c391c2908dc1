namespace DalleRel.Model.Photo
{
    /// <summary>
    /// Photo sync model set up as not synchronisable, with 5 passed to the base.
    /// </summary>
    public class PhotoMM : MobilitySynchronisableModel    {
        public PhotoMM() : base(5, synchronisable: false) { }
    }
}
