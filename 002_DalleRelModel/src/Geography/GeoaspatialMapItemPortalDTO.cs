/*
 * Map-marker record sent to the portal, filled by GeospatialMapItemDM.ToDTOForFilteredResponse.
 * Coordinates are nullable, and the icon name and status bar color start at the domain model's
 * shared defaults until overwritten.
 */
using System;

namespace DalleRel.Model.Geography
{
    public class GeoaspatialMapItemPortalDTO
    {
        public GeoaspatialMapItemPortalDTO()
        {
            CustomIconName = GeospatialMapItemDM.DeafultCustomIconName;
            StatusBarColor = GeospatialMapItemDM.DeafultStatusBarColor;
        }

        public Guid Id { get; set; }
        public String Description { get; set; }
        public String EntityType { get; set; }
        public Double? Lat { get; set; }
        public Double? Lng { get; set; }
        public String PopupNotes { get; set; }
        public String CustomIconName { get; set; }=  GeospatialMapItemDM.DeafultCustomIconName;
        public String StatusBarColor { get; set; } = GeospatialMapItemDM.DeafultStatusBarColor;
    }
}
