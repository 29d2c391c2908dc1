/*
 * Adds two warning lists to the domain base, each flattened to newline-separated text, plus a
 * helper that reads a property name from a lambda.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DalleRel.Model {
    public abstract class StorPlusDomainModelBase : DomainModelBase {

        public List<string> WarningMsgReturn;
        public List<string> WarningMsgIgnor;

        public StorPlusDomainModelBase() {
            WarningMsgReturn = new List<string>();
            WarningMsgIgnor = new List<string>();
        }

        /// <summary>
        /// Joins the items with Environment.NewLine and strips the trailing one: ["a", "b"] gives
        /// "a", a newline, then "b". An empty list gives an empty string, as in the sibling method.
        /// </summary>
        public string WarningMsgReturnAsString() {
            if (WarningMsgReturn.Count == 0)
                return string.Empty;

            string msgs = string.Empty;

            foreach (string w in WarningMsgReturn) {
                msgs += w + Environment.NewLine;
            }

            msgs = msgs.Remove(msgs.LastIndexOf(Environment.NewLine), Environment.NewLine.Length);

            return msgs;
        }

        public string WarningMsgIgnorAsString() {
            if (WarningMsgIgnor.Count == 0)
                return string.Empty;

            string msgs = string.Empty;

            foreach (string w in WarningMsgIgnor) {
                msgs += w + Environment.NewLine;
            }

            msgs = msgs.Remove(msgs.LastIndexOf(Environment.NewLine), Environment.NewLine.Length);

            return msgs;
        }

        /// <summary>
        /// Works only when the lambda body is a member access, as in x =&gt; x.Name giving "Name".
        /// Any other body fails the cast, and the exception is rethrown.
        /// </summary>
        public string GetPropertyName<TModel, TProperty>(Expression<Func<TModel, TProperty>> property) {
            try {
                return ((MemberExpression) property.Body).Member.Name;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
