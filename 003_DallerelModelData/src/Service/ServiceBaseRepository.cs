/*
 * Lists services from a query that a derived class supplies by overriding _defaultQ; without an
 * override, GetAll throws NotImplementedException.
 */
using Dallerel.Model.Data.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dallerel.Model.Data.Service
{
    public class ServiceBaseRepository : IServiceRepository
    {
        protected virtual IQueryable<ServiceRDTO> _defaultQ { get { throw new NotImplementedException(); } }

        /// <summary>
        /// The default of true keeps only rows whose IsActive is true; false returns every row.
        /// </summary>
        public List<ServiceRDTO> GetAll(bool activeOnly = true)
        {
            if (activeOnly)
            {
                return _defaultQ.Where(s => s.IsActive == true).ToList();
            }
            return _defaultQ.ToList();
        }
    }

}
