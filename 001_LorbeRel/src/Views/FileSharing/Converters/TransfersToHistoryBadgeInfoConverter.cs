/*
 * Computes the count and state of a history badge from grouped transfers. The binding must supply
 * at least three values, but only the first, the grouped collection, is read. A non-empty
 * Completed group gives an Active badge with that group's count. Otherwise the badge is Inactive
 * and counts rejected leaves under rejected transfers. Counts above nine show as "9+", and a zero
 * count returns the Empty badge.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrareVan.DalroFen.Entities.Sessions;
using BrareVan.DalroFen.Utilities;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.FileSharing.Models;
using Melranex.UI.Controls.Controls;
using System.Linq;
using LorbeRel.Application.Collections.Interfaces;
using LorbeRel.Application.Collections;

namespace LorbeRel.Views.FileSharing.Converters;

internal class TransfersToHistoryBadgeInfoConverter : IMultiValueConverter
{
    private static readonly int _maxTransfersCountDisplayed = 9;

    /// <summary>
    /// Record struct equality compares Value and State, so IsEmpty is true for any badge with an
    /// empty string and State.None.
    /// </summary>
    internal record struct BadgeInfo(string Value, Melranex.UI.Controls.Controls.State State)
    {
        public static BadgeInfo Empty { get; } = new(string.Empty, Melranex.UI.Controls.Controls.State.None);
        public bool IsEmpty => this == Empty;
    }

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // An empty Source gives Empty before any group is examined.
        if (values.Length < 3 ||
            values[0] is not GroupedObservableCollection<ITransferGroup, TransferableItemModel> collection ||
            collection.Source.Count == 0)
        {
            return BadgeInfo.Empty;
        }

        // Groups with a null Key are skipped by the null-conditional check.
        var completedGroup = collection.FirstOrDefault(x => x.Key?.Type == TransferGroupType.Completed);

        (State state, int count) = completedGroup is {Count: not 0} 
            ? (Melranex.UI.Controls.Controls.State.Active, completedGroup.Count) 
            : (Melranex.UI.Controls.Controls.State.Inactive, collection.Source
                .Where(x =>
                    x.TransferStatus is SessionNodeStatus.RejectedByPeer or SessionNodeStatus.RejectedByUser or
                        SessionNodeStatus.RejectedByReceiver).SelectMany(x =>
                    x.GetLeafsOf(y => y.Children)).Count(x =>
                x.TransferStatus is SessionNodeStatus.RejectedByPeer or SessionNodeStatus.RejectedByUser or
                    SessionNodeStatus.RejectedByReceiver));

        // For example, 12 completed transfers give ("9+", Active), while 3 rejected leaves with no
        // completed group give ("3", Inactive).
        var badgeValue = count > _maxTransfersCountDisplayed ? $"{_maxTransfersCountDisplayed}+" : count.ToString();

        return count is 0 ? BadgeInfo.Empty : new BadgeInfo(badgeValue, state);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
