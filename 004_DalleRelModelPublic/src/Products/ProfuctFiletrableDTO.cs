/*
 * Holds a product row for listing and filtering: account, code, description, group, stock unit,
 * pack and pallet counts, unit measures, dimensions, pick method, flag-like settings and location.
 * Numeric types differ by field: int? for unit counts, decimal? for unit weight, cubic and area,
 * and float? for dimensions.
 */
namespace Dallerel.Model.Public.Products
{
    public class ProfuctFiletrableDTO
    {
        public long PkId { get; set; }
        public string Account { get; set; }
        public string ProdCode { get; set; }
        public string ProdDesc { get; set; }
        public string ProdGroup { get; set; }
        public string StockUnit { get; set; }
        public int? UnitsPerPack { get; set; }
        public int? UnitsPerPallet { get; set; }
        public decimal? UnitWeight { get; set; }
        public decimal? UnitCubic { get; set; }
        public float? Height { get; set; }
        public float? Width { get; set; }
        public float? Length { get; set; }
        public decimal? UnitSQM { get; set; }
        public string PickMethod { get; set; }
        /// <summary>
        /// UseUseBy, UseBatch, PalletsRequired and TonRequired are strings, not bools, so their
        /// accepted values are set elsewhere.
        /// </summary>
        public string UseUseBy { get; set; }
        public string UseBatch { get; set; }
        public string PalletsRequired { get; set; }
        public string TonRequired { get; set; }
        public string Location { get; set; }
    }
}
