/*
 * Keys for user settings are numbered from 0, so a default value reads as LabelPrintSettings.
 */
namespace DalleRel.Model.Profile
{
    public enum enUserSettingsKey
    {
        LabelPrintSettings = 0,
        JobItemToAndFromEditable = 1
    }
}
