/*
 * Renders IntroPage as a carousel with swiping turned off. After the base renderer builds the
 * view, its first subview, when that is a UIScrollView, has paging and scrolling disabled so the
 * user cannot swipe between pages.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using ZXing;
using ZXing.Mobile;

[assembly: ExportRenderer(typeof(Player.Pages.IntroPage), typeof(Player.iOS.Renderers.MyCarouselPage))]

namespace Player.iOS.Renderers
{
    public class MyCarouselPage : CarouselPageRenderer
    {
        public MyCarouselPage()
        {
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            var scrollView = this.View?.Subviews?[0] as UIScrollView;
            if (scrollView == null)
                return;

            scrollView.PagingEnabled = false;
            scrollView.ScrollEnabled = false;
        }
    }
}
