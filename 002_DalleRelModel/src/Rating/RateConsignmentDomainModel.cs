/*
 * Rating models. RateConsignmentDomainModel holds the consignment inputs, its items and the
 * per-item rating results, and each result carries detail lines. RateDomainModel holds price and
 * distance inputs. In the MobilePlus app, its constructor fills KM, Category and TptType from
 * custom data attributes on a leg and an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Rating
{
    public class RateConsignmentDomainModel : DomainModelBase
    {
        public string CustomerAccount { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string Consignee { get; set; }
        public string Desig { get; set; }        
        public decimal Weight { get; set; }
        public decimal Cubic { get; set; }        
        public bool RatedSuccessfully { get; set; }
        public string Message { get; set; }
        public List<Item> items { get; set; }        
        public List<RatingResult> RatingResults { get; set; }
        public bool rated { get; set; }
        public decimal ratedCharge { get; set; }

        /// <summary>
        /// Both lists are created here, so a newly built model has empty lists, not null ones,
        /// unless a caller replaces them.
        /// </summary>
        public RateConsignmentDomainModel()
        {
            items = new List<Item>();
            RatingResults = new List<RatingResult>();
        }
    }


    public class RatingResult
    {
        public int RatingResultID { get; set; }
        public int ObjectTypeID { get; set; }
        public string ObjectDescription { get; set; }

        public int ItemID { get; set; }
        public int RateType { get; set; }
        public string RateTypeDescription { get; set; }
        public bool RatedSuccessfully { get; set; }
        public string RateMessage { get; set; }
        /// <summary>
        /// The backing field keeps full precision, and only the getter rounds, so a set value is
        /// never changed when stored.
        /// </summary>
        private decimal _Charge;
        public decimal Charge
        {

            get
            {
                // The getter rounds to two places, with midpoints rounded away from zero. For
                // example, 12.345 reads as 12.35, -12.345 reads as -12.35 and 12.344 reads as
                // 12.34.
                return Math.Round(_Charge, 2, MidpointRounding.AwayFromZero);

            }
            set
            {
                _Charge = value;

            }

        }
        public bool RateUsed { get; set; }
        public string DisplayMessage { get; set; }
        public List<RatingResultDetailLine> RatingResultDetailLines { get; set; }

        public RatingResult()
        {
            // The detail line list starts empty, so callers can add lines without a null check.
            RatingResultDetailLines = new List<RatingResultDetailLine>();
        }
    }

    public class RatingResultDetailLine
    {
        public int LineNumber { get; set; }
        public bool RatedSuccessfully { get; set; }
        public string Message { get; set; }
        public decimal Rate { get; set; }
        public decimal Charge { get; set; }
        public decimal Quantity { get; set; }
        public decimal MinimumAmount { get; set; }
        public string MinimumBasis { get; set; }
    }

    public class Item
    {
        public int ItemID { get; set; }
        public decimal Quantity { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
        public string Desig { get; set; }

    }



    public class RateDomainModel : DomainModelBase
    {
        public string DBAccount { get; set; }
        public string Fleet { get; set; }
        public bool isCapitalJob { get; set; }
        public string JobAccount { get; set; }
        public string StockCode { get; set; }
        public decimal Qty { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal ContUnitPrice { get; set; }
        public decimal ExtendedPrice { get; set; }
        public string ContractNo { get; set; }
        public string Category { get; set; }
        public string TptType { get; set; }
        public decimal FlagFall { get; set; }
        public decimal PerKM { get; set; }
        public int FreeKM { get; set; }
        public decimal WaitRate { get; set; }
        public int KM { get; set; }
        public int TotalKM { get; set; }
        public decimal TotalKMCharge { get; set; }



        /// <summary>
        /// The parameterless constructor leaves every field at its default, such as 0 for numbers
        /// and null for strings.
        /// </summary>
        public RateDomainModel() { }



        public RateDomainModel(DalleRel.Model.Job.LegBaseDomainModel legTorate, DalleRel.Model.Job.ItemDM itemBase, DalleRel.Model.User.IUserContextDM context)
        {
            // All filling happens only when the context resolves to MobilePlus. For any other app,
            // this constructor sets nothing.
            if (context.ResolveApp() == Infrastructure.AppSettings.enApp.MobilePlus)
            {
                // A null or empty KM attribute gives 0. Otherwise the text goes to
                // Convert.ToInt32, which throws for non-integer text such as "12.5".
                KM = Infrastructure.ExtensionMethods.EntityExtensionMethods.IsNullOrEmpty(legTorate.CustomDataAttributes["KM"].Value) == true
                     ? 0 : Convert.ToInt32(legTorate.CustomDataAttributes["KM"].Value);

                Category = itemBase.CustomDataAttributes["Category"].Value;

                // The FleetType value must not be null, because ToUpper is called on it. The check
                // is case-insensitive only through this upper-casing.
                if (new[] { "HOIST", "WALKER", "STRETCHER" }.Contains(legTorate.CustomDataAttributes["FleetType"].Value.ToUpper()))
                {
                    // The original casing is kept, so "Hoist" matches HOIST but is stored as
                    // "Hoist".
                    TptType = legTorate.CustomDataAttributes["FleetType"].Value;

                }
                else
                {
                    // Any fleet type outside the three listed is stored as "Other".
                    TptType = "Other";
                }


            }

        }
    }
}
