using System.Windows;
using System.Windows.Input;

namespace SchemaProviderCommon
{
	/// <summary>
	///
	/// Use ImageViewerWindow.ShowImageViewer to create in one line
	///
	/// or 
	/// 
	/// Interaction logic for ImageViewerWindow.xaml
	/// <code>
	/// ImageViewerWindow wndImageViewer = new ImageViewerWindow();
	/// wndImageViewer.Owner = this;
	/// string strImage = "c:\\temptest.jpg";
	/// wndImageViewer.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(strImage, UriKind.Absolute));
	/// wndImageViewer.ShowDialog();
	/// </code>
	/// 
	/// </summary>
	
	public partial class ImageViewerWindow : Window
	{
		/// <summary>
		/// Create and show an image viewer for an image source
		/// </summary>
		/// <param name="parent">owner window (sizing uses owner's dimensions)</param>
		/// <param name="imageSource">image source</param>
		public static void ShowImageViewer(Window parent, System.Windows.Media.ImageSource imageSource)
		{
			ImageViewerWindow imageViewerWindow = new ImageViewerWindow();
			imageViewerWindow.Owner = parent;
			imageViewerWindow.ImageSource = imageSource;
			// Blocks until the viewer closes, because it is shown modally over the owner.
			imageViewerWindow.ShowDialog();
		}

		public ImageViewerWindow()
		{
			this.InitializeComponent();
		}

		private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == Key.Escape || e.Key == Key.Return)
			{
				this.Close();
			}
		}
		
		/// <summary>
		/// Set the image source
		/// </summary>
		public System.Windows.Media.ImageSource ImageSource
		{
			set { this.image.Source = value; }
		}


		// Size the window to the image, limited to a share of the screen
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Assumes a source was set before loading, since a null source makes the tooltip line
			// throw.
			image.ToolTip = image.Source.ToString();
			// Adds room for a scrollbar plus a 10-pixel margin, capped at 80% of the primary
			// screen, so a 2000-pixel-wide image on a 1920 screen gives 1536.
			Width = System.Math.Min(image.ActualWidth + SystemParameters.VerticalScrollBarWidth + 10.0, SystemParameters.PrimaryScreenWidth * .8);
			Height = System.Math.Min(image.ActualHeight + SystemParameters.HorizontalScrollBarHeight + 10.0, SystemParameters.PrimaryScreenHeight * .8);
			// Runs after Width and Height are set so centering uses the new size.
			CenterOwner();
			
		}

		private void CenterOwner()
		{
			if (Owner == null) return;
			// Uses the owner's Height but this window's ActualHeight; a 600-high owner at Top 100
			// and a 400-high viewer give Top 200.
			var myTop = Owner.Top + (Owner.Height - ActualHeight) / 2;
			var myLeft = Owner.Left + (Owner.Width - ActualWidth) / 2;
			// Clamps to zero so a viewer larger than its owner stays on screen at the top and
			// left.
			Top = myTop < 0 ? 0 : myTop;
			Left = myLeft < 0 ? 0 : myLeft;
		}


		private void Window_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
            {
                // can drag
                DragMove();
            }

			// Can right-click to close, as can escape and return keys
			if (e.RightButton == MouseButtonState.Pressed)
			{
				Close();
			}
		}



	}
}
