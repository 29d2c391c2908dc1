/*
 * Map marker model that reuses the GPS base for its coordinates and adds identity, a label, an
 * entity type and display styling. All setters are private, so the constructor fills everything
 * once. ToDTOForFilteredResponse then flattens the marker into GeoaspatialMapItemPortalDTO. The
 * static default icon name and status bar color are shared with that DTO, so an unstyled marker
 * and an empty DTO look the same.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DalleRel.Model._Base;
using Infrastructure.Exchange;
using Infrastructure.ExtensionMethods;

namespace DalleRel.Model.Geography
{
    public class GeospatialMapItemDM : Gps.GpsDomainModel, ISuportDTOForFilteredResponse<GeoaspatialMapItemPortalDTO>
    {
        public GeospatialMapItemDM(
            
            Guid guid
            ,Guid reference
            ,String name
            ,String type
            ,Double lat
            ,Double lon
            ,String popupNotes
            ,String customInconName
            ,String statusBarColor
            )
        {
            Guid        = guid;
            Reference   = reference;
            Description = name;
            EntityType  = type;
            Longitude   = lon;
            Latitude    = lat;
            PopupNotes  = popupNotes;
            // Null, empty or whitespace styling keeps the initializer defaults, so passing "" or "
            // " yields "Default" and "#808080".
            if (!String.IsNullOrWhiteSpace(customInconName))
                CustomIconName = customInconName;
            if (!String.IsNullOrWhiteSpace(statusBarColor))
                StatusBarColor = statusBarColor;

            // The raw type string stays in EntityType. Its enum form lives only on the domain side
            // and is not copied into the portal DTO.
            DomainEntityType = type.ToEnum<enDomaiModels>();
        }


        public Guid Guid { get; private set; }
        public Guid Reference { get; private set; }
        public String Description { get; private set; }
        public enDomaiModels DomainEntityType { get; private set; }
        public String EntityType { get; private set; }

        /// <summary>
        /// Lat and Lng come from the inherited nullable coordinates, so a missing position stays
        /// null in the DTO. Reference and DomainEntityType are not carried over.
        /// </summary>
        public GeoaspatialMapItemPortalDTO ToDTOForFilteredResponse()
        {
            return new GeoaspatialMapItemPortalDTO()
            {
                Id          = Guid,
                Description = Description,
                EntityType  = EntityType,
                Lat         = Latitude,
                Lng         = Longitude,
                PopupNotes  = PopupNotes,
                CustomIconName = CustomIconName,
                StatusBarColor=StatusBarColor
            };
        }

        public String PopupNotes { get; private set; }
        public String CustomIconName { get; private set; }=DeafultCustomIconName;
        //Hexadecimal HEX-color MIDDLEGREY
        public String StatusBarColor { get; private set; } =DeafultStatusBarColor;

        

        //STANDARD STYLE PROPERTYS:

        /// <summary>
        /// Default custom icon name for the map.
        /// </summary>
        public static String DeafultCustomIconName
        {
            get { return "Default"; }
        }

        /// <summary>
        /// Default status bar color for the map markers (color: MIDDLEGREY)
        /// </summary>
        public static String DeafultStatusBarColor
        {
            get { return "#808080"; }
        }
    }


}
