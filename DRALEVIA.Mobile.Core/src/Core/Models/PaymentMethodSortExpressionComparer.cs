/*
 * Orders items by a chain of key expressions, each ascending or descending, tried in the order
 * they were added until one key differs. Ascending or Descending starts a new chain.
 * ThenByAscending and ThenByDescending add to the same instance and return it, so calls can be
 * chained. Null items and null keys sort after non-null ones in either direction.
 */
using System;
using System.Collections.Generic;
using DynamicData.Binding;

namespace DRALEVIA.Mobile.Core.Models
{
    public class PaymentMethodSortExpressionComparer<T> : List<SortExpression<T>>, IComparer<T>
    {
        public static PaymentMethodSortExpressionComparer<T> Ascending(Func<T, IComparable> expression)
            => new PaymentMethodSortExpressionComparer<T> {new SortExpression<T>(expression, SortDirection.Ascending)};

        public static PaymentMethodSortExpressionComparer<T> Descending(Func<T, IComparable> expression)
            => new PaymentMethodSortExpressionComparer<T> {new SortExpression<T>(expression, SortDirection.Descending)};

        public PaymentMethodSortExpressionComparer<T> ThenByAscending(Func<T, IComparable> expression)
        {
            Add(new SortExpression<T>(expression, SortDirection.Ascending));
            return this;
        }

        public PaymentMethodSortExpressionComparer<T> ThenByDescending(Func<T, IComparable> expression)
        {
            Add(new SortExpression<T>(expression, SortDirection.Descending));
            return this;
        }

        public int Compare(T x, T y)
        {
            foreach (var item in this)
            {
                if (Equals(x, null) && Equals(y, null))
                {
                    continue;
                }

                // A null item ranks after any non-null item. This check runs inside the loop, so
                // with no expressions added every pair compares equal.
                if (Equals(x, null))
                {
                    return 1;
                }

                if (Equals(y, null))
                {
                    return -1;
                }


                var exp1 = item.Expression(x);
                var exp2 = item.Expression(y);

                // Null keys are placed last before the direction is applied, so descending order
                // does not move them to the front.
                if (exp1 == null && exp2 == null)
                {
                    continue;
                }

                if (exp1 == null)
                {
                    return 1;
                }

                if (exp2 == null)
                {
                    return -1;
                }

                var difference = exp1.CompareTo(exp2);

                // Equal keys fall through to the next expression, and if every expression ties the
                // result is 0.
                if (difference == 0)
                {
                    continue;
                }

                // Descending flips the sign. Keys 5 and 3 give a positive difference, and
                // descending negates it so the item with 5 comes first.
                return item.Direction == SortDirection.Ascending ? difference : -difference;
            }

            return 0;
        }
    }
}
