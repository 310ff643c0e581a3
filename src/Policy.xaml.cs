/*
 * Shows a page whose only behavior is pressHome, which navigates to Home.xaml.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace GeoTag
{
    public partial class Policy : PhoneApplicationPage
    {
       
        public Policy()
        {
            InitializeComponent();
        }

       
        /// <summary>
        /// Has the EventHandler signature so it can be wired to a click.
        /// </summary>
        public void pressHome(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Home.xaml", UriKind.Relative));
        }

        
    }
}
