/*
 * Declares a disposable unit of work that hands out repositories, holds an event bus, controls
 * transactions and saving, and keeps a store of objects grouped by type.
 */
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Category;
using Dallerel.Model.Data.Leg;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Transactions;

namespace Dallerel.Model.Data
{
    public interface IUnitOfWork : IDisposable
    {
        IEventBus DomainEventBus { get; }
        /// <summary>
        /// Returns IUnitOfWork, so registration calls can be chained.
        /// </summary>
        IUnitOfWork RegisterEventBus<T>(T eventBusInstance) where T : class, IEventBus;
        /// <summary>
        /// Only types derived from EntityBase qualify here, whereas CreateDomainRepository accepts
        /// any class.
        /// </summary>
        IRepository<T> CreateRepository<T>() where T : Dallerel.Model.Data.Base.EntityBase;

        T CreateDomainRepository<T>() where T : class;
        void BeginTransaction(TransactionScopeOption scopeOption, TransactionOptions txOptions);        
        void SaveChanges();
        Task<int> SaveChangesAsync();
        void Commit();

        T Clone<T>(T entityTO, T entityFrom) where T : class;

        IEnumerable<T> SqlQuery<T>(string command, params object[] parameters);

        void RejectChanges();

        /// <summary>
        /// Keyed by Type, with each key holding a list of objects.
        /// </summary>
        Dictionary<Type, List<object>> StateHub { get; }                
        void AddToState<T>(T dataState) where T : class;
        T FindInState<T>(Expression<Func<T, bool>> searchCondition) where T : class;
    }
}
