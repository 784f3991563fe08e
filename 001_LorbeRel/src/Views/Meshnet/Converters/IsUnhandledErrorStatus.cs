/*
 * Turns a transfer's finish status into a flag that is true for every status except NoError,
 * ContentChanged and ContentNotFound, which count as handled outcomes.
 */
using System;
using System.Globalization;
using BrareVan.DalroFen.Entities.Sessions;
using LorbeRel.Application.Converters.Implementation;

namespace LorbeRel.Views.Meshnet.Converters;

public class IsUnhandledErrorStatus : ValueConverter<TransferFinishStatus, bool>
{
    protected override bool CoreConvert(TransferFinishStatus value, Type targetType, object parameter,
        CultureInfo culture)
    {
        // Any enum member not listed here, including ones added later, falls through to true and
        // counts as an unhandled error.
        return value switch
        {
            TransferFinishStatus.ContentChanged => false,
            TransferFinishStatus.ContentNotFound => false,
            TransferFinishStatus.NoError => false,
            _ => true
        };
    }
}
