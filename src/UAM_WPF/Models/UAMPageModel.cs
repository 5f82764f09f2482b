/*
 * Page-level view model that holds the shared model, the theme, the loader path and callbacks, and
 * forwards navigation to a UAMNavigationService that Initialize creates once BackButton has been
 * assigned.
 */
using System.Threading.Tasks;
using System.Windows.Controls;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class UAMPageModel : PropertyChangedBase
    {
        UAMNavigationService UAMNavigationService;

        public UAMSharedModel Shared { get; set; }

        UAMTheme theme;
        public UAMTheme Theme
        {
            get => theme;
            set
            {
                theme = value;
                // Also written to the static ThemeHelper.Theme.
                ThemeHelper.Theme = value;
            }
        }

        public System.Action PageLoadedAction { get; set; }

        public DialogExceptionDelegate ShowDialogExceptionCallback { get; set; }

        public Button BackButton { get; set; }

        internal async Task Initialize(ContentControl UAMContentControl)
        {
            // Polls every 150 ms; the returned task completes only after BackButton has been
            // assigned.
            while (BackButton == null)
            {
                await Task.Delay(150);
            }

            UAMNavigationService = new UAMNavigationService(UAMContentControl, BackButton);
        }

        string loaderPath;
        public string LoaderPath
        {
            get { return loaderPath; }
            set { Set(ref loaderPath, value); }
        }

        /// <summary>
        /// Until Initialize finishes the service is null, so this and the other navigation calls do
        /// nothing.
        /// </summary>
        public void Navigate<T>(object model) where T : NavigationContent
        {
            UAMNavigationService?.Navigate<T>(model);
        }

        public void GoBack()
        {
            UAMNavigationService?.GoBack();
        }

        public void ClearNavigation()
        {
            UAMNavigationService?.ClearNavigation();
        }

        public string GetOpenedContentType
        {
            // Null until Initialize has created the service.
            get => UAMNavigationService?.CurContent.ToString();
        }
    }
}
