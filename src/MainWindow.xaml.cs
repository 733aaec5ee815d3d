/*
 * Builds the main window, gives it a view model that gets the MahApps dialog coordinator, and
 * opens or closes the first flyout when the settings button is clicked.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using System.Windows.Controls;

namespace Test
{
    using MahApps.Metro.Controls;

    // ReSharper disable once InconsistentNaming

    public partial class MainWindow : MetroWindow
    {
        public MainWindow()
        {
            this.InitializeComponent();
            this.DataContext = new MainWindowViewModel(DialogCoordinator.Instance);
        }

        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            this.ToggleFlyout(0);
        }

        private void ToggleFlyout(int index)
        {
            // Items that are not a Flyout are left alone.
            if (this.Flyouts.Items[index] is Flyout flyout)
                flyout.IsOpen = !flyout.IsOpen;
        }
    }
}
