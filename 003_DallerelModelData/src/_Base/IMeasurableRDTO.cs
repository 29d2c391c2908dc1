/*
 * Shared set of measurable DTO quantities and dimensions, each a nullable decimal that may be
 * absent.
 */
namespace Dallerel.Model.Data._Base
{
    public interface IMeasurableRDTO
    {
        decimal? Weight { get; set; }
        decimal? Cubic { get; set; }
        decimal? Qty { get; set; }
        decimal? Height { get; set; }
        decimal? Width { get; set; }
        decimal? Length { get; set; }
    }
}
