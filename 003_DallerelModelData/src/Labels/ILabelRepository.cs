/*
 * Declares getting a new version number for a reference, and storing a label record.
 */
namespace Dallerel.Model.Data.Labels
{
    public interface ILabelRepository
    {
        int GetNewVersion(string refrence, int parentEntityType);
        long AddAndSave(LabelRecordRDTO recordRDTO);
    }
}
