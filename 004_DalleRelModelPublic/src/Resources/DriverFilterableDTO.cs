/*
 * Plain driver record of five strings with no logic, each null until set.
 */
namespace Dallerel.Model.Public.Resources
{
    public class DriverFilterableDTO
    {
        public string Name { get; set; }
        public string UsualFleet { get; set; }
        public string Branch { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }
}
