/*
 * Confirmation window that lays itself out right to left under an Arabic UI culture.
 */
using System.Windows;

namespace QuadaRo.Updates.UI.PatchDownloader
{
    /// <summary>
    /// Interaction logic for CancelConfirm.xaml
    /// </summary>
    public partial class CancelConfirm : Window
    {
        public CancelConfirm()
        {
            this.InitializeComponent();

            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "ar")
                FlowDirection = System.Windows.FlowDirection.RightToLeft;
        }

        private void ContinueDownload_Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }
    }
}
