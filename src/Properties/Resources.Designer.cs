/*
 * Typed access to Resources.resx. Every image there is a blank placeholder (Images/blank.png, and
 * Images/blank.ico for the window icon); the bank images are also looked up by the lower-cased bank
 * name through ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace PelraVik.Properties;

internal static class Resources
{
    private static ResourceManager resourceManager;

    internal static ResourceManager ResourceManager =>
        resourceManager ??= new ResourceManager("PelraVik.Properties.Resources", typeof(Resources).Assembly);

    internal static Bitmap mellat => (Bitmap)ResourceManager.GetObject(nameof(mellat));
    internal static Bitmap parsian => (Bitmap)ResourceManager.GetObject(nameof(parsian));
    internal static Bitmap saderat => (Bitmap)ResourceManager.GetObject(nameof(saderat));
    internal static Bitmap eghtesadnovin => (Bitmap)ResourceManager.GetObject(nameof(eghtesadnovin));
    internal static Bitmap pasargad => (Bitmap)ResourceManager.GetObject(nameof(pasargad));
    internal static Bitmap sepah => (Bitmap)ResourceManager.GetObject(nameof(sepah));
    internal static Bitmap saman => (Bitmap)ResourceManager.GetObject(nameof(saman));
    internal static Bitmap delete => (Bitmap)ResourceManager.GetObject(nameof(delete));
    internal static Bitmap arrow_right_red => (Bitmap)ResourceManager.GetObject(nameof(arrow_right_red));
    internal static Bitmap arrow_left_green => (Bitmap)ResourceManager.GetObject(nameof(arrow_left_green));
    internal static Bitmap apply => (Bitmap)ResourceManager.GetObject(nameof(apply));
    internal static Icon _4_white => (Icon)ResourceManager.GetObject("4_white");
}
