/*
 * Defines the data shapes behind job item labels. JobItemLabelDM carries everything printed on one
 * label: text fields, flags, counters, rendered barcode, QR and data matrix images as byte arrays,
 * and a nested JobItemLabelDataMatrixFields. That nested object flattens its string fields into
 * one pipe-delimited, length-capped text through DataMatrixString, stripping newlines and pipes
 * from each value first so field positions stay fixed. LabelRecordDM clones a JobItemLabelDM,
 * clears its image bytes and stores it as JSON, reading PrintVersion, JobSubItemsNumber and
 * SPInternalLegReference. TestPatternLabelDM is a separate holder with no logic.
 */
using System.Collections.Generic;
using System.Text;
using Infrastructure;
using Infrastructure.Helpers;
using System;


namespace DalleRel.Model.Label
{
    /// <summary>
    /// Pairs raw bytes in Barcode1d1 with a text value in Barcode1d1Text, plus six free text
    /// fields.
    /// </summary>
    public class TestPatternLabelDM
    {
        public byte[] Barcode1d1 { get; set; }
        public string Barcode1d1Text { get; set; }
        public string TestField1 { get; set; }
        public string TestField2 { get; set; }
        public string TestField3 { get; set; }
        public string TestField4 { get; set; }
        public string TestField5 { get; set; }
        public string TestField6 { get; set; }
    }


    /// <summary>
    /// Every field is a string, so numbers and timestamps must already be formatted before
    /// DataMatrixString reads them. Runtime serialization of JobItemLabelDM needs this nested type
    /// to be [Serializable] as well.
    /// </summary>
    [Serializable]
    public class JobItemLabelDataMatrixFields
    {

        public string Header { get; set; }
        public string LegReference { get; set; }
        public string ItemReference { get; set; }
        public string PrintTimestamp { get; set; }
        public string PrintVersion { get; set; }
        public string JobItemPKID { get; set; }
        public string LegPKID { get; set; }
        public string JobRef1 { get; set; }
        public string JobRef2 { get; set; }
        public string JobRef3 { get; set; }
        public string JobRef4 { get; set; }
        public string ToContactName { get; set; }
        public string ToContactPhone { get; set; }
        public string ToName { get; set; }
        public string ToAddress1 { get; set; }
        public string ToAddress2 { get; set; }
        public string ToAddress3 { get; set; }
        public string FromContactName { get; set; }
        public string FromContactPhone { get; set; }
        public string FromName { get; set; }
        public string FromAddress1 { get; set; }
        public string FromAddress2 { get; set; }
        public string FromAddress3 { get; set; }
        public string Qty { get; set; }
        public string Wgt { get; set; }
        public string Cubic { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// The X and Y parts of each count are separate fields and fill separate slots in
        /// DataMatrixString.
        /// </summary>
        public string ItemQtyXofY_X { get; set; }
        public string ItemQtyXofY_Y { get; set; }
        public string JobQtyXofY_X { get; set; }
        public string JobQtyXofY_Y { get; set; }
        public string QRCodeText { get; set; }

        /// <summary>
        /// Rebuilt on every get from the current property values, with nothing cached. The slot
        /// order is set here, not by declaration order: the four count fields follow LegReference,
        /// and Width comes before Length. A reader splitting on | depends on this order, so
        /// inserting or moving a field shifts every later slot.
        /// </summary>
        public string DataMatrixString
        {
            get
            {
                var stringData = new StringBuilder();
                var delim = "|";

                // Each value passes through RemoveIllegalCharacters, so a null becomes an empty
                // slot (a null Header with LegReference "L1" starts the text as "|L1|"), and no
                // value can add an extra |.
                stringData.Append(RemoveIllegalCharacters(Header));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(LegReference));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ItemQtyXofY_X));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ItemQtyXofY_Y));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobQtyXofY_X));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobQtyXofY_Y));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(PrintVersion));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(PrintTimestamp));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobItemPKID));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(LegPKID));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ItemReference));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Qty));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobRef1));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobRef2));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobRef3));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(JobRef4));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToContactName));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToContactPhone));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToName));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToAddress1));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToAddress2));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(ToAddress3));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Wgt));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Cubic));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Width));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Length));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Height));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromContactName));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromContactPhone));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromName));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromAddress1));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromAddress2));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(FromAddress3));
                stringData.Append(delim);
                stringData.Append(RemoveIllegalCharacters(Notes));
                stringData.Append(delim);
                // The last field has no trailing delimiter, so 35 fields give 34 separators.
                stringData.Append(RemoveIllegalCharacters(QRCodeText));

                string data = stringData.ToString();

                // The output is capped at 2300 characters. A 2,450-character text keeps its first
                // 2,300, which cuts into the last slots, so Notes and QRCodeText can be partly or
                // wholly lost and a split gives fewer than 35 parts. A 2,000-character text is
                // returned unchanged.
                data = data.Substring(0, Math.Min(data.Length, 2300));
                return data;
            }
        }

        /// <summary>
        /// Returns an empty string for null; otherwise replaces each occurrence of
        /// Environment.NewLine and of | with one space, so "A|B" becomes "A B". Environment.NewLine
        /// is "\r\n" on Windows and "\n" on Unix, and only that exact sequence is matched.
        /// </summary>
        private string RemoveIllegalCharacters(string Source)
        {
            var returnValue = Source ?? string.Empty;
            var replacementPairs = new List<string>();
            replacementPairs.Add(Environment.NewLine);
            replacementPairs.Add("|");

            // Each match becomes one space, so a Windows "\r\n" shortens the text by one
            // character, while a replaced | keeps the length the same.
            foreach (var item in replacementPairs)
            {
                returnValue = returnValue.Replace(item, " ");
            }

            return returnValue;
        }
    }


    /// <summary>
    /// Holds the full content of one job item label. LabelRecordDM clears the three byte arrays of
    /// rendered images on its clone before serializing it.
    /// </summary>
    [Serializable]
    public class JobItemLabelDM
    {
        public byte[] BarcodeSPInternalLegReference { get; set; }
        /// <summary>
        /// LabelRecordDM uses this as the record's Reference and as the key for a new version
        /// lookup.
        /// </summary>
        public string SPInternalLegReference { get; set; }

        public byte[] QRCode { get; set; }
        public byte[] DataMatrix { get; set; }
        public JobItemLabelDataMatrixFields DataMatrixFields { get; set; }

        public string ItemReferenceNumber { get; set; }
        /// <summary>
        /// A value of 0 makes LabelRecordDM request a new version; any other value becomes the
        /// record's Version.
        /// </summary>
        public int PrintVersion { get; set; }

        public string CompanyName { get; set; }
        public string JobNotes { get; set; }
        public string JobRef1 { get; set; }
        public string JobRef2 { get; set; }
        public string JobRef3 { get; set; }
        public string JobRef4 { get; set; }
        public string JobCustRef { get; set; }

        public string ToContactName { get; set; }
        public string ToContactPhone { get; set; }
        public string ToName { get; set; }
        public string ToAddressSmall { get; set; }
        public string ToAddressMid { get; set; }
        public string ToAddressBig { get; set; }
        public string ToAddressCombined { get; set; }

        public string FromContactName { get; set; }
        public string FromContactPhone { get; set; }
        public string FromName { get; set; }
        public string FromAddress1 { get; set; }
        public string FromAddress2 { get; set; }
        public string FromAddress3 { get; set; }

        public string ConNo { get; set; }
        public string Dimensions { get; set; }
        public string DeliveryNote { get; set; }
        public decimal? ItemQty { get; set; }
        public string ItemQtySubtypesFormatted { get; set; }
        public string ItemQtySubtypesFormattedOmitZeroValues { get; set; }
        public string WeightFormatted { get; set; }
        public string CubicFormatted { get; set; }
        /// <summary>
        /// These dates are not nullable, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DateRequired { get; set; }
        public DateTime DateFinishBy { get; set; }

        public string Timestamp { get; set; }
        public string TimestampAndVersion { get; set; }

        public string LabelCountString { get; set; }
        public int JobSubItemsTotal { get; set; }
        public int JobSubItemsStartCountForThisItem { get; set; }
        /// <summary>
        /// LabelRecordDM copies this into the record's VersionGroup.
        /// </summary>
        public int JobSubItemsNumber { get; set; }
        public string JobLabelCountString { get; set; }


        /// <summary>
        /// These flags are false unless set.
        /// </summary>
        public bool DangerousGoods { get; set; }
        public bool AuthorityToLeave { get; set; }
        public bool Overnight { get; set; }
        public bool SaturdayDelivery { get; set; }
        public bool RuralDelivery { get; set; }
        public bool Return { get; set; }

    }
}
