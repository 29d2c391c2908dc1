/*
 * Read-only weight, cubic, quantity, height, width and length, each a nullable decimal, so any of
 * them may be absent.
 */
namespace DalleRel.Model._Common
{
    public
        interface IMeasurement
    {
        decimal? Weight { get; }
        decimal? Cubic { get; }
        decimal? Qty { get; }

        decimal? Height { get; }
        decimal? Width { get; }
        decimal? Length { get; }
    }
}
