/*
 * Builds the icon Visual for a server-list group from its id. Ids of at most two characters name a
 * flag PNG in the application's pack resources, which is wrapped in a square or rounded image
 * control. Longer ids go to CreateCategoryVisual, which picks a vector visual by matching the
 * start of the id against a fixed table and falls back to a folder visual.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LorbeRel.Core.Common;
using LorbeRel.NewViews.Servers.Controls;
using LorbeRel.Shared;
using LorbeRelControls.Misc;

namespace LorbeRel.NewViews.Servers
{
    public class GroupIcons
    {
        public static Visual SquareVisual(string id)
        {
            // A null id throws here on the Length read. The two-character cutoff is what separates
            // flag image names from category ids.
            if (id.Length > 2)
            {
                return CreateCategoryVisual(id);
            }

            return new SquareImage
            {
                Source = new BitmapImage(new Uri($"pack://application:,,,/Resources/Assets/Images/Flags/{id}.png"))
            };
        }

        public static Visual RoundedVisual(string id)
        {
            if (id.Length > 2)
            {
                return CreateCategoryVisual(id);
            }

            return new RoundedImage
            {
                Source = new BitmapImage(new Uri($"pack://application:,,,/Resources/Assets/Images/Flags/{id}.png"))
            };
        }

        private static Visual CreateCategoryVisual(string id)
        {
            // The factories are delegates, so only the matched visual is constructed. Entries are
            // tried in array order and the first StartsWithIgnoringCase hit wins, so an id
            // beginning with "City" returns a CityVisual.
            var factories = new[]
            {
                ("double vpn", (Func<Visual>) (() => new DoubleLockVisual())),
                ("onion", (Func<Visual>) (() => new OnionVisual())),
                ("p2p", (Func<Visual>) (() => new PeerVisual())),
                ("dedicated", (Func<Visual>) (() => new HomeVisual())),
                ("server", (Func<Visual>) (() => new ServerVisual())),
                ("city", (Func<Visual>) (() => new CityVisual())),
                ("fastest", (Func<Visual>) (() => new FlashVisual())),
                (Consts.MeshnetSidePanelWindowsItemId, (Func<Visual>)(() => new LaptopWindowsIcon())),
                (Consts.MeshnetSidePanelMacItemId, (Func<Visual>)(() => new LaptopMacIcon())),
                (Consts.MeshnetSidePanelLinuxItemId, (Func<Visual>) (() => new LaptopLinuxIcon())),
                (Consts.MeshnetAddDeviceSidePanelItemId, (Func<Visual>)(() => new PlusVisual()))
            };

            foreach (var factory in factories)
            {
                if (id.StartsWithIgnoringCase(factory.Item1))
                {
                    return factory.Item2();
                }
            }

            return new FolderVisual();
        }
    }
}
