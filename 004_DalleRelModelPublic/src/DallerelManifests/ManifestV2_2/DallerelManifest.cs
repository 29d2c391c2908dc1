/*
 * Maps a DallerelManifest XML document to C# objects for XmlSerializer, in both directions. The
 * root carries message strings and an array of ManifestType, and a manifest carries callbacks and
 * consignments. A consignment ties together parties with addresses, pickup and delivery windows,
 * item lines and returnable assets, and those use Measurement, DimensionType and PackageDeposit.
 * Item lines here also carry a ConsignmentReference string of their own. No property does anything
 * beyond storing its value. Optional elements are switched on and off by Specified flags that the
 * caller sets before writing and the serializer sets when reading.
 */
using System;
using System.Xml.Serialization;

namespace Dallerel.Model.Public.DallerelManifests.ManifestV2_2
{
    /// <summary>
    /// Top-level element of the document, named by XmlRoot. AnonymousType means its schema type is
    /// defined inside the root element instead of as a named type. The namespace given here matches
    /// the one on every other class here, which is what lets child elements be matched on reading;
    /// elements under a different namespace would be skipped.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2", IsNullable = false)]
    public class DallerelManifest
    {

        private string messageTypeField;

        private string messageMethodField;

        private string versionNoField;

        /// <summary>
        /// While null, no Manifests element is written. Assigning an empty array instead writes an
        /// empty wrapper, which reads back as an empty array, not null.
        /// </summary>
        private ManifestType[] manifestsField;

        public string MessageType
        {
            get
            {
                return this.messageTypeField;
            }
            set
            {
                this.messageTypeField = value;
            }
        }

        public string MessageMethod
        {
            get
            {
                return this.messageMethodField;
            }
            set
            {
                this.messageMethodField = value;
            }
        }

        /// <summary>
        /// Stored and written as plain text. Nothing here inspects VersionNo, so it does not
        /// influence which elements are expected or produced.
        /// </summary>
        public string VersionNo
        {
            get
            {
                return this.versionNoField;
            }
            set
            {
                this.versionNoField = value;
            }
        }

        /// <summary>
        /// Each non-null entry becomes a Manifest element inside a Manifests wrapper. Because
        /// IsNullable is false, nulls are dropped: writing four entries of which two are null and
        /// reading back yields an array of two. The caller's array is kept by reference, not
        /// copied.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Manifest", IsNullable = false)]
        public ManifestType[] Manifests
        {
            get
            {
                return this.manifestsField;
            }
            set
            {
                this.manifestsField = value;
            }
        }
    }

    /// <summary>
    /// A single manifest with account, number, depot, branch and instruction strings, booking and
    /// shipping dates, and arrays of callbacks and consignments. BookingDate lacks a Specified
    /// flag, so an unassigned one is still written, as the date of DateTime.MinValue. ShippingDate
    /// appears only when ShippingDateSpecified is true.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class ManifestType
    {

        private string accountField;

        private System.DateTime bookingDateField;

        private string manifestNoField;

        private System.DateTime shippingDateField;

        /// <summary>
        /// False by default, which keeps ShippingDate out of new manifests until the flag is
        /// raised. Assigning ShippingDate leaves this field unchanged.
        /// </summary>
        private bool shippingDateFieldSpecified;

        private string sendingDepotField;

        private string specialInstructionsField;

        private string branchField;

        private CallBackType[] callBacksField;

        private ConsignmentType[] consignmentsField;

        public string Account
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
            }
        }

        /// <summary>
        /// With DataType "date" only the day is written, as xs:date: a booking at 09:15 becomes
        /// just its date in the XML and comes back with a time of midnight.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime BookingDate
        {
            get
            {
                return this.bookingDateField;
            }
            set
            {
                this.bookingDateField = value;
            }
        }

        public string ManifestNo
        {
            get
            {
                return this.manifestNoField;
            }
            set
            {
                this.manifestNoField = value;
            }
        }

        /// <summary>
        /// Written under the same date-only rule, but only while ShippingDateSpecified is true.
        /// Setting a date here and forgetting the flag yields no ShippingDate element and no error.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime ShippingDate
        {
            get
            {
                return this.shippingDateField;
            }
            set
            {
                this.shippingDateField = value;
            }
        }

        /// <summary>
        /// XmlIgnore stops this bool being written as an element of its own. The serializer finds
        /// it by name (ShippingDate plus Specified), consults it before writing ShippingDate, and
        /// sets it to true whenever it reads that element, so both names must change together.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingDateSpecified
        {
            get
            {
                return this.shippingDateFieldSpecified;
            }
            set
            {
                this.shippingDateFieldSpecified = value;
            }
        }

        public string SendingDepot
        {
            get
            {
                return this.sendingDepotField;
            }
            set
            {
                this.sendingDepotField = value;
            }
        }

        public string SpecialInstructions
        {
            get
            {
                return this.specialInstructionsField;
            }
            set
            {
                this.specialInstructionsField = value;
            }
        }

        public string Branch
        {
            get
            {
                return this.branchField;
            }
            set
            {
                this.branchField = value;
            }
        }

        /// <summary>
        /// One CallBack element per non-null entry, inside a CallBacks wrapper. With a null array
        /// the wrapper is omitted and the manifest carries no callbacks.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CallBack", IsNullable = false)]
        public CallBackType[] CallBacks
        {
            get
            {
                return this.callBacksField;
            }
            set
            {
                this.callBacksField = value;
            }
        }

        /// <summary>
        /// Consignment entries sit under a Consignments wrapper. No code here insists on any
        /// entries, so null and empty both serialize without error.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Consignment", IsNullable = false)]
        public ConsignmentType[] Consignments
        {
            get
            {
                return this.consignmentsField;
            }
            set
            {
                this.consignmentsField = value;
            }
        }
    }

    /// <summary>
    /// A callback URI and token kept as two plain strings. Each is written when set and skipped
    /// when null, with no format check on either.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class CallBackType
    {

        private string callBackURIField;

        private string callBackSecurityTokenField;

        public string CallBackURI
        {
            get
            {
                return this.callBackURIField;
            }
            set
            {
                this.callBackURIField = value;
            }
        }

        public string CallBackSecurityToken
        {
            get
            {
                return this.callBackSecurityTokenField;
            }
            set
            {
                this.callBackSecurityTokenField = value;
            }
        }
    }

    /// <summary>
    /// Deposit details for a returnable asset. The two DateTimes and the decimal each pair with a
    /// Specified flag, so they can be included or left out one by one, while the identification
    /// string is left out only when null. No DataType is set, so the DateTimes keep their time of
    /// day in the XML.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class PackageDeposit
    {

        private System.DateTime depositValueEffectiveDateTimeField;

        private bool depositValueEffectiveDateTimeFieldSpecified;

        private System.DateTime depositValueEndDateTimeField;

        private bool depositValueEndDateTimeFieldSpecified;

        private decimal returnablePackageDepositAmountField;

        private bool returnablePackageDepositAmountFieldSpecified;

        private string returnablePackageDepositIdentificationField;

        /// <summary>
        /// Included only when DepositValueEffectiveDateTimeSpecified is true. The end date has its
        /// own flag, and no code checks that the end comes after the start.
        /// </summary>
        public System.DateTime DepositValueEffectiveDateTime
        {
            get
            {
                return this.depositValueEffectiveDateTimeField;
            }
            set
            {
                this.depositValueEffectiveDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepositValueEffectiveDateTimeSpecified
        {
            get
            {
                return this.depositValueEffectiveDateTimeFieldSpecified;
            }
            set
            {
                this.depositValueEffectiveDateTimeFieldSpecified = value;
            }
        }

        public System.DateTime DepositValueEndDateTime
        {
            get
            {
                return this.depositValueEndDateTimeField;
            }
            set
            {
                this.depositValueEndDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepositValueEndDateTimeSpecified
        {
            get
            {
                return this.depositValueEndDateTimeFieldSpecified;
            }
            set
            {
                this.depositValueEndDateTimeFieldSpecified = value;
            }
        }

        /// <summary>
        /// A deposit amount of 25.00 with ReturnablePackageDepositAmountSpecified false is never
        /// written. On reading, a missing amount leaves 0 here and the flag false, so the flag
        /// distinguishes an absent amount from a genuine zero.
        /// </summary>
        public decimal ReturnablePackageDepositAmount
        {
            get
            {
                return this.returnablePackageDepositAmountField;
            }
            set
            {
                this.returnablePackageDepositAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnablePackageDepositAmountSpecified
        {
            get
            {
                return this.returnablePackageDepositAmountFieldSpecified;
            }
            set
            {
                this.returnablePackageDepositAmountFieldSpecified = value;
            }
        }

        public string ReturnablePackageDepositIdentification
        {
            get
            {
                return this.returnablePackageDepositIdentificationField;
            }
            set
            {
                this.returnablePackageDepositIdentificationField = value;
            }
        }
    }

    /// <summary>
    /// A returnable asset: identifier strings, an emptiness flag, an optional capacity Measurement,
    /// owner id and name, a contained quantity and a PackageDeposit. Any nested object left null is
    /// omitted along with all its children.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class ReturnableAssetType
    {

        private string alternativeReturnableAssetIdentificationField;

        private string graiField;

        private bool isReturnableAssetEmptyField;

        private bool isReturnableAssetEmptyFieldSpecified;

        private Measurement returnableAssetCapacityContentField;

        private string returnableAssetOwnerIdField;

        private string returnableAssetOwnerNameField;

        private decimal returnableAssetsContainedQuantityField;

        private bool returnableAssetsContainedQuantityFieldSpecified;

        private PackageDeposit returnableAssetPackageDepositField;

        public string AlternativeReturnableAssetIdentification
        {
            get
            {
                return this.alternativeReturnableAssetIdentificationField;
            }
            set
            {
                this.alternativeReturnableAssetIdentificationField = value;
            }
        }

        public string GRAI
        {
            get
            {
                return this.graiField;
            }
            set
            {
                this.graiField = value;
            }
        }

        /// <summary>
        /// The paired IsReturnableAssetEmptySpecified flag stands in for "unknown". False writes
        /// nothing at all, while true writes this bool even when its value is false.
        /// </summary>
        public bool IsReturnableAssetEmpty
        {
            get
            {
                return this.isReturnableAssetEmptyField;
            }
            set
            {
                this.isReturnableAssetEmptyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReturnableAssetEmptySpecified
        {
            get
            {
                return this.isReturnableAssetEmptyFieldSpecified;
            }
            set
            {
                this.isReturnableAssetEmptyFieldSpecified = value;
            }
        }

        public Measurement ReturnableAssetCapacityContent
        {
            get
            {
                return this.returnableAssetCapacityContentField;
            }
            set
            {
                this.returnableAssetCapacityContentField = value;
            }
        }

        public string ReturnableAssetOwnerId
        {
            get
            {
                return this.returnableAssetOwnerIdField;
            }
            set
            {
                this.returnableAssetOwnerIdField = value;
            }
        }

        public string ReturnableAssetOwnerName
        {
            get
            {
                return this.returnableAssetOwnerNameField;
            }
            set
            {
                this.returnableAssetOwnerNameField = value;
            }
        }

        /// <summary>
        /// Optional through its Specified flag. A missing element reads back as 0 with the flag
        /// false, so check the flag before treating 0 as supplied.
        /// </summary>
        public decimal ReturnableAssetsContainedQuantity
        {
            get
            {
                return this.returnableAssetsContainedQuantityField;
            }
            set
            {
                this.returnableAssetsContainedQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnableAssetsContainedQuantitySpecified
        {
            get
            {
                return this.returnableAssetsContainedQuantityFieldSpecified;
            }
            set
            {
                this.returnableAssetsContainedQuantityFieldSpecified = value;
            }
        }

        public PackageDeposit ReturnableAssetPackageDeposit
        {
            get
            {
                return this.returnableAssetPackageDepositField;
            }
            set
            {
                this.returnableAssetPackageDepositField = value;
            }
        }
    }

    /// <summary>
    /// Value plus MeasurementUnitCode. Value has no Specified flag, so it is always written when
    /// the Measurement is, as 0 if never set. Omitting a measurement means leaving the owner's
    /// reference null rather than creating an empty object.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class Measurement
    {

        private decimal valueField;

        private MeasurementUnitCodeType measurementUnitCodeField;

        public decimal Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public MeasurementUnitCodeType MeasurementUnitCode
        {
            get
            {
                return this.measurementUnitCodeField;
            }
            set
            {
                this.measurementUnitCodeField = value;
            }
        }
    }

    /// <summary>
    /// Depth, height and width as separate Measurements. Each may be null and is then left out, and
    /// their units are never compared.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class DimensionType
    {

        private Measurement depthField;

        private Measurement heightField;

        private Measurement widthField;

        public Measurement Depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        public Measurement Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        public Measurement Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }

    /// <summary>
    /// Both members are plain strings written as given. A DGUNNumber such as 007 keeps its leading
    /// zeros, since no number parsing happens.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class DangerousGoodsType
    {

        private string dGClassField;

        private string dGUNNumberField;

        public string DGClass
        {
            get
            {
                return this.dGClassField;
            }
            set
            {
                this.dGClassField = value;
            }
        }

        public string DGUNNumber
        {
            get
            {
                return this.dGUNNumberField;
            }
            set
            {
                this.dGUNNumberField = value;
            }
        }
    }

    /// <summary>
    /// An item line within a consignment: reference strings, line number, quantity, type,
    /// description, gross volume and weight, dangerous goods, goods type, dimensions, dehire depot,
    /// release reference, doors and a consignment reference. Quantity, GoodsType and Doors are
    /// optional through Specified flags; the other members are reference types left out when null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class ConsignmentItemType
    {

        private string customerConsignmentItemReferenceIDField;

        private string lineItemNumberField;

        private decimal quantityField;

        private bool quantityFieldSpecified;

        private string itemTypeField;

        private string itemDescriptionField;

        private Measurement totalGrossVolumeField;

        private Measurement totalGrossWeightField;

        private DangerousGoodsType dangerousGoodField;

        private GoodsTypeType goodsTypeField;

        private bool goodsTypeFieldSpecified;

        private DimensionType dimensionField;

        private TransactionalParty dehireDepotField;

        private string releaseReferenceField;

        private DoorType doorsField;

        private bool doorsFieldSpecified;

        private string consignmentReferenceField;

        public string CustomerConsignmentItemReferenceID
        {
            get
            {
                return this.customerConsignmentItemReferenceIDField;
            }
            set
            {
                this.customerConsignmentItemReferenceIDField = value;
            }
        }

        /// <summary>
        /// Labelled positiveInteger in the schema mapping yet typed as string, so assigning 0, -1
        /// or non-numeric text goes unchallenged here. The caller or a schema check must enforce
        /// the range.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string LineItemNumber
        {
            get
            {
                return this.lineItemNumberField;
            }
            set
            {
                this.lineItemNumberField = value;
            }
        }

        /// <summary>
        /// The setter stores the number only; to get a Quantity of 12.5 into the XML,
        /// QuantitySpecified must be true as well.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified
        {
            get
            {
                return this.quantityFieldSpecified;
            }
            set
            {
                this.quantityFieldSpecified = value;
            }
        }

        public string ItemType
        {
            get
            {
                return this.itemTypeField;
            }
            set
            {
                this.itemTypeField = value;
            }
        }

        public string ItemDescription
        {
            get
            {
                return this.itemDescriptionField;
            }
            set
            {
                this.itemDescriptionField = value;
            }
        }

        public Measurement TotalGrossVolume
        {
            get
            {
                return this.totalGrossVolumeField;
            }
            set
            {
                this.totalGrossVolumeField = value;
            }
        }

        public Measurement TotalGrossWeight
        {
            get
            {
                return this.totalGrossWeightField;
            }
            set
            {
                this.totalGrossWeightField = value;
            }
        }

        public DangerousGoodsType DangerousGood
        {
            get
            {
                return this.dangerousGoodField;
            }
            set
            {
                this.dangerousGoodField = value;
            }
        }

        public GoodsTypeType GoodsType
        {
            get
            {
                return this.goodsTypeField;
            }
            set
            {
                this.goodsTypeField = value;
            }
        }

        /// <summary>
        /// Linked to GoodsType by name. While this flag is false, GoodsType is not written whatever
        /// it holds, and a document without the element leaves GoodsType at its default with this
        /// flag false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GoodsTypeSpecified
        {
            get
            {
                return this.goodsTypeFieldSpecified;
            }
            set
            {
                this.goodsTypeFieldSpecified = value;
            }
        }

        public DimensionType Dimension
        {
            get
            {
                return this.dimensionField;
            }
            set
            {
                this.dimensionField = value;
            }
        }

        /// <summary>
        /// A TransactionalParty, the same type used for consignors and consignees, giving the depot
        /// a name, reference, GLN, GST and address. Null leaves it out.
        /// </summary>
        public TransactionalParty DehireDepot
        {
            get
            {
                return this.dehireDepotField;
            }
            set
            {
                this.dehireDepotField = value;
            }
        }

        public string ReleaseReference
        {
            get
            {
                return this.releaseReferenceField;
            }
            set
            {
                this.releaseReferenceField = value;
            }
        }

        public DoorType Doors
        {
            get
            {
                return this.doorsField;
            }
            set
            {
                this.doorsField = value;
            }
        }

        /// <summary>
        /// Doors is written only while this flag is true, mirroring GoodsTypeSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoorsSpecified
        {
            get
            {
                return this.doorsFieldSpecified;
            }
            set
            {
                this.doorsFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gives each item line its own reference string, omitted when null. It is separate from
        /// the parent consignment's ConsignmentReference1 to ConsignmentReference4 slots, and
        /// nothing checks that it matches any of them.
        /// </summary>
        public string ConsignmentReference
        {
            get
            {
                return this.consignmentReferenceField;
            }
            set
            {
                this.consignmentReferenceField = value;
            }
        }
    }

    /// <summary>
    /// Shared party type with four strings and an optional AddressInfo, each omitted when null. The
    /// owning properties keep whatever reference they receive, so one instance set as both
    /// Consignor and Consignee is shared in memory, and edits through either show in both. The
    /// serializer writes a full copy under each element, and deserializing creates two distinct
    /// objects.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class TransactionalParty
    {

        private string nameField;

        private string referenceNumberField;

        private string gLNField;

        private string gSTField;

        private AddressInfo addressField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string ReferenceNumber
        {
            get
            {
                return this.referenceNumberField;
            }
            set
            {
                this.referenceNumberField = value;
            }
        }

        public string GLN
        {
            get
            {
                return this.gLNField;
            }
            set
            {
                this.gLNField = value;
            }
        }

        public string GST
        {
            get
            {
                return this.gSTField;
            }
            set
            {
                this.gSTField = value;
            }
        }

        public AddressInfo Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }
    }

    /// <summary>
    /// Address made of six optional strings, each written only when non-null. There is no
    /// validation, and CountryCode is passed through exactly as assigned.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class AddressInfo
    {

        private string nameField;

        private string streetAddressOneField;

        private string streetAddressTwoField;

        private string cityField;

        private string postalCodeField;

        private string countryCodeField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string StreetAddressOne
        {
            get
            {
                return this.streetAddressOneField;
            }
            set
            {
                this.streetAddressOneField = value;
            }
        }

        public string StreetAddressTwo
        {
            get
            {
                return this.streetAddressTwoField;
            }
            set
            {
                this.streetAddressTwoField = value;
            }
        }

        public string City
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        public string PostalCode
        {
            get
            {
                return this.postalCodeField;
            }
            set
            {
                this.postalCodeField = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return this.countryCodeField;
            }
            set
            {
                this.countryCodeField = value;
            }
        }
    }

    /// <summary>
    /// Both ends are always written, with their time of day, because neither has a Specified flag
    /// or a date DataType, and nothing checks that From precedes To. An unfilled range writes
    /// DateTime.MinValue at both ends, so unused windows are better left null on the consignment.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class DateTimeRange
    {

        private System.DateTime fromField;

        private System.DateTime toField;

        public System.DateTime From
        {
            get
            {
                return this.fromField;
            }
            set
            {
                this.fromField = value;
            }
        }

        public System.DateTime To
        {
            get
            {
                return this.toField;
            }
            set
            {
                this.toField = value;
            }
        }
    }

    /// <summary>
    /// One consignment: entering party, consignor, consignee, pickup and delivery windows, pallets,
    /// four reference slots, direction, mode, vessel, voyage, customs reference, items and
    /// returnable assets. EnteredOn, Direction and Mode have Specified flags; the rest are
    /// reference types omitted while null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dallerel.example/2018/Messaging/Manifest/v2")]
    public class ConsignmentType
    {

        private string customerConsignmentReferenceIDField;

        private TransactionalParty enteredByField;

        private System.DateTime enteredOnField;

        private bool enteredOnFieldSpecified;

        private TransactionalParty consignorField;

        private TransactionalParty consigneeField;

        private string destinationField;

        private DateTimeRange pickupWindowField;

        private DateTimeRange deliveryWindowField;

        private string palletsField;

        private string consignmentReference1Field;

        private string consignmentReference2Field;

        private string consignmentReference3Field;

        private string consignmentReference4Field;

        private DirectionType directionField;

        private bool directionFieldSpecified;

        private ModeType modeField;

        private bool modeFieldSpecified;

        private string vesselField;

        private string voyageReferenceField;

        private string customsReferenceField;

        private ConsignmentItemType[] consignmentItemsField;

        private ReturnableAssetType[] returnableAssetsField;

        public string CustomerConsignmentReferenceID
        {
            get
            {
                return this.customerConsignmentReferenceIDField;
            }
            set
            {
                this.customerConsignmentReferenceIDField = value;
            }
        }

        public TransactionalParty EnteredBy
        {
            get
            {
                return this.enteredByField;
            }
            set
            {
                this.enteredByField = value;
            }
        }

        /// <summary>
        /// There is no date DataType here, so the time of day is kept, unlike BookingDate and
        /// ShippingDate. The element appears only while EnteredOnSpecified is true.
        /// </summary>
        public System.DateTime EnteredOn
        {
            get
            {
                return this.enteredOnField;
            }
            set
            {
                this.enteredOnField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnteredOnSpecified
        {
            get
            {
                return this.enteredOnFieldSpecified;
            }
            set
            {
                this.enteredOnFieldSpecified = value;
            }
        }

        public TransactionalParty Consignor
        {
            get
            {
                return this.consignorField;
            }
            set
            {
                this.consignorField = value;
            }
        }

        public TransactionalParty Consignee
        {
            get
            {
                return this.consigneeField;
            }
            set
            {
                this.consigneeField = value;
            }
        }

        public string Destination
        {
            get
            {
                return this.destinationField;
            }
            set
            {
                this.destinationField = value;
            }
        }

        /// <summary>
        /// Each window is its own DateTimeRange. A null window writes nothing; a non-null one
        /// always writes both From and To.
        /// </summary>
        public DateTimeRange PickupWindow
        {
            get
            {
                return this.pickupWindowField;
            }
            set
            {
                this.pickupWindowField = value;
            }
        }

        public DateTimeRange DeliveryWindow
        {
            get
            {
                return this.deliveryWindowField;
            }
            set
            {
                this.deliveryWindowField = value;
            }
        }

        /// <summary>
        /// The schema type is xs:integer but the value is a string, so text such as 3.5 can be
        /// assigned and nothing here refuses it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Pallets
        {
            get
            {
                return this.palletsField;
            }
            set
            {
                this.palletsField = value;
            }
        }

        /// <summary>
        /// The four reference slots are independent strings. Any may be null, and they need not be
        /// filled in sequence.
        /// </summary>
        public string ConsignmentReference1
        {
            get
            {
                return this.consignmentReference1Field;
            }
            set
            {
                this.consignmentReference1Field = value;
            }
        }

        public string ConsignmentReference2
        {
            get
            {
                return this.consignmentReference2Field;
            }
            set
            {
                this.consignmentReference2Field = value;
            }
        }

        public string ConsignmentReference3
        {
            get
            {
                return this.consignmentReference3Field;
            }
            set
            {
                this.consignmentReference3Field = value;
            }
        }

        public string ConsignmentReference4
        {
            get
            {
                return this.consignmentReference4Field;
            }
            set
            {
                this.consignmentReference4Field = value;
            }
        }

        public DirectionType Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        /// <summary>
        /// Controls whether Direction is written at all, regardless of its value. ModeSpecified
        /// plays the same role for Mode.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DirectionSpecified
        {
            get
            {
                return this.directionFieldSpecified;
            }
            set
            {
                this.directionFieldSpecified = value;
            }
        }

        public ModeType Mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModeSpecified
        {
            get
            {
                return this.modeFieldSpecified;
            }
            set
            {
                this.modeFieldSpecified = value;
            }
        }

        public string Vessel
        {
            get
            {
                return this.vesselField;
            }
            set
            {
                this.vesselField = value;
            }
        }

        public string VoyageReference
        {
            get
            {
                return this.voyageReferenceField;
            }
            set
            {
                this.voyageReferenceField = value;
            }
        }

        public string CustomsReference
        {
            get
            {
                return this.customsReferenceField;
            }
            set
            {
                this.customsReferenceField = value;
            }
        }

        /// <summary>
        /// Each non-null item becomes a ConsignmentItem inside a ConsignmentItems wrapper. Array
        /// order and LineItemNumber are unrelated, so the numbers may repeat or skip without any
        /// check here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ConsignmentItem", IsNullable = false)]
        public ConsignmentItemType[] ConsignmentItems
        {
            get
            {
                return this.consignmentItemsField;
            }
            set
            {
                this.consignmentItemsField = value;
            }
        }

        /// <summary>
        /// Same wrapper pattern with ReturnableAsset children; a null array omits the wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ReturnableAsset", IsNullable = false)]
        public ReturnableAssetType[] ReturnableAssets
        {
            get
            {
                return this.returnableAssetsField;
            }
            set
            {
                this.returnableAssetsField = value;
            }
        }
    }
}
