/*
 * Sets the back-button title before loading the terms page's XAML layout.
 */
using Xamarin.Forms;

namespace Player.Pages
{
    public partial class TermsOfUsePage : ContentPage
    {
        public TermsOfUsePage()
        {
            NavigationPage.SetBackButtonTitle(this, "Back");
            InitializeComponent();
        }
    }
}
