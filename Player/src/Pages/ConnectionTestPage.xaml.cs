/*
 * Page that only loads its XAML and uses a new ConnectionTestViewModel, given this page, as its
 * binding source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using Player.ViewModel;

namespace Player.Pages
{
    public partial class ConnectionTestPage : ContentPage
    {
        public ConnectionTestPage()
        {
            InitializeComponent();
            BindingContext = new ConnectionTestViewModel(this);
        }
    }
}
