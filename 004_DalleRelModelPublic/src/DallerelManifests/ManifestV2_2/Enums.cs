/*
 * Declares the direction, door, goods temperature, measurement unit and mode enums for manifest
 * XML. They are bound to one shared XML namespace. No member has an XmlEnum attribute, so
 * XmlSerializer writes member names such as Forward or KGM. Renaming a member changes the XML a
 * reader must accept, but changing a numeric value does not.
 */
namespace Dallerel.Model.Public.DallerelManifests.ManifestV2_2
{
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dallerel.example/2018/Messaging/Manifest/v2")]
    public enum DirectionType
    {
        Imp = 0,
        Exp = 1,
        Dms = 2,
        Dmi = 3,
        Gen = 4,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dallerel.example/2018/Messaging/Manifest/v2")]
    public enum DoorType
    {
        Forward = 0,
        Rear = 1,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dallerel.example/2018/Messaging/Manifest/v2")]
    public enum GoodsTypeType
    {
        Frozen = 0,
        Chilled = 1,
        Ambient = 2,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dallerel.example/2018/Messaging/Manifest/v2")]
    public enum MeasurementUnitCodeType
    {
        M3 = 0,
        MTQ = 1,
        KGM = 2,
        IN = 3,
        FT = 4,
        CM = 5,
        M = 6,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dallerel.example/2018/Messaging/Manifest/v2")]
    public enum ModeType
    {
        Std = 0,
        Side = 1,
        Drop = 2,
    }
}
