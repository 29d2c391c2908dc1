using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Transactions;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.ChangeLog;
using DalleRel.Model._Base;
using Infrastructure.Traceability;
using Moq;

namespace Tests.Model
{
    /// <summary>
    /// The unit of work a calling application hands to the domain models, kept in memory: each
    /// repository is a mock that a test sets up (Repo&lt;T&gt;() makes it on first use), the event
    /// bus is the domain's own CrossContextEventBus, and the state hub is a dictionary.
    /// </summary>
    internal sealed class InMemoryUnitOfWork : IUnitOfWork
    {
        private readonly Dictionary<Type, Mock> _repositories = new Dictionary<Type, Mock>();

        public Mock<T> Repo<T>() where T : class
        {
            if (!_repositories.TryGetValue(typeof(T), out Mock mock))
                _repositories[typeof(T)] = mock = new Mock<T>();
            return (Mock<T>)mock;
        }

        public T CreateDomainRepository<T>() where T : class => Repo<T>().Object;

        public IRepository<T> CreateRepository<T>() where T : EntityBase => Repo<IRepository<T>>().Object;

        /// <summary>
        /// Collects the change history the models write through the change-log repository from now on.
        /// </summary>
        public List<ChangeTrace> RecordHistory()
        {
            var history = new List<ChangeTrace>();
            Repo<IChangeLogRepository>().Setup(r => r.AddHistory(It.IsAny<IEnumerable<ChangeTrace>>())).Callback<IEnumerable<ChangeTrace>>(history.AddRange);
            return history;
        }

        public IEventBus DomainEventBus { get; private set; } = new CrossContextEventBus();

        public IUnitOfWork RegisterEventBus<T>(T eventBusInstance) where T : class, IEventBus
        {
            DomainEventBus = eventBusInstance;
            return this;
        }

        public int Saves { get; private set; }

        public void SaveChanges() => Saves++;

        public Task<int> SaveChangesAsync()
        {
            SaveChanges();
            return Task.FromResult(0);
        }

        public void BeginTransaction(TransactionScopeOption scopeOption, TransactionOptions txOptions) { }

        public void Commit() { }

        public void RejectChanges() { }

        public T Clone<T>(T entityTO, T entityFrom) where T : class => throw new NotSupportedException();

        public IEnumerable<T> SqlQuery<T>(string command, params object[] parameters) => throw new NotSupportedException();

        public Dictionary<Type, List<object>> StateHub { get; } = new Dictionary<Type, List<object>>();

        public void AddToState<T>(T dataState) where T : class
        {
            if (!StateHub.ContainsKey(typeof(T)))
                StateHub[typeof(T)] = new List<object>();
            StateHub[typeof(T)].Add(dataState);
        }

        public T FindInState<T>(Expression<Func<T, bool>> searchCondition) where T : class
        {
            return StateHub.TryGetValue(typeof(T), out List<object> states) ? states.OfType<T>().FirstOrDefault(searchCondition.Compile()) : null;
        }

        public void Dispose() { }
    }
}
