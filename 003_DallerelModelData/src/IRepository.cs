/*
 * Declares generic data access for a class type: queries, add, edit and remove, raw SQL, string
 * length helpers, detaching, switches for change detection and null semantics, and function calls.
 */
using Dallerel.Model.Data._Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dallerel.Model.Data
{
    public interface IRepository<T> where T : class
    {

        /// <summary>
        /// These return IQueryable, so callers can compose further operators before the query runs.
        /// </summary>
        IQueryable<T> All();
        IQueryable<T> Where(Expression<Func<T, bool>> criteria);
        bool Any(Expression<Func<T, bool>> criteria);

        void Add(T entity);

        void Edit(T entity);

        void Remove(T entity);

        void ExecuteSql(String sql, params Object[] parameters);
        /// <summary>
        /// The generic overload maps its rows to TE, while the other overload returns nothing.
        /// </summary>
        IEnumerable<TE> ExecuteSql<TE>(string sql, params object[] parameters);
        String TruncateToMaxLength(Expression<Func<T, String>> property, String value);
        int GetMaxLength(Expression<Func<T, String>> property);
        T DetachEntity(T entity);

        void AutoDetectChangesEnabled(bool enabled);
        void UseDatabaseNullSemantics(bool use);

        Int32 ExecuteFunction(string function, params Dallerel.Model.Data._Base.ObjectParam[] objectParameters);

        void ExecuteSqlCommand(string sql, params object[] parameters);


    }
}
