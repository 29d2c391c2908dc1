using DalleRel.Model.API.Responses;

using Dallerel.Model.Data;
using Dallerel.Model.Data.Store;
using Dallerel.Model.Data.Store.Ordedrs;

using Dallerel.Model.Public.Store;

using Infrastructure.Traceability;


namespace DalleRel.Model.Store.Orders
{
    public partial class OrderLineDM : DomainModelBase
    {
        private OrderLineRDTO _orderLineData;

        public long? PkId { get { return _orderLineData?.PkId; } }


        /// <summary>
        /// Lines without a PkId are inserted, and AddAndSetPkId fills the key. Only existing lines
        /// are updated and also run the base save.
        /// </summary>
        public override void SaveChanges()
        {
            if (!PkId.HasValue)
            {
                _uow.CreateDomainRepository<IStoreRepository>()
                    .AddAndSetPkId(_orderLineData);
            }
            else
            {
                _uow.CreateDomainRepository<IStoreRepository>()
                    .Update(_orderLineData);


                base.SaveChanges();
            }
        }


        public OrderLineDM(OrderLineRDTO orderLine, IUnitOfWork uow)
        {
            _orderLineData = orderLine;
            _uow = uow;
        }

        /// <summary>
        /// Builds a new, unsaved line from a booking request, with audit fields copied from the
        /// trace. The sequenceNumber argument is not stored; LineSeq comes from the request.
        /// </summary>
        public OrderLineDM(OrderBookingRequestDTO request, int sequenceNumber, IUnitOfWork uow, ITraceable trace)
        {
            _uow = uow;

            _orderLineData = new OrderLineRDTO()
            {
                Description = request.Description,
                BatchNo = request.BatchNo,
                Cubic = request.Cubic,
                LineDespatchDate = request.LineDespatchDate,
                LineSeq = request.LineSeq,
                LineUseByDate = request.LineUseByDate,
                Location = request.Location,
                Packs = request.Packs,
                Pallets = request.Pallets,
                Product = request.Product,
                ProductPkId = request.ProductPkId,
                Qty = request.Qty,
                Unit = request.Unit,
                Wgt = request.Wgt,

                CreatedBy = trace.CreatedBy,
                CreatedOn = trace.CreatedOn,

                LastUpdatedBy = trace.LastUpdatedBy,
                LastUpdatedOn = trace.LastUpdatedOn
            };
        }



    }
}
