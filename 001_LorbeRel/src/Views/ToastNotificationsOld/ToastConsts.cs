/*
 * Layout numbers for the toast panel: the content width, the extra room on the right and bottom
 * that the drop shadow needs, and where toasts sit relative to the app's top-right corner.
 */
using System.Windows;

namespace LorbeRel.Views.ToastNotificationsOld
{
    public static class ToastConsts
    {
        public const double ContentWidth = 404;
        public const double OffsetForShadowRight = 8;
        public const double OffsetForShadowBottom = 16;
        public const double ToastVerticalOffsetFromAppTop = 90;
        public const double ToastHorizontalOffsetFromAppRight = 10;
        /// <summary>
        /// 404 plus 8 gives 412, leaving room for the shadow beside the content.
        /// </summary>
        public const double ToastWidth = ContentWidth + OffsetForShadowRight;

        /// <summary>
        /// Pads only right and bottom, matching the two shadow offsets.
        /// </summary>
        public static readonly Thickness ToastPanelOffsetToFitShadows =
            new Thickness(0, 0, OffsetForShadowRight, OffsetForShadowBottom);
    }
}
