/*
 * Declares the manifest enums (direction, door, goods temperature, measurement unit and mode) that
 * are bound to one shared XML namespace for XML serialization. No member carries an XmlEnum
 * attribute, so XmlSerializer writes each value by its member name, not its number. Renaming a
 * member therefore changes the XML text, while renumbering does not.
 */
namespace Dallerel.Model.Public.DallerelManifests.ManifestV2_1
{
    using System.Xml.Serialization;


    /// <summary>
    /// Only some of these enums also carry SerializableAttribute, which matters for binary
    /// serialization but not for XmlSerializer.
    /// </summary>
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
