namespace Dallerel.Model.Public.DangerousGoods
{
    /// <summary>
    /// A dangerous goods type: its code (UN number), class and description.
    /// </summary>
    public class DGTypeDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
    }
}
