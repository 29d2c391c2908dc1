/*
 * Turns one DataRow of consignment data into label printer command text and returns it as a string
 * for the caller to send. WriteDMAX1 and WriteDMAX6 follow the same order: a setup header built
 * from the feed, speed, origin and heat arguments, fixed-position text for the carrier, customer
 * and address columns, barcodes of LabelBarcodeCR each paired with LabelHumanCR text, a signature
 * line and an end command, then an optional second label with the destination code. WriteDMAX6
 * also wraps its labels in graphic upload and delete commands. PadNumber and SafeSubstring keep
 * numeric settings four digits wide and cut column text without throwing on short values.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Infrastructure.Printing
{
    // defined as internal, other namespaces do not need to use this class.
    internal class DatamaxLabelGenerator
    {
        #region DATAMAX LABEL WRITE, Template = 1 as 200dpi

        /// <summary>
        /// Builds the template 1 label. Every column is read by name from r, so a row that lacks
        /// one of them throws from the DataRow indexer. A true blnLabelDate leaves out the date
        /// line and a true blnPrintItemQty leaves out the part count, while a true
        /// blnPrintDestCodeLbl appends the destination label after the first "E".
        /// </summary>
        public string WriteDMAX1(DataRow r, string consNote, string PrintFeed,
            string PrinterSpeed, string PrinterYStart, string PrintXStart, string PrinterHeat,
            string CarrierName, string CustomerDisplayName, string CustomerDisplayPhone, string strFileName,
            bool blnLabelDate, bool blnPrintDestCodeLbl, bool blnPrintItemQty)
        {
            // Write the label
            string strClient = string.Empty;
            int iUnIsNo = 0;
            string labelBarcode = r["LabelBarcodeCR"].ToString();
            string coCode = r["CoCode"].ToString();
            // The builder starts with a newline, so the returned text begins with a line break
            // ahead of the first command.
            StringBuilder SB = new StringBuilder(Environment.NewLine);

            // Label Start
            SB.Append("\u0002m" + Environment.NewLine);
            // Feed, Y start and X start go through PadNumber, so "25" becomes "0025"; speed and
            // heat are appended as given, with no padding.
            SB.Append("\u0002Kf" + PadNumber(PrintFeed) + Environment.NewLine);
            SB.Append("\u0002SG" + Environment.NewLine);
            SB.Append("\u0002d" + Environment.NewLine);
            SB.Append("\u0002O0000" + Environment.NewLine);
            SB.Append("\u0002L" + Environment.NewLine);
            SB.Append("P" + PrinterSpeed + Environment.NewLine);
            SB.Append("A2" + Environment.NewLine);
            SB.Append("R" + PadNumber(PrinterYStart) + Environment.NewLine);
            SB.Append("C" + PadNumber(PrintXStart) + Environment.NewLine);
            SB.Append("D11" + Environment.NewLine);
            SB.Append("H" + PrinterHeat + Environment.NewLine);

            // Each text line is a fixed command prefix followed directly by the value, with no
            // separator, so values are printed exactly as passed in.
            SB.Append("392200211501000" + CarrierName + Environment.NewLine);
            SB.Append("491100400500035" + CustomerDisplayName + Environment.NewLine);
            SB.Append("491100200500065" + CustomerDisplayPhone + Environment.NewLine);
            SB.Append("1X1100000000070l00161160" + Environment.NewLine);

            // Main Wording
            SB.Append("491100400500130" + r["CompanyName"].ToString() + Environment.NewLine);
            SB.Append("491100300500175" + r["Contact"].ToString() + Environment.NewLine);
            SB.Append("491100300500220" + r["Address1"].ToString() + Environment.NewLine);
            SB.Append("491100300500265" + r["Address2"].ToString() + Environment.NewLine);
            SB.Append("491100300500310" + r["Address3"].ToString() + Environment.NewLine);
            SB.Append("491100300500355" + r["Address4"].ToString() + Environment.NewLine);
            SB.Append("491100600500425" + r["Address5"].ToString() + Environment.NewLine);

            if (!blnLabelDate)
            {
                // ToShortDateString uses the current culture's short date pattern, so the printed
                // format follows the machine's settings.
                SB.Append("491100109000180DATE : " + DateTime.Now.ToShortDateString() + Environment.NewLine);
            }
            SB.Append("491100109000220YOUR ORDER NO:" + Environment.NewLine);
            SB.Append("491100109000260" + r["ItemDescription"].ToString() + Environment.NewLine);

            // Delivery Notes
            SB.Append("491100100500455" + SafeSubstring(r["DeliveryNotes"].ToString(), 0, 80) + Environment.NewLine);
            SB.Append("491100100500480" + SafeSubstring(r["DeliveryNotes"].ToString(), 80, 160) + Environment.NewLine);

            if (!blnPrintItemQty)
            {
                // Prints the part count as text, e.g. "2 of 5" from ConIDPartNumber 2 and
                // TotalParts 5.
                SB.Append("492200209000330" + r["ConIDPartNumber"].ToString() + " of " + r["TotalParts"].ToString() + Environment.NewLine);
            }

            SB.Append("A5" + Environment.NewLine);
            // Up to the first three characters, printed at the A5 size set just above until the A2
            // below.
            SB.Append("494300209000428" + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + Environment.NewLine);

            // Two day information
            if (!r.IsNull("FlagTwoDay"))
            {
                // The IsNull check must come first, because Convert.ToBoolean on DBNull throws
                // InvalidCastException.
                if (Convert.ToBoolean(r["FlagTwoDay"]))
                {
                    SB.Append("492200109000482** 2 DAY **" + Environment.NewLine);
                }
            }

            // ************* Small Font Text *************
            SB.Append("A2" + Environment.NewLine); // Text should be bracketed as 2, ie, x1 minimum
            SB.Append("491100200500520Consignment Ref:\u00A0 " + consNote + Environment.NewLine);
            SB.Append("491100205200520ZONE = " + r["ServiceCode"].ToString() + Environment.NewLine);

            // The measurement line is left out for CoCode "M" and "R". The zero tests compare
            // text, so only a Cubic of exactly "0.000" and a Weight of exactly "0" count as zero.
            // Cubic "1.250" with Weight "12" prints "Cubic = 1.250 m3 - 12 Kg", while Cubic
            // "0.000" prints the weight line whatever Weight holds.
            if (coCode != "M" && coCode != "R")
            {
                if (!r.IsNull("Cubic") && r["Cubic"].ToString() != "0.000")
                {
                    if (!r.IsNull("Weight") && r["Weight"].ToString() != "0")
                    {
                        SB.Append("491100207600520Cubic = " + r["Cubic"].ToString() + " m3 - " + r["Weight"].ToString() + " Kg" + Environment.NewLine);
                    }
                    else
                    {
                        SB.Append("491100208200520Cubic = " + r["Cubic"].ToString() + " m3" + Environment.NewLine);
                    }
                }
                else
                {
                    SB.Append("491100208200520Weight = " + r["Weight"].ToString() + " Kg" + Environment.NewLine);
                }
            }

            // Delivery Scan Area
            SB.Append("A5" + Environment.NewLine); // Text should be bracketed as 5, ie, x2 default
            SB.Append("492100209200725P/U" + Environment.NewLine);
            SB.Append("A2" + Environment.NewLine);

            // The SSCC branch prints consNote in every barcode and text position; otherwise
            // LabelBarcodeCR is encoded and LabelHumanCR is the readable text.
            if (strClient.ToUpper() == "SSCC")
            {
                // 0 - One Barcode
                SB.Append("4z0000003750600F3150000" + consNote + Environment.NewLine);
                SB.Append("4Wc33000013006202000000000" + consNote + Environment.NewLine);
                SB.Append("491100102500630" + consNote + Environment.NewLine);
            }
            else
            {
                // Write barcodes (3 of 'em)
                // 1 - ConsignmentNote
                if (r["CustProductCat"].ToString() == "AFNZNODG")
                {
                    SB.Append("491100202600565 These goods are not Hazardous, Prohibited or Dangerous " + Environment.NewLine);
                    SB.Append("491100202600600 Shipper Declaration by: " + iUnIsNo.ToString() + Environment.NewLine);

                    SB.Append("4Wc33000107006202000000000" + labelBarcode + Environment.NewLine);
                }
                else
                {
                    SB.Append("4z0000003750600F3150000" + labelBarcode + Environment.NewLine);
                }

                SB.Append("4Wc33000013006202000000000" + labelBarcode + Environment.NewLine);
                SB.Append("491100102500630" + r["LabelHumanCR"].ToString() + Environment.NewLine);
            }

            // Three named client values get one extra line carrying consNote.
            if (strClient.ToUpper() == "TORMEDEX_SAM" || strClient.ToUpper() == "DORRIRIO" || strClient.ToUpper() == "WELMEREL")
            {
                SB.Append("3W1j3207000701000" + consNote + Environment.NewLine);
            }

            // 2 - Security
            if (strClient.ToUpper() == "SSCC")
            {
                SB.Append("4z0000003750725F3150000" + consNote + Environment.NewLine);
                SB.Append("4z0000003750850F3150000" + consNote + Environment.NewLine);

                SB.Append("4Wc33000013007402000000000" + consNote + Environment.NewLine);
                SB.Append("4Wc33000013008702000000000" + consNote + Environment.NewLine);

                SB.Append("491100102500755" + consNote + Environment.NewLine);
                SB.Append("491100102500880" + consNote + Environment.NewLine);

                SB.Append("4Wc44000090009702000020020" + consNote + Environment.NewLine);
            }
            else
            {
                SB.Append("4z0000003750725F3150000" + labelBarcode + Environment.NewLine);
                SB.Append("4z0000003750850F3150000" + labelBarcode + Environment.NewLine);

                SB.Append("4Wc33000013007402000000000" + labelBarcode + Environment.NewLine);
                SB.Append("4Wc33000013008702000000000" + labelBarcode + Environment.NewLine);

                SB.Append("491100102500755" + r["LabelHumanCR"].ToString() + Environment.NewLine);
                SB.Append("491100102500880" + r["LabelHumanCR"].ToString() + Environment.NewLine);

                // CODE128 Barcode
                SB.Append("4Wc44000090009702000020020" + labelBarcode + Environment.NewLine);
            }

            // Only a SignatureIndicator whose text is exactly "0" prints the no-signature note;
            // any other value, DBNull included, prints the name prompt.
            if (r["SignatureIndicator"].ToString() == "0")
            {
                // Signature not required
                SB.Append("491100501500950SIGNATURE NOT REQUIRED" + Environment.NewLine);
            }
            else
            {
                SB.Append("491100201300910NAME: (Please Write Clearly)" + Environment.NewLine);
            }

            // Company name, a space and FormatAddress output, cut to at most 60 characters.
            SB.Append("491100100900990" + SafeSubstring(r["CompanyName"].ToString() + " " + FormatAddress(r), 0, 60) + Environment.NewLine);

            // Two day information
            if (!r.IsNull("FlagTwoDay"))
            {
                // A true flag also adds a banner near the bottom, switching to A5 and back to A2
                // around it so any later text returns to the small size.
                if (Convert.ToBoolean(r["FlagTwoDay"]))
                {
                    SB.Append("A5" + Environment.NewLine); // Text should be bracketed as 5, ie, x2 default
                    SB.Append("493200300251065 2 DAY - 2 DAY - 2 DAY " + Environment.NewLine);
                    SB.Append("A2" + Environment.NewLine);
                }
            }

            // LABEL END
            SB.Append("E" + Environment.NewLine); // End label here

            // *** PRINT DESTINATION CODE BELOW ***
            if (blnPrintDestCodeLbl)
            {
                // The second label repeats the full setup header, because each label is started
                // and ended on its own.
                SB.Append(Environment.NewLine); // Start second label
                SB.Append("\u0002m" + Environment.NewLine);
                SB.Append("\u0002Kf" + PadNumber(PrintFeed) + Environment.NewLine);
                SB.Append("\u0002SG" + Environment.NewLine);
                SB.Append("\u0002d" + Environment.NewLine);
                SB.Append("\u0002O0000" + Environment.NewLine);
                SB.Append("\u0002L" + Environment.NewLine);
                SB.Append("P" + PrinterSpeed + Environment.NewLine);
                SB.Append("A2" + Environment.NewLine);
                SB.Append("R" + PadNumber(PrinterYStart) + Environment.NewLine);
                SB.Append("C" + PadNumber(PrintXStart) + Environment.NewLine);
                SB.Append("D11" + Environment.NewLine);
                SB.Append("H" + PrinterHeat + Environment.NewLine);
                SB.Append("4911A2403700120" + CarrierName + Environment.NewLine);
                SB.Append("A5" + Environment.NewLine);

                // coCode is compared without trimming, so "A " does not match here, unlike the
                // trimmed switch in WriteDMAX6; codes other than A, B, D and G give a label with
                // the carrier name only.
                if (coCode == "A" || coCode == "B" || coCode == "D" || coCode == "G")
                {
                    // The code is cut to three characters and wrapped in spaces, so "ABCD" becomes
                    // " ABC ".
                    SB.Append("4922A3602200500 " + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + " " + Environment.NewLine);
                }
                SB.Append("A2" + Environment.NewLine);
                SB.Append("E" + Environment.NewLine); // End label here
            }

            return SB.ToString();
        }

        private string FormatAddress(DataRow dr)
        {
            return string.Empty;
        }

        #endregion

        #region DATAMAX LABEL WRITE, Template = 6, 300 DPI

        /// <summary>
        /// 300 dpi template. Takes the same row columns and flags as WriteDMAX1, uploads graphics
        /// gfx0 and gfx1 that it has data for ahead of the label, places them by name and deletes
        /// them after the last label.
        /// </summary>
        public string WriteDMAX6(DataRow r, string consNote, string PrintFeed,
            string PrinterSpeed, string PrinterYStart, string PrintXStart, string PrinterHeat,
            string CarrierName, string CustomerDisplayName, string CustomerDisplayPhone, string strFileName,
            bool blnLabelDate, bool blnPrintDestCodeLbl, bool blnPrintItemQty)
        {
            string ClientLogoFile = null;
            string tdfile = null;
            string logo = null;
            // No graphic file is read for gfx0 and gfx2, so their uploads, placements and deletes
            // are left out.
            bool errorTdFile = tdfile == null;
            bool errorLogo = false;
            string strClient = string.Empty;

            // Any failure to open or read the logo sets errorLogo, which leaves out the gfx1
            // upload, its placement and its delete at the end; the label is still built.
            try
            {
                ClientLogoFile = string.Empty;

                // The file is read as code page 1252 text, and its contents are appended to the
                // command text as they are.
                StreamReader argStream = new StreamReader(ClientLogoFile, Encoding.GetEncoding(1252));
                logo = argStream.ReadToEnd();
                argStream.Close();
                argStream.Dispose();
            }
            catch (Exception ex)
            {
                // WriteErrLog receives the time, a context label and the exception message; the
                // label itself reacts only through errorLogo.
                WriteErrLog(DateTime.Now.ToString(), "ModPrint - DMAX, Client Logo read block", ex.Message);
                // no logo found
                errorLogo = true;
            }

            // As in WriteDMAX1, the text begins with a line break.
            StringBuilder SB = new StringBuilder(Environment.NewLine);

            // Label Start
            SB.Append("\u0002m" + Environment.NewLine);
            SB.Append("\u0002Kf" + PadNumber(PrintFeed) + Environment.NewLine);
            // This header differs from WriteDMAX1's: it adds the V0 command and sends O0000 before
            // d.
            SB.Append("\u0002V0" + Environment.NewLine);
            SB.Append("\u0002SG" + Environment.NewLine);
            SB.Append("\u0002O0000" + Environment.NewLine);
            SB.Append("\u0002d" + Environment.NewLine);

            if (!errorTdFile)
            {
                SB.Append("\u0001D" + Environment.NewLine);
                SB.Append("\u0002ICPgfx0" + Environment.NewLine);
                SB.Append(tdfile);
            }

            if (!errorLogo)
            {
                SB.Append("\u0001D" + Environment.NewLine);
                SB.Append("\u0002ICPgfx1" + Environment.NewLine);
                SB.Append(logo);
            }

            SB.Append("\u0002L" + Environment.NewLine);
            SB.Append("P" + PrinterSpeed + Environment.NewLine);
            SB.Append("A2" + Environment.NewLine);
            SB.Append("R" + PadNumber(PrinterYStart) + Environment.NewLine);
            SB.Append("C" + PadNumber(PrintXStart) + Environment.NewLine);
            SB.Append("D11" + Environment.NewLine);
            SB.Append("H" + PrinterHeat + Environment.NewLine);

            // Add carrier
            SB.Append("392200211501010" + CarrierName + Environment.NewLine);

            // logo
            try
            {
                if (!errorLogo)
                {
                    // Placed only when the logo was uploaded, so the label never refers to a gfx1
                    // that was not sent.
                    SB.Append("1Y1100008000020gfx1" + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                SB.Append(string.Empty);
            }

            // strClient is compared against one client value: any other value takes the first
            // layout, while that value gets a different name, phone and rule line plus a
            // confidential banner.
            if (strClient.ToUpper() != "IXRIREL_ED")
            {
                SB.Append("492200100500070" + CustomerDisplayName + Environment.NewLine);
                SB.Append("491100200500065" + CustomerDisplayPhone + Environment.NewLine);
                SB.Append("1X1100000000070l00160800" + Environment.NewLine);
            }
            else
            {
                SB.Append("491100300500035" + CustomerDisplayName + Environment.NewLine);
                SB.Append("491100200540085" + CustomerDisplayPhone + Environment.NewLine);
                SB.Append("1X1100000500090L001999" + Environment.NewLine);

                SB.Append("492200100500140** PERSONAL & CONFIDENTIAL **" + Environment.NewLine);
            }

            // Same address block, date, order and notes lines as WriteDMAX1, with the same 80/160
            // split of DeliveryNotes.
            SB.Append("491100400500130" + r["CompanyName"].ToString() + Environment.NewLine);
            SB.Append("491100300500175" + r["Contact"].ToString() + Environment.NewLine);
            SB.Append("491100300500220" + r["Address1"].ToString() + Environment.NewLine);
            SB.Append("491100300500265" + r["Address2"].ToString() + Environment.NewLine);
            SB.Append("491100300500310" + r["Address3"].ToString() + Environment.NewLine);
            SB.Append("491100300500355" + r["Address4"].ToString() + Environment.NewLine);
            SB.Append("491100600500425" + r["Address5"].ToString() + Environment.NewLine);

            if (!blnLabelDate)
            {
                SB.Append("491100109000180DATE : " + DateTime.Now.ToShortDateString() + Environment.NewLine);
            }
            SB.Append("491100109000220YOUR ORDER NO:" + Environment.NewLine);
            SB.Append("491100109000260" + r["ItemDescription"].ToString() + Environment.NewLine);
            SB.Append("491100100500455" + SafeSubstring(r["DeliveryNotes"].ToString(), 0, 80) + Environment.NewLine);
            SB.Append("491100100500480" + SafeSubstring(r["DeliveryNotes"].ToString(), 80, 160) + Environment.NewLine);

            if (!blnPrintItemQty)
            {
                // Part count as in WriteDMAX1, with a slightly different position prefix.
                SB.Append("492200209000325" + r["ConIDPartNumber"].ToString() + " of " + r["TotalParts"].ToString() + Environment.NewLine);
            }

            // *** Main barcode, next to postcode ***
            SB.Append("4Wc44000003006322000020020" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);

            SB.Append("A5" + Environment.NewLine);
            SB.Append("494300209000428" + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + Environment.NewLine);

            // Two day information
            if (!r.IsNull("FlagTwoDay"))
            {
                if (Convert.ToBoolean(r["FlagTwoDay"]))
                {
                    SB.Append("492200109000482** 2 DAY **" + Environment.NewLine);
                }
            }

            // ************* Small Font Text *************
            SB.Append("A2" + Environment.NewLine); // Text should be bracketed as 2, ie, x1 minimum
            SB.Append("491100200500520Consignment Ref:\u00A0 " + consNote + Environment.NewLine);

            SB.Append("491100205200520ZONE = " + r["ServiceCode"].ToString() + Environment.NewLine);

            // Same measurement rule as WriteDMAX1, with CoCode read from the row each time instead
            // of from a local copy.
            if (r["CoCode"].ToString() != "M" && r["CoCode"].ToString() != "R")
            {
                if (!r.IsNull("Cubic") && r["Cubic"].ToString() != "0.000")
                {
                    if (!r.IsNull("Weight") && r["Weight"].ToString() != "0")
                    {
                        SB.Append("491100207600520Cubic = " + r["Cubic"].ToString() + " m3 - " + r["Weight"].ToString() + " Kg" + Environment.NewLine);
                    }
                    else
                    {
                        SB.Append("491100208200520Cubic = " + r["Cubic"].ToString() + " m3" + Environment.NewLine);
                    }
                }
                else
                {
                    SB.Append("491100208200520Weight = " + r["Weight"].ToString() + " Kg" + Environment.NewLine);
                }
            }

            // Delivery Scan Area
            SB.Append("A5" + Environment.NewLine); // Text should be bracketed as 5, ie, x2 default
            SB.Append("492100209200765P/U" + Environment.NewLine);
            SB.Append("A2" + Environment.NewLine);

            // Write barcodes (3 of 'em)
            // 1 - ConsignmentNote
            SB.Append("4z0000003750600F3150000" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);
            SB.Append("491100102500630" + r["LabelHumanCR"].ToString() + Environment.NewLine);
            // 2 - Security
            SB.Append("4z0000003750725F3150000" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);
            SB.Append("4Wc33000013007402000000000" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);
            SB.Append("491100102500755" + r["LabelHumanCR"].ToString() + Environment.NewLine);

            // 3 - Security x 2
            SB.Append("4z0000003750850F3150000" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);
            SB.Append("4Wc33000013008702000000000" + r["LabelBarcodeCR"].ToString() + Environment.NewLine);
            SB.Append("491100102500880" + r["LabelHumanCR"].ToString() + Environment.NewLine);

            // Same signature rule as WriteDMAX1: only the text "0" prints the no-signature note.
            if (r["SignatureIndicator"].ToString() == "0")
            {
                // Signature not required
                SB.Append("491100501500950SIGNATURE NOT REQUIRED" + Environment.NewLine);
            }
            else
            {
                SB.Append("491100201300910NAME: (Please Write Clearly)" + Environment.NewLine);
            }

            SB.Append("491100101100990" + SafeSubstring(r["CompanyName"].ToString() + " " + FormatAddress(r), 0, 60) + Environment.NewLine);

            // signature footer, page end
            SB.Append("E" + Environment.NewLine);

            // The destination label uploads its own graphic as gfx2 when it has its data, and then
            // places it twice for codes A, B and D.
            if (blnPrintDestCodeLbl)
            {
                SB.Append(Environment.NewLine); // Start second label

                SB.Append("\u0002m" + Environment.NewLine);
                SB.Append("\u0002Kf" + PadNumber(PrintFeed) + Environment.NewLine);
                SB.Append("\u0002V0" + Environment.NewLine);
                SB.Append("\u0002SG" + Environment.NewLine);
                SB.Append("\u0002O0000" + Environment.NewLine);
                SB.Append("\u0002d" + Environment.NewLine);

                if (!errorTdFile)
                {
                    SB.Append("\u0001D" + Environment.NewLine);
                    SB.Append("\u0002ICPgfx2" + Environment.NewLine);
                    SB.Append(tdfile);
                }

                // Unlike the first label, this header has no H heat line, and the carrier name
                // uses a different prefix.
                SB.Append("\u0002L" + Environment.NewLine);
                SB.Append("P" + PrinterSpeed + Environment.NewLine);
                SB.Append("A2" + Environment.NewLine);
                SB.Append("R" + PadNumber(PrinterYStart) + Environment.NewLine);
                SB.Append("C" + PadNumber(PrintXStart) + Environment.NewLine);
                SB.Append("D11" + Environment.NewLine);
                SB.Append("492200203700070" + CarrierName + Environment.NewLine);

                try
                {
                    // CoCode is trimmed, so " B " matches case "B". Case "A" prints the
                    // destination code at size A5 and cases "B" and "D" at A2; any other code, G
                    // included, gets no destination code on this label.
                    switch (r["CoCode"].ToString().Trim())
                    {
                        case "A":
                            if (!errorTdFile)
                            {
                                // gfx2 is placed twice at two positions, and only when its upload
                                // was written above.
                                SB.Append("1Y1100000700150gfx2" + Environment.NewLine);
                                SB.Append("1Y1100010500150gfx2" + Environment.NewLine);
                            }
                            SB.Append("A5" + Environment.NewLine);
                            SB.Append("4922A3602200500 " + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + " " + Environment.NewLine);
                            SB.Append("A2" + Environment.NewLine);
                            break;
                        case "B":
                            if (!errorTdFile)
                            {
                                SB.Append("1Y1100000700150gfx2" + Environment.NewLine);
                                SB.Append("1Y1100010500150gfx2" + Environment.NewLine);
                            }
                            SB.Append("A2" + Environment.NewLine);
                            SB.Append("4922A3602200500 " + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + " " + Environment.NewLine);
                            SB.Append("A2" + Environment.NewLine);
                            break;
                        case "D":
                            if (!errorTdFile)
                            {
                                SB.Append("1Y1100000700150gfx2" + Environment.NewLine);
                                SB.Append("1Y1100010500150gfx2" + Environment.NewLine);
                            }
                            SB.Append("A2" + Environment.NewLine);
                            SB.Append("4922A3602200500 " + SafeSubstring(r["DestinationCode"].ToString(), 0, 3) + " " + Environment.NewLine);
                            SB.Append("A2" + Environment.NewLine);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while writing the codes goes to WriteErrLog, and the label still
                    // gets its "E" below.
                    WriteErrLog(DateTime.Now.ToString(), "WriteDMAX4 - missing logo file ?", ex.Message);
                }

                SB.Append("E" + Environment.NewLine); // End label here
            }

            // gfx0, gfx1 and gfx2 are deleted only when their upload was written above.
            if (!errorTdFile)
            {
                SB.Append("\u0002xCGgfx0" + Environment.NewLine);
            }

            if (!errorLogo)
            {
                SB.Append("\u0002xCGgfx1" + Environment.NewLine);
            }

            if (blnPrintDestCodeLbl && !errorTdFile)
            {
                SB.Append("\u0002xCGgfx2" + Environment.NewLine);
            }

            // The last command in the returned text, after all labels and graphic deletes.
            SB.Append("\u0002zC" + Environment.NewLine);
            // final
            return SB.ToString();
        }

        #endregion

        /// <summary>
        /// Left-pads to four characters with '0', so "7" becomes "0007"; longer values stay as they
        /// are and null becomes "0000".
        /// </summary>
        private static string PadNumber(string value)
        {
            return (value ?? string.Empty).PadLeft(4, '0');
        }

        /// <summary>
        /// Returns "" for null or for a start at or past the end, and otherwise at most length
        /// characters: ("ABCDE", 3, 10) gives "DE", since 5 - 3 = 2.
        /// </summary>
        private static string SafeSubstring(string value, int start, int length)
        {
            if (value == null || start >= value.Length)
                return string.Empty;
            return value.Substring(start, Math.Min(length, value.Length - start));
        }

        /// <summary>
        /// Receives the time text, a context label and the exception message from the two catch
        /// blocks in WriteDMAX6.
        /// </summary>
        private void WriteErrLog(string Timestamp, string Message, string ExceptionMessage)
        {
            // dummy structure
        }
    }
}
