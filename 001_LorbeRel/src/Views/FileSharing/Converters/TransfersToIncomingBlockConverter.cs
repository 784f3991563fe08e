/*
 * Summarises incoming transfers for display as an IncomingBlock. The transfer trees are flattened
 * with GetLeafsOf and only File leaves are kept. Exactly one file yields a block describing that
 * file. Any other count, zero included, yields an aggregate block with the total size and file
 * count.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LorbeRel.Application.UIServices.DalroFen;
using LorbeRel.Application.ViewModels.FileSharing.Models;
using LorbeRel.Views.Meshnet.Converters;
using Melranex.UI.Controls.Controls;
using LorbeRel.Application.ViewModels.FileSharing;
using System.Collections.Generic;
using System.Linq;
using static LorbeRel.Resources.TranslationKeys;
using BrareVan.DalroFen.Utilities;
using LorbeRel.Application.Extensions;
using Icon = Melranex.UI.Controls.Controls.Icon;
using Melranex.UI.Controls.Controls.Icons;
using BrareVan.UI.Localization.Extensions;

namespace LorbeRel.Views.FileSharing.Converters;

internal class TransfersToIncomingBlockConverter : IMultiValueConverter
{
    /// <summary>
    /// A display-only payload in which IsSingle tells the view which layout the other fields
    /// follow.
    /// </summary>
    internal record IncomingBlock
    {
        public string Name { get; init; } = string.Empty;
        public string Extension { get; init; } = string.Empty;
        public string Size { get; init; } = string.Empty;
        public IconTypes Icon { get; init; }
        public bool IsSingle { get; init; }
    }

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Exactly two bound values are required; otherwise UnsetValue lets the binding fall back
        // to its FallbackValue.
        if (values.Length != 2 || values[0] is not IEnumerable<TransferableItemModel> transfers)
        {
            return DependencyProperty.UnsetValue;
        }

        // Children are walked recursively, so nested files count, and folder leaves are dropped.
        var files = transfers.SelectMany(x => x.GetLeafsOf(ite => ite.Children)).Where(x => x.ItemType == ItemType.File).ToArray();

        if (files.Length == 1)
        {
            return ToSingleBlock(files[0]);
        }

        // Zero files also land here, giving a count of "0" and the formatted size of zero.
        return ToMultipleBlock(files);
    }

    private static object ToSingleBlock(TransferableItemModel file)
    {
        var size = ByteCountToFileSizeConverter.FormatFileSize(file.Size);
        // The name is split into extension and base name, and the extension also chooses the
        // 24-pixel icon.
        var extension = file.Name.ToExtensionSafe();
        var name = file.Name.ToFileNameWithoutExtensionSafe();
        var icon = FullFileNameToIconConverter.ToIconType24(extension);

        return new IncomingBlock
        {
            Name = name,
            Extension = extension,
            Size = size,
            Icon = icon,
            IsSingle = true
        };
    }

    private static object ToMultipleBlock(TransferableItemModel[] files)
    {
        var size = ByteCountToFileSizeConverter.FormatFileSize(files.Sum(x => x.Size));
        // Sums each item's FilesCount rather than counting the array, so the shown number can
        // differ from files.Length.
        var count = files.Sum(x => x.FilesCount).ToString();

        return new IncomingBlock
        {
            Name = count,
            Extension = IncomingFilesView_IncomingTitle.GetEnumValue(),
            Size = size,
            Icon = IconTypes.FolderOut24,
            IsSingle = false
        };
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
