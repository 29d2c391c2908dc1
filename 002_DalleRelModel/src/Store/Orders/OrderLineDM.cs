/*
 * Wraps one stored order line (OrderLineRDTO) and writes it back through the store repository of
 * the unit of work. A line is either loaded from existing data or created from a booking request
 * with audit fields taken from a trace. OutwardOrderDM creates these lines and saves them after
 * the order itself.
 */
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
        /// <summary>
        /// The row this model reads and writes. PkId comes from it, so a null row or null PkId both
        /// mean the line is not saved yet.
        /// </summary>
        private OrderLineRDTO _orderLineData;

        public long? PkId { get { return _orderLineData?.PkId; } }


        /// <summary>
        /// A line with no PkId is inserted, and AddAndSetPkId fills the id in on the row. An
        /// existing line is updated and then passed to the base save; an insert does not call the
        /// base save.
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
        /// trace. LineSeq is the sequenceNumber the order gives the new line.
        /// </summary>
        public OrderLineDM(OrderBookingRequestDTO request, int sequenceNumber, IUnitOfWork uow, ITraceable trace)
        {
            _uow = uow;

            // Audit fields are copied from the trace once. UpdateFromOrderBookingRequest never
            // touches them, so later edits keep the original creator.
            _orderLineData = new OrderLineRDTO()
            {
                CreatedBy = trace.CreatedBy,
                CreatedOn = trace.CreatedOn,

                LastUpdatedBy = trace.LastUpdatedBy,
                LastUpdatedOn = trace.LastUpdatedOn
            };

            UpdateFromOrderBookingRequest(request);
            // This must come after the update, because the update also copies request.LineSeq. For
            // example, if request.LineSeq is 0 and sequenceNumber is 3, the line ends with 3.
            _orderLineData.LineSeq = sequenceNumber;
        }

        /// <summary>
        /// Copies the request's line values onto this line; the audit fields stay as they are.
        /// </summary>
        public Response UpdateFromOrderBookingRequest(OrderBookingRequestDTO request)
        {
            _orderLineData.Description = request.Description;
            _orderLineData.BatchNo = request.BatchNo;
            _orderLineData.Cubic = request.Cubic;
            _orderLineData.LineDespatchDate = request.LineDespatchDate;
            _orderLineData.LineSeq = request.LineSeq;
            _orderLineData.LineUseByDate = request.LineUseByDate;
            _orderLineData.Location = request.Location;
            _orderLineData.Packs = request.Packs;
            _orderLineData.Pallets = request.Pallets;
            _orderLineData.Product = request.Product;
            _orderLineData.ProductPkId = request.ProductPkId;
            _orderLineData.Qty = request.Qty;
            _orderLineData.Unit = request.Unit;
            _orderLineData.Wgt = request.Wgt;

            return Response.Good;
        }



    }
}
