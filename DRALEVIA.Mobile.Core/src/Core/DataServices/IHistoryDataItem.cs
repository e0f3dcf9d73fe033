/*
 * Declares a history row with a settable position and expanded state, plus an optional date and
 * amount.
 */
using System;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IHistoryDataItem
    {
        int ItemPosition { get; set; }

        DateTime? OperationDate { get; }

        double? OperationAmount { get; }

        bool IsExpanded { get; set; }
    }
}
