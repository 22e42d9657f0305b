/*
 * Edits an image field through two parallel bindings per XPath. A text box holds the path or URL
 * and is bound two-way with validation rules. An image preview is bound to the same XPaths and
 * falls back to a blank picture. Typing resets the preview to the fallback and reports a record
 * change. Pressing Enter or leaving the box checks the text as a reachable web URL or an existing
 * image file, and redraws the preview when one test passes. Read-only mode hides the text box, its
 * column and the compulsory marker.
 */
using System;
using System.IO;
using System.Net;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using SchemaProviderCommon;

namespace GenericEditorSchemaProvider
{
    internal class xImage : xFieldView
    {
        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new xImageControl();
            ImageControl.OverviewImage.UseLayoutRounding = true;
            ImageControl.AllowDrop = true;

            return _frameworkElement;
        }

        /// <summary>
        /// Walks up the logical Parent chain from the content element and returns the nearest
        /// GenericEditor, or null when there is none.
        /// </summary>
        private FrameworkElement GetEditorElement()
        {
            FrameworkElement parent = _frameworkElement.Parent as FrameworkElement;

            while(parent != null)
            {
                if (parent is GenericEditor)
                {
                    break;
                }
                parent = parent.Parent as FrameworkElement;
            }

            return parent;
        }

        public xImageControl ImageControl
        {
            get
            {
                return _frameworkElement as xImageControl;
            }
        }

        protected override void xFieldView_Loaded()
        {
            // In read-only mode only the preview remains: the path box collapses, and the right
            // column and compulsory column shrink to zero width.
            if (IsReadOnly)
            {
                ImageControl.ImagePath.Visibility = Visibility.Collapsed;
                ImageControl.RightColumn.MinWidth = 0;
                ImageControl.RightColumn.Width = new GridLength(0);
                ImageControl.MinWidth = 0;
                this.MinWidth = 0;

                colDefCompulsory.Width = new GridLength(0);
                tblCompulsory.Width = 0;
            }

        }
        protected override void ApplyUIProperties()
        {
            _uiProperties.Apply(this);


        }
        protected override void DoDataBinding()
        {
            _priorityBindingWithXPath = new PriorityBinding();
            Binding binding = null;
            // The image source gets its own priority binding because it needs a fallback value and
            // no validation rules.
            PriorityBinding photoBinding = new PriorityBinding();

            foreach (XPathDefinition xPath in XPathList)
            {
                binding = new Binding();
                binding.XPath = xPath.XPath;
                binding.NotifyOnTargetUpdated = true;
                binding.Mode = BindingMode.TwoWay;
      
                // For mandatory fields the required-value rule is added ahead of the file rule, so
                // an empty value is reported first.
                if (DataBindingDetail.Obligation == Obligation.MANDATORY)
                {
                    binding.ValidationRules.Add(new ValueRequiredRule());
                }

                binding.ValidationRules.Add(new FileValidationRule());

                _priorityBindingWithXPath.Bindings.Add(binding);

                binding = new Binding();
                binding.XPath = xPath.XPath;
                binding.Mode = BindingMode.Default;
                binding.NotifyOnTargetUpdated = true;
                // When no XPath yields a usable image, the preview shows the blank fallback
                // picture.
                binding.FallbackValue = ImageControl.FallBackImage;

                photoBinding.Bindings.Add(binding);
            }

            ImageControl.ImagePath.SetBinding(TextBox.TextProperty, _priorityBindingWithXPath);
            ImageControl.OverviewImage.SetBinding(Image.SourceProperty, photoBinding);

            ImageControl.OverviewImage.Cursor = Cursors.Hand;

            // The tooltip is set once, from whatever text the box holds right after binding; later
            // edits do not update it.
            if (string.Empty != ImageControl.ImagePath.Text)
            {
                ImageControl.OverviewImage.ToolTip = SecdUINode.GetWrappedToolTip(ImageControl.ImagePath.Text);
            }

        }

        /// <summary>
        /// Accepts only a path whose extension, compared in upper case, is one of the six listed,
        /// and which exists and is not a directory. For example, "C:\pics\a.Png" passes if the file
        /// exists, while "a.webp" fails. A null path, a missing file, or any exception from Path or
        /// File calls returns false.
        /// </summary>
        private bool ValidateImagePath(string imagePath)
        {
            bool isValid = true;

            try
            {
                string extension = Path.GetExtension(imagePath.Trim());
                if (null != extension)
                {

                    if (extension.ToUpper() == ".BMP" ||
                        extension.ToUpper() == ".JPG" ||
                        extension.ToUpper() == ".PNG" ||
                        extension.ToUpper() == ".GIF" ||
                        extension.ToUpper() == ".JPEG" ||
                        extension.ToUpper() == ".TIFF")
                    {
                        // File.GetAttributes throws for a missing file, and the catch below turns
                        // that into false.
                        if ((File.GetAttributes(imagePath) & FileAttributes.Directory) == FileAttributes.Directory)
                            isValid = false;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {
                    isValid = false;
                }
            }
            catch { return false; }

            return isValid;
        }

        /// <summary>
        /// Sends a HEAD request with a 5000 ms timeout and blocks until it answers or times out.
        /// Only a status from 100 to 399 counts as valid. Local paths produce a non-HTTP request,
        /// so req is null and the method returns false. Unparseable strings and 4xx or 5xx replies
        /// throw, and the catches return false.
        /// </summary>
        public bool UrlIsValid(string url)
        {
            try
            {
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                if ( req != null )
                {
                    req.Timeout = 5000; //set the timeout time
                    req.Method = "HEAD"; //use the HTTP Header

                    using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
                    {
                        if ( res != null )
                        {
                            int n = (int)res.StatusCode;
                            if (n >= 100 && n < 400)
                                return true;
                            if (n >= 500 && n <= 510)
                                return false;
                        }
                    }
                }
          }
            catch (WebException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Loads the path or URL into the preview, but only replaces the source when the preview
        /// already shows something, such as the fallback. The cursor becomes a hand when
        /// showPreview is true and an arrow otherwise. An empty string does nothing.
        /// </summary>
        private void DrawImage(string imagePath, bool showPreview = true)
        {
            if (imagePath != string.Empty)
            {
                Uri uri = null;
                try
                {
                    Uri.TryCreate(imagePath, UriKind.RelativeOrAbsolute , out uri);
                }
                catch
                {
                    return;
                }
                if (null != uri)
                {

                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = uri;
                    // Decoding to 800 pixels wide scales the height to match, which limits memory
                    // for large photos.
                    bitmap.DecodePixelWidth = 800;
                    bitmap.EndInit();

                    if (null != ImageControl.OverviewImage.Source)
                    {
                        ImageControl.OverviewImage.Source = bitmap;
                    }
                    
                    ImageControl.OverviewImage.Cursor = showPreview ? Cursors.Hand : Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Hooks the three text box events that drive record changes and preview redraws.
        /// </summary>
        protected override void SetContentChangedEventHandler()
        {
            ImageControl.ImagePath.TextChanged += new TextChangedEventHandler(ImagePath_TextChanged);
            ImageControl.ImagePath.KeyDown+= new KeyEventHandler( ImagePath_checkKeys );
            ImageControl.ImagePath.LostFocus += new RoutedEventHandler(ImagePath_LostFocus);
        }
       
        /// <summary>
        /// Leaving the box only validates and redraws; TextChanged has already reported the record
        /// change.
        /// </summary>
        private void ImagePath_LostFocus(object sender, RoutedEventArgs eventArgs)
        {   
            TextBox txt = sender as TextBox;
            if (null != txt)
            {
                string textValue = txt.Text;

                if (UrlIsValid(textValue) || ValidateImagePath(textValue))
                {
                    DrawImage(textValue);
                }
            }
        }

        private void ImagePath_checkKeys(object sender, KeyEventArgs eventArgs)
        {
            // Enter reports the record change before validating, so the change is recorded even
            // when the path is rejected.
            if (eventArgs.Key == Key.Return)
            {
                TextBox txt = sender as TextBox;
                if (null != txt)
                {
                    base.OnRecordChanged(this, null);
                    string textValue = txt.Text;

                    if (UrlIsValid(textValue) || ValidateImagePath(textValue))
                    {
                        DrawImage(textValue);
                    }
                }
            }
        }

        /// <summary>
        /// Each keystroke puts the fallback back in place of a shown image, so the preview never
        /// shows a picture that no longer matches the text.
        /// </summary>
        private void ImagePath_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (null != txt)
            {
                if (null != ImageControl.OverviewImage.Source)
                {
                    ImageControl.OverviewImage.Source = ImageControl.FallBackImage;
                }

                base.OnRecordChanged(this, null);
            }
        }

    }
}
