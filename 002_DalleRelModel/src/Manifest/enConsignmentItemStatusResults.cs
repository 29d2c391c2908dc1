/*
 * Exposes one fixed status result text through a static property that returns the same literal
 * every time.
 */
namespace DalleRel.Model.Manifest
{
    public static class enConsignmentItemStatusResults
    {
        public static string CompletedManifestOnDevice
        {
            get
            {
                return "Completed manifest on device!";
            }
        }

    }
}
