/*
 * Holds measurements that can be added to or subtracted from, with each call passing an identity.
 */
namespace DalleRel.Model._Common
{
    public
        interface ICanBemaeasured
    {
        IMeasurement Measurements { get; }

        void AddMeasurements(IMeasurement measurements, string Identity);

        void SubstructMeasurements(IMeasurement measurements, string Identity);
    }
}
