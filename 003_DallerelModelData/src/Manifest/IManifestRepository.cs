/*
 * Declares fetching a manifest by id, adding one with a long result, and updating one by key.
 */
using Infrastructure.Traceability;
using Dallerel.Model.Data.Consignee;
using Dallerel.Model.Data.Manifest;

namespace Dallerel.Model.Data.Manifest
{
    public interface IManifestRepository
    {
        ManifestRDTO Get(long Id);
        long AddAndSave(ManifestRDTO data);
        void Update(long PkId, ManifestRDTO data);
    }
}
