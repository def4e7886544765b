/*
 * Holds one signature entry: a parameterless initial item with no image, or an item carrying a
 * bitmap and optionally a path, fixed at construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PdfUtil.WPFUI.Controls
{
    public sealed class SignatureItem 
    {
        /// <summary>
        /// Only this constructor sets IsInitialItem true, leaving LocalPath and SignatureImage
        /// null.
        /// </summary>
        public SignatureItem()
        {
            this.IsInitialItem = true;
        }
        public SignatureItem(string path, BitmapSource image)
        {
            this.IsInitialItem = false;
            this.LocalPath = path;
            this.SignatureImage = image;
        }
        /// <summary>
        /// LocalPath stays null here, so a non-initial item may lack a path.
        /// </summary>
        public SignatureItem(BitmapSource image)
        {
            this.IsInitialItem = false;
            this.SignatureImage = image;
        }

        public bool IsInitialItem { get; private set; }
        public string LocalPath { get; private set; }
        public BitmapSource SignatureImage { get; private set; }
    }
}
