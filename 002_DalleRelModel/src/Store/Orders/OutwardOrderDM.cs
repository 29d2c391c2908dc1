/*
 * Outward order aggregate that owns its lines. It is either loaded by id from the store repository
 * or built from a booking request that also carries the first line. Lines are loaded lazily from
 * the order's stored lines and kept in _lines. Lines added afterwards live only in that list,
 * which SaveChanges walks after saving the order row. A request with LinePkId updates the existing
 * line with that PkId; without it, a new line is appended with the next sequence number.
 */
using DalleRel.Model._Base.DDD;
using Infrastructure.Traceability;

using DalleRel.Model.API.Responses;
using DalleRel.Model.User;

using Dallerel.Model.Data;
using Dallerel.Model.Data.Store;
using Dallerel.Model.Data.Store.Ordedrs;

using Dallerel.Model.Public.Store;

using System;
using System.Collections.Generic;
using System.Linq;


namespace DalleRel.Model.Store.Orders
{
    public partial class OutwardOrderDM : DomainModelBase, IAggregateRoot
    {
        private OrderRDTO _orderData;
        /// <summary>
        /// Null until Lines is first read. After that it is the only list of lines that gets saved.
        /// </summary>
        private List<OrderLineDM> _lines;

        public long? PkId { get { return _orderData?.PkId; } }

        private IList<OrderLineDM> Lines
        {
            get
            {
                if (_lines != null)
                    return _lines;
                else
                    return loadLines();
            }
        }


        #region Private

        /// <summary>
        /// The order row is inserted or updated first, and the lines are saved after it. The base
        /// save runs only on the update path.
        /// </summary>
        public override void SaveChanges()
        {
            if (!PkId.HasValue)
            {
                _uow.CreateDomainRepository<IStoreRepository>()
                    .AddAndSetPkId(_orderData);
            }
            else
            {
                _uow.CreateDomainRepository<IStoreRepository>()
                    .Update(_orderData);

                base.SaveChanges();

            }

            // Lines were never loaded if _lines is null, so no line can have changed and none are
            // saved.
            if (_lines != null)
            {
                foreach (var item in _lines)
                {
                    item.SaveChanges();
                }
            }
        }


        /// <summary>
        /// The sequence is based on the number of lines, not on their LineSeq values: with three
        /// lines loaded, the next line gets 4.
        /// </summary>
        private int GenerateNextItemSequence()
        {
            return this.Lines.Count() + 1;
        }

        /// <summary>
        /// Builds the lines from the order's stored lines and keeps them in _lines, so lines added
        /// afterwards are saved too.
        /// </summary>
        private IList<OrderLineDM> loadLines()
        {
            _lines = (_orderData.OrderLines ?? new List<OrderLineRDTO>())
                .Select(l => new OrderLineDM(l, _uow))
                .ToList();

            return _lines;
        }

        #endregion Private

        private Response SaveLineFromOrderRequest(OrderBookingRequestDTO requestDTO, Infrastructure.Traceability.ITraceable trace)
        {
            if (requestDTO.LinePkId != null)
            {
                // Single throws InvalidOperationException if no line has this PkId or more than
                // one does. On a brand-new order, which has no lines, any LinePkId fails here.
                var line = Lines
                    .Where(l => l.PkId.Value == requestDTO.LinePkId.Value)
                    .Single();

                return line.UpdateFromOrderBookingRequest(requestDTO);
            }
            else
            {
                // The new line is added to the cached list, not to _orderData.OrderLines. It
                // reaches the store only through SaveChanges.
                Lines.Add(new OrderLineDM(requestDTO, GenerateNextItemSequence(), _uow, trace));

                return Response.Good;
            }
        }


        /// <summary>
        /// Loads the order row by id. Its lines are built later, the first time Lines is read.
        /// </summary>
        public OutwardOrderDM(long id, IUnitOfWork uow)
        {
            this._uow = uow;

            this._orderData = uow.CreateDomainRepository<IStoreRepository>()
                .GetOrderOut(id);
        }

        /// <summary>
        /// Create a new instance by passing in an Orderbooking Request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="uow"></param>
        /// <param name="context"></param>
        /// <param name="response"></param>
        public OutwardOrderDM(OrderBookingRequestDTO request, IUnitOfWork uow, IUserContextDM context, out Response response)
        {
            var trace = new Trace(context.ResolveIdentity());

            this._uow = uow;

            // The new order starts with an empty OrderLines list, so Lines loads as empty and the
            // first new line gets sequence 1.
            _orderData = new OrderRDTO()
            {
                CustRef = request.CustRef,
                Account = request.Account,
                Carrier = request.Carrier,
                Checker = request.Checker,
                City = request.City,
                ConnoteNo = request.ConnoteNo,
                Consignee = request.Consignee,
                ContainerNo = request.ContainerNo,
                Country = request.Country,
                DespatchDate = request.DespatchDate,
                Docket = request.Docket,
                InternalNotes = request.InternalNotes,
                OrderDate = request.OrderDate,
                OrderNo = request.OrderNo,
                Packer = request.Packer,
                PackingSlipNotes = request.PackingSlipNotes,
                Status = request.Status,
                Street = request.Street,
                Suburb = request.Suburb,
                TimeFinished = request.TimeFinished,
                TimeStarted = request.TimeStarted,


                CreatedBy = trace.CreatedBy,
                CreatedOn = trace.CreatedOn,

                LastUpdatedBy = trace.LastUpdatedBy,
                LastUpdatedOn = trace.LastUpdatedOn,

                OrderLines = new List<OrderLineRDTO>()
            };


            // The same request also supplies the first line; response reports whether that line
            // step succeeded.
            response = SaveLineFromOrderRequest(request, trace);
        }
    }
}
