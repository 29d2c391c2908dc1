/*
 * Declares the store data-access contract: check-in/out records, store lookup by name, orders and
 * order lines, store locations, and paged location retrieval for sync between two timestamps.
 */
using Dallerel.Model.Data.Store.Ordedrs;
using Dallerel.Model.Data._Base;
using System;

namespace Dallerel.Model.Data.Store
{
    public interface IStoreRepository
    {
        long AddAndSaveCarCheckInOutRecord(CheckInOutRecordRDTO newLocation);

        void UpdateCarStoreRecord(CheckInOutRecordRDTO rdtoToUpdate);
        string GetStoreCode(string storeName);
        StoreRDTO FindCarStoreByName(string name);
        /// <summary>
        /// Overloads for orders and order lines; the argument's type picks the overload.
        /// </summary>
        long AddAndSetPkId(OrderRDTO order);
        long AddAndSetPkId(OrderLineRDTO line);
        void Update(OrderRDTO order);
        void Update(OrderLineRDTO line);
        StoreLocationRDTO GetStoreLocation(long pkId);
        OrderRDTO GetOrderOut(long id);
        /// <summary>
        /// activeOnly defaults to false when callers omit it.
        /// </summary>
        CheckInOutRecordRDTO FindLastCarStoreRecord(string refNo, bool activeOnly = false);
        CheckInOutRecordRDTO GetCarStoreRecord(long PkId);
        /// <summary>
        /// skip and take select the page within the results for storeCode.
        /// </summary>
        PagedResponce<StoreLocationRDTO> GetCarStoreLocationsForSync(string storeCode, int skip, int take, DateTime lastSynced, DateTime startSync);
    }
}
