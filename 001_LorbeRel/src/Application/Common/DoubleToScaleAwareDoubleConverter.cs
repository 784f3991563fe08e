/*
 * Converts a size from a binding into display-scale-aware units for WPF layout. Convert divides a
 * double by the Windows display scaling factor from DisplayHelper and logs the input, the factor,
 * the result and the work-area height. Values that are not doubles are logged as failed and
 * returned unchanged. Conversion back is not supported.
 */
using LorbeRel.Logging;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using ILog = LorbeRel.Logging.Abstractions.ILog;

namespace LorbeRel.Application.Common
{
    public class DoubleToScaleAwareDoubleConverter : IValueConverter
    {
        private ILog _log = LogProvider.GetCurrentClassLogger();

        #region IValueConverter

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            _log.Debug($"[{nameof(DoubleToScaleAwareDoubleConverter)}] converting {value}...");

            if (value is double doubleValue)
            {
                var graphicsFactor = Melranex.UI.Controls.Helpers.DisplayHelper.GetWindowsDisplayScaling();
                // If the scaling factor is 1.5, an input of 300 becomes 200.
                var converted = doubleValue / graphicsFactor;

                _log.Debug($"[{nameof(DoubleToScaleAwareDoubleConverter)}] converting {value}... SUCCESS! Scale: {graphicsFactor} New value: {converted}");

                _log.Debug($"Work area (height): {SystemParameters.WorkArea.Height} ");
                return converted;
            }

            _log.Debug($"[{nameof(DoubleToScaleAwareDoubleConverter)}] converting {value}... FAILED!");
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
