/*
 * Code-behind for the image field control. The constructor decodes a blank placeholder picture
 * from this assembly's resources and exposes it as FallBackImage, so xImage can use it for binding
 * fallbacks and resets. Clicking the image opens a viewer window, unless the image shown is that
 * placeholder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using SchemaProviderCommon;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xImageControl.xaml
    /// </summary>
    public partial class xImageControl : UserControl
    {
        private BitmapImage _fallbackBitmapImage;
        public xImageControl()
        {
            InitializeComponent();
            // This assembly's pack URI: a relative one would be looked up in the host application.
            _fallbackBitmapImage = DrawDefaultImage("pack://application:,,,/" + typeof(xImageControl).Assembly.GetName().Name + ";component/images/BlankOverview.png");
        }

        public BitmapImage FallBackImage
        {
            get
            {
                return _fallbackBitmapImage;
            }
        }

        /// <summary>
        /// When the image is clicked, an image viewer window will be opened.
        /// </summary>
        private void Image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Image image = sender as Image;
            // This is a reference comparison, so only the exact placeholder instance is skipped; a
            // fresh copy of the same file would still open the viewer.
            if ((null != image) && (image.Source != FallBackImage))
            {
                ImageViewerWindow.ShowImageViewer(Window.GetWindow(this), image.Source);
            }
        }

        /// <summary>
        /// Builds a bitmap decoded at 200 pixels wide, which is enough for a placeholder. It
        /// returns null for an empty path or a string that Uri.TryCreate cannot parse.
        /// </summary>
        private BitmapImage DrawDefaultImage(string imagePath)
            {
                if (imagePath != string.Empty)
                {
                    Uri uri = null;
                    try
                {
                    Uri.TryCreate(imagePath , UriKind.RelativeOrAbsolute, out uri);
                }
                catch
                {
                    return null    ;
                }
                if (null != uri)
                    {
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.UriSource = uri;
                        bitmap.DecodePixelWidth = 200;
                        bitmap.EndInit();

                    return bitmap;    
                }
                }

            return null;
        }
    }
}
