/*
 * Checks how a printed item label is saved as a versioned LabelRecordDM without its image bytes,
 * and how an AppDocumentDM converts to a DTO. It also checks how the pipe-separated data-matrix
 * string is built. Clerk builds an authenticated ticket that other test classes reuse as the
 * acting user.
 */
using System;
using Dallerel.Model.Data.Labels;
using DalleRel.Model.Document;
using DalleRel.Model.Label;
using DalleRel.Model.User;
using Infrastructure.AppSettings;
using Infrastructure.Helpers;
using Moq;
using Xunit;

namespace Tests.Model.Records
{
    public class LabelTests
    {
        /// <summary>
        /// Other tests reuse this ticket; its resolved identity becomes CreatedBy on saved records.
        /// </summary>
        internal static UserTicketDomainModel Clerk()
        {
            var clerk = new UserTicketDomainModel(enApp.FreightPlus_Main, enDomain.NPT, enDBAccount.DalleRel);
            clerk.Authenticate("ACME", "Clerk");
            return clerk;
        }

        [Fact]
        public void PrintedLabelIsRecordedOnceWithoutItsImagesAndSentAsADocument()
        {
            var uow = new InMemoryUnitOfWork();
            var labels = uow.Repo<ILabelRepository>();
            // The repository supplies version 3 for this leg reference under parent entity 20.
            labels.Setup(r => r.GetNewVersion("J1-1-1", 20)).Returns(3);
            labels.Setup(r => r.AddAndSave(It.IsAny<LabelRecordRDTO>())).Returns(77);
            var fields = new JobItemLabelDataMatrixFields { Header = "DR", LegReference = "J1-1-1" };
            var label = new JobItemLabelDM { SPInternalLegReference = "J1-1-1", JobSubItemsNumber = 2, QRCode = new byte[] { 1 }, DataMatrixFields = fields };

            var record = new LabelRecordDM(label, enLabelOutputFormat.PNG, enLabelTemplateType.InternalJobItem100x150, Clerk(), uow);
            record.SaveChanges();
            // The second save must not insert again, as the Times.Once check below requires.
            record.SaveChanges();

            // The record saved carries the repository's version and parent, and the clerk's
            // identity as its creator.
            labels.Verify(r => r.AddAndSave(It.Is<LabelRecordRDTO>(d => d.Version == 3 && d.VersionGroup == 2 && d.ParentEntity == 20 && d.CreatedBy == "ACME")), Times.Once());
            var stored = record.DataJson.DeserializeJsonToObject<JobItemLabelDM>();
            // The key 77 from AddAndSave becomes PkId; the stored JSON omits the QR code, while
            // the label object still holds its one byte.
            Assert.Equal((77L, 1, (byte[])null), (record.PkId.Value, label.QRCode.Length, stored.QRCode));
            Assert.Equal(fields.DataMatrixString, stored.DataMatrixFields.DataMatrixString);
            var document = new AppDocumentDM("label.png", new byte[] { 1, 2, 3 }, enLabelOutputFormat.PNG) { TypeName = "PNG" }.ToDTO();
            // The DTO reports the byte count 3 as Size, defaults Version to 1.0 and carries the
            // content as base64 text.
            Assert.Equal(("label.png", 3d, "1.0", "PNG", "AQID"), (document.FileName, document.Size, document.Version, document.TypeName, document.DataBase64));
        }

        [Fact]
        public void DataMatrixStringKeepsEverySlotCleansFieldsAndStopsAt2300Characters()
        {
            var fields = new JobItemLabelDataMatrixFields { Header = "DR", ItemQtyXofY_X = "1", ItemQtyXofY_Y = "2", Notes = "a|b" + Environment.NewLine + "c", QRCodeText = "Q" };

            // All 35 slots are present even when most are empty, so the string always has 34
            // separators.
            Assert.Equal(35, fields.DataMatrixString.Split('|').Length);
            Assert.StartsWith("DR||1|2|||", fields.DataMatrixString);
            // Pipes and line breaks inside the notes become spaces, so notes cannot create extra
            // slots.
            Assert.EndsWith("|a b c|Q", fields.DataMatrixString);
            fields.Notes = new string('n', 3000);
            // Oversized content is cut to exactly 2300 characters.
            Assert.Equal(2300, fields.DataMatrixString.Length);
        }
    }
}
