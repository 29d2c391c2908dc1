/*
 * Describes an inbound manifest message as a tree of nested classes: a header with type, method
 * and version, one ManifestItem, its consignments and each consignment's items. Parties,
 * measurements, dimensions and time windows are nested types reused at several levels.
 * ValidationResult lists sit on the manifest, on each consignment and on each item, so outcomes
 * can be recorded at the level they concern. Constructors initialise only some collections and
 * nested objects, so which members start null differs by type.
 */
using System;
using System.Collections.Generic;
using DalleRel.Model.Rating;

namespace DalleRel.Model.Manifest
{
    public class DalleRelManifestMessage
    {

        public string MessageType { get; set; }
        public string MessageMethod { get; set; }
        public string VersionNo { get; set; }
        public ManifestItem Manifest { get; set; }

        /// <summary>
        /// Has no constructor, so Consignments and ValidationResults are null until assigned.
        /// ManifestDate is kept as text, while ShippingDate is a DateTime.
        /// </summary>
        public class ManifestItem
        {

            public string Account { get; set; }
            public string ManifestDate { get; set; }
            public string ManifestNo { get; set; }
            public DateTime ShippingDate { get; set; }
            public string SendingDepot { get; set; }
            public TransactionalParty Carrier { get; set; }
            public Boolean Pickup { get; set; }
            public string SpecialInstructions { get; set; }

            public List<Consignment> Consignments { get; set; }
            public List<ValidationResult> ValidationResults { get; set; }
        }

        public class Consignment
        {
            /// <summary>
            /// Creates the validation list and an empty rate model up front. GoodsTypes,
            /// ConsignmentItems, the parties, the measurements and both windows still start null.
            /// </summary>
            public Consignment()
            {
                ValidationResults = new List<ValidationResult>();
                RateConsignment = new RateConsignmentDomainModel();
            }

            public string CustomerConsignmentReferenceID { get; set; }
            public TransactionalParty Consignor { get; set; }
            public TransactionalParty Consignee { get; set; }
            public int FreightPlusConsigneeID { get; set; }
            public string Destination { get; set; }
            public string SDepot { get; set; }
            public string RDepot { get; set; }

            public string DefaultTruck { get; set; }
            public string TimeReadyBy { get; set; }
            public Measurement TotalGrossWeight { get; set; }
            public Measurement TotalGrossVolume { get; set; }
            public int TotalItems { get; set; }
            public int Chep { get; set; }
            public int Pallets { get; set; }

            public bool DGFlag { get; set; }
            public string Notes { get; set; }
            public bool ExpressDelivery { get; set; }
            public bool RuralDelivery { get; set; }

            public List<GoodsType> GoodsTypes { get; set; }
            public decimal FreightCharge { get; set; }

            public DateTimeRange PickupWindow { get; set; }

            /// <summary>
            /// DeliveryDate is a non-nullable DateTime, while PickupWindow and DeliveryWindow are
            /// objects that start null.
            /// </summary>
            public DateTime DeliveryDate { get; set; }
            public DateTimeRange DeliveryWindow { get; set; }
            public List<ConsignmentItem> ConsignmentItems { get; set; }
            public RateConsignmentDomainModel RateConsignment { get; set; }


            public List<ValidationResult> ValidationResults { get; set; }


            /// <summary>
            /// Messaging protocol friendly version of goods item
            /// </summary>
            public class ConsignmentItem
            {
                /// <summary>
                /// Only ValidationResults is created. Measurements, dimension and dangerous-goods
                /// details start null, and GoodsType defaults to Frozen, the enum's first member.
                /// </summary>
                public ConsignmentItem()
                {
                    ValidationResults = new List<ValidationResult>();
                }

                public string CustomerConsignmentItemReferenceID { get; set; }
                public string SenderReferemce { get; set; }
                public int LineItemNumber { get; set; }
                public decimal Quantity { get; set; }
                public string ItemType { get; set; }
                public string ItemDescription { get; set; }
                public Measurement TotalGrossVolume { get; set; }
                public Measurement TotalGrossWeight { get; set; }
                public DangerousGoods DangerousGood { get; set; }
                public GoodsType GoodsType { get; set; }
                public Dimension Dimension { get; set; }
                public List<ValidationResult> ValidationResults { get; set; }

                

                /// <summary>
                /// Holds a class and UN number pair as text; the parameterless constructor leaves
                /// both null.
                /// </summary>
                public class DangerousGoods
                {
                    public DangerousGoods()
                    {

                    }
                    public DangerousGoods(string dgClass, string dgUnNumber)
                    {
                        DgClass = dgClass;
                        DgUnNumber = dgUnNumber;
                    }
                    public string DgClass { get; set; }
                    public string DgUnNumber { get; set; }
                }

            }

            /// <summary>
            /// Nested in Consignment and used both by Consignment.GoodsTypes and by each item's
            /// GoodsType property.
            /// </summary>
            public enum GoodsType
            {
                Frozen,
                Chilled,
                DryGoods
            }
        }

        public class Dimension
        {
            public Measurement Depth { get; set; }
            public Measurement Height { get; set; }
            public Measurement Width { get; set; }
        }
        /// <summary>
        /// Pairs a decimal value with a unit code. The parameterless constructor leaves Value at 0
        /// and the unit at M3, the enum's first member.
        /// </summary>
        public class Measurement
        {
            public Measurement()
            {

            }

            public Measurement(decimal value, MeasurementUnitCodes measurementUnitCode)
            {
                Value = value;
                MeasurementUnitCode = measurementUnitCode;
            }

            public decimal Value { get; set; }
            public MeasurementUnitCodes MeasurementUnitCode { get; set; }

            public enum MeasurementUnitCodes
            {
                M3,
                MTQ,
                KGM
            }
        }

        /// <summary>
        /// Both address forms are created up front, so a new party has non-null Address,
        /// Address.GeographicalCoordinates and UnstructuredAddress. Callers can fill these without
        /// null checks.
        /// </summary>
        public class TransactionalParty
        {
            public TransactionalParty()
            {
                Address = new AddressInfo();
                UnstructuredAddress = new UnstructuredAddressInfo();
            }

            public string Name { get; set; }
            public string ReferenceNumber { get; set; }
            public string GLN { get; set; }

            public string GST { get; set; }
            public AddressInfo Address { get; set; }
            public UnstructuredAddressInfo UnstructuredAddress { get; set; }

            public class AddressInfo
            {
                public AddressInfo()
                {
                    GeographicalCoordinates = new GeographicalCoordinatess();
                }

                public string City { get; set; }
                public string CityCode { get; set; }
                public string CountryCode { get; set; }
                public string CountyCode { get; set; }
                public string CrossStreet { get; set; }
                public string CurrencyOfPartyCode { get; set; }
                public string LanguageOfThePartyCode { get; set; }
                public string Name { get; set; }
                public string PoBoxNumber { get; set; }
                public string PostalCode { get; set; }
                public string ProvinceCode { get; set; }
                public string State { get; set; }
                public string StreetAddressOne { get; set; }
                public string StreetAddressTwo { get; set; }

                public GeographicalCoordinatess GeographicalCoordinates { get; set; }

                /// <summary>
                /// Latitude and Longitude are held as text, so no numeric range or format is
                /// enforced.
                /// </summary>
                public class GeographicalCoordinatess
                {
                    public string Latitude { get; set; }
                    public string Longitude { get; set; }
                }

            }

            public class UnstructuredAddressInfo
            {
                public string AddressLineOne { get; set; }
                public string AddressLineTwo { get; set; }
                public string AddressLineThree { get; set; }
            }
        }

        /// <summary>
        /// No check ties From to To, so a range can be inverted.
        /// </summary>
        public class DateTimeRange
        {
            public DateTime From { get; set; }
            public DateTime To { get; set; }
        }

        /// <summary>
        /// Starts with an empty message list. ValidationResultType defaults to Valid, the enum's
        /// first member, so a new result reads as valid until another type is set.
        /// </summary>
        public class ValidationResult
        {
            public int ValidationResultID { get; set; }
            public List<string> ValidationMessages { get; set; }
            public ValidationResultTypes ValidationResultType { get; set; }
            public DateTime CreatedOn { get; set; }
            public string CreatedBy { get; set; }
            public ValidationResult()
            {
                ValidationMessages = new List<string>();
            }

            public enum ValidationResultTypes
            {
                Valid,
                NotValid,
                Warning
            }
        }
    }
}
