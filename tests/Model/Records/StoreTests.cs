/*
 * Checks store records. A vehicle check-in is inserted once, refused on repeat and then relocated
 * as an update of the same row. An outward order built from a booking request saves its header and
 * its first line. The pick method is chosen from a product's flags. Repositories are Moq mocks
 * from InMemoryUnitOfWork, so the tests check the DTOs handed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dallerel.Model.Data.Store;
using Dallerel.Model.Data.Store.Ordedrs;
using Dallerel.Model.Public.Store;
using DalleRel.Model.Store;
using DalleRel.Model.Store.Orders;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Records
{
    public class StoreTests
    {
        [Fact]
        public void VehicleIsCheckedInOnceThenRelocated()
        {
            var uow = new InMemoryUnitOfWork();
            var store = uow.Repo<IStoreRepository>();
            // The insert returns key 31, which the later relocation must update.
            store.Setup(r => r.AddAndSaveCarCheckInOutRecord(It.IsAny<CheckInOutRecordRDTO>())).Returns(31);
            var at = new DateTime(2024, 3, 5, 9, 0, 0);
            // Fixed trace times let DateIn be compared exactly.
            var clerk = new Trace("jo", at, "jo", at);
            var rowA = new StoreLocationRDTO { PkId = 4, Code = "A-01", StoreCode = "AKL", Description = "Row A" };
            var record = new StoreInOutRecordDM("VIN123", clerk, uow);

            Assert.True(record.CheckIn(rowA, clerk).OK);
            record.SaveChanges();
            // A second check-in is refused with a message naming the first location, user and
            // date, the date written as day, month and two-digit year.
            var again = record.CheckIn(new StoreLocationRDTO { Code = "B-02" }, new Trace("al"));
            // Relocation changes only the location and keeps the original DateIn; it is saved as
            // an update of record 31, not a new insert.
            record.Relocate(new StoreLocationRDTO { Code = "B-02", StoreCode = "AKL" }, clerk);
            record.SaveChanges();

            Assert.Equal("Item [VIN123] has been already checked in into location [A-01] by [jo] on [05/03/24]", again.Message);
            store.Verify(r => r.AddAndSaveCarCheckInOutRecord(It.Is<CheckInOutRecordRDTO>(d => d.Location == "A-01" && d.DateIn == at && d.CheckedInBy == "jo")));
            store.Verify(r => r.UpdateCarStoreRecord(It.Is<CheckInOutRecordRDTO>(d => d.PkId == 31 && d.Location == "B-02" && d.DateIn == at)));
            var location = new StoreLocationMM(rowA);
            // A location sent to the device carries its server key, so IsFirstSync is false.
            Assert.Equal((4L, "A-01", false), (location.PkID.Value, location.Code, location.IsFirstSync));
        }

        [Fact]
        public void OrderFromABookingRequestIsSavedWithItsFirstLine()
        {
            var uow = new InMemoryUnitOfWork();
            var store = uow.Repo<IStoreRepository>();
            var lines = new List<OrderLineRDTO>();
            // Saving the order assigns key 8, and each saved line is captured.
            store.Setup(r => r.AddAndSetPkId(It.IsAny<OrderRDTO>())).Callback<OrderRDTO>(o => o.PkId = 8);
            store.Setup(r => r.AddAndSetPkId(It.IsAny<OrderLineRDTO>())).Callback<OrderLineRDTO>(lines.Add);
            var request = new OrderBookingRequestDTO { Account = "ACME", OrderNo = "SO-1", Consignee = "Bob", Product = "Widget", ProductPkId = 3, Qty = 12 };

            // The constructor builds the order and its first line from the request and reports the
            // outcome through response.
            var order = new OutwardOrderDM(request, uow, LabelTests.Clerk(), out var response);
            order.SaveChanges();

            Assert.True(response.OK);
            Assert.Equal(8, order.PkId);
            store.Verify(r => r.AddAndSetPkId(It.Is<OrderRDTO>(o => o.OrderNo == "SO-1" && o.Consignee == "Bob" && o.CreatedBy == "ACME")));
            var line = lines.Single();
            // The single line gets sequence 1 and the request's product, key and quantity.
            Assert.Equal(("Widget", 3L, 12d, 1, "ACME"), (line.Product, line.ProductPkId.Value, line.Qty, line.LineSeq, line.CreatedBy));
        }

        [Fact]
        public void PickMethodFollowsTheUseByFlagThenTheMethodName()
        {
            // The use-by flag wins over the method name; otherwise fifo matches regardless of
            // case, and any other name gives Any.
            Assert.Equal(ProductDM.enPickMethod.UseByDate, new ProductDM("FIFO", true).PickMethod);
            Assert.Equal(ProductDM.enPickMethod.FIFO, new ProductDM("fifo", false).PickMethod);
            Assert.Equal(ProductDM.enPickMethod.Any, new ProductDM("Bin", false).PickMethod);
        }
    }
}
