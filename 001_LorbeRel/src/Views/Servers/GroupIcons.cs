/*
 * Builds the icon visual for a server group from its id. Ids of up to two characters load a PNG
 * from the application's Flags resources, shown in a SquareImage or RoundedImage. Longer ids get a
 * vector visual chosen by prefix.
 */
using LorbeRel.Core.Common;
using LorbeRel.Shared;
using LorbeRel.Views.Servers.Controls;
using LorbeRelControls.Misc;
using System;
using System.Windows;
using System.Windows.Media;

namespace LorbeRel.Views.Servers
{
    public class GroupIcons
    {
        /// <summary>
        /// The id becomes the file name under Resources/Assets/Images/Flags, so "de" loads de.png;
        /// a null id throws when Length is read.
        /// </summary>
        public static Visual SquareVisual(string id) =>
            id.Length > 2
                ? CreateCategoryVisual(id)
                : new SquareImage { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Assets/Images/Flags/" + id + ".png")) };

        public static Visual RoundedVisual(string id) =>
            id.Length > 2
                ? CreateCategoryVisual(id)
                : new RoundedImage { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Assets/Images/Flags/" + id + ".png")) };

        private static Visual CreateCategoryVisual(string id)
        {
            // Entries are tested in this order with StartsWithIgnoringCase, so an id that matches
            // two prefixes gets the earlier entry. Each factory builds a new visual on every call.
            var knownIds = new (string, Func<Visual>)[]
            {
                ("double vpn",                              () => new DoubleLockVisual()),
                ("onion",                                   () => new OnionVisual()),
                ("p2p",                                     () => new PeerVisual()),
                ("dedicated",                               () => new HomeVisual()),
                ("server",                                  () => new ServerVisual()),
                ("city",                                    () => new CityVisual()),
                ("fastest",                                 () => new FlashVisual()),
                (Consts.MeshnetSidePanelWindowsItemId,      () => new LaptopWindowsIcon()),
                (Consts.MeshnetSidePanelMacItemId,          () => new LaptopMacIcon()),
                (Consts.MeshnetSidePanelLinuxItemId,        () => new LaptopLinuxIcon()),
                (Consts.MeshnetAddDeviceSidePanelItemId,    () => new PlusVisual()),
            };

            foreach (var group in knownIds)
            {
                if (!id.StartsWithIgnoringCase(group.Item1))
                {
                    continue;
                }

                return group.Item2();
            }

            // Any id longer than two characters that matches no prefix falls back to a folder
            // visual; "gaming" would land here.
            return new FolderVisual();
        }
    }
}
