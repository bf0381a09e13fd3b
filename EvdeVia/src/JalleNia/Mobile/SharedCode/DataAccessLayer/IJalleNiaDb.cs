/*
 * Generic local-storage contract for IEntity types, keyed by their int Id. It covers single and
 * bulk writes, deletes by id or by instance, and two ways to read. Every member except DeleteAll
 * constrains T with new(), so each stored type needs a public parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public interface IJalleNiaDb
    {
        /// <summary>
        /// Only Get adds the class constraint, so it works with reference types alone.
        /// </summary>
        T Get<T>(int id) where T : class, IEntity, new();

        IEnumerable<T> GetAll<T>() where T : IEntity, new();

        int Save<T>(T entity) where T : IEntity, new();

        int InsertAll<T>(IEnumerable<T> entities) where T : IEntity, new();

        int Delete<T>(int id) where T : IEntity, new();

        int Delete<T>(T entity) where T : IEntity, new();

        int DeleteAll<T>();

        /// <summary>
        /// The predicate is an expression tree rather than a compiled delegate, so the
        /// implementation can inspect it.
        /// </summary>
        IEnumerable<T> SimpleQuery<T>(Expression<Func<T, bool>> predicate)
                where T : new();

        IEnumerable<T> RunSqlQuery<T>(string selectSql, params object[] parameters) where T : new();
    }

}
