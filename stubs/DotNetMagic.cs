// Stand-in for the Crownwood.DotNetMagic controls library: the members that the program calls.
using System.Drawing;
using System.Reflection;

namespace Crownwood.DotNetMagic.Common
{
    public static class ResourceHelper
    {
        /// <summary>
        /// A bitmap embedded in the named assembly, with the colour of the given pixel made
        /// transparent.
        /// </summary>
        public static Bitmap LoadBitmap(string assemblyName, string resourceName, Point transparentPixel)
        {
            Bitmap bitmap = new Bitmap(Assembly.Load(assemblyName).GetManifestResourceStream(resourceName));
            bitmap.MakeTransparent(bitmap.GetPixel(transparentPixel.X, transparentPixel.Y));
            return bitmap;
        }
    }
}
