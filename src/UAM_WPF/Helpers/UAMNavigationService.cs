/*
 * Shows one page at a time in a content control, creating each page type once and reusing it
 * afterwards. Navigate pushes the page being left, with its parameter, onto a history stack.
 * GoBack prefers the current page's BackInfo target and otherwise pops that stack. Every page
 * change goes through Show, which calls the departure and arrival hooks and refreshes the back
 * button's visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace UAM_WPF.Helpers
{
    public class UAMNavigationService
    {
        private readonly ContentControl content;
        private readonly Button backButton;
        /// <summary>
        /// Holds one instance per page type, so returning to a page reuses its controls and any
        /// state they hold.
        /// </summary>
        private readonly Dictionary<Type, NavigationContent> pages = new Dictionary<Type, NavigationContent>();
        private readonly Stack<(Type ContentType, object Param)> history = new Stack<(Type ContentType, object Param)>();
        private object curParam;

        public NavigationContent CurContent { get; private set; }

        public UAMNavigationService(ContentControl content, Button backButton)
        {
            this.content = content;
            this.backButton = backButton;
            backButton.Click += (sender, e) => GoBack();
            UpdateBackButton();
        }

        public void Navigate<T>(object model) where T : NavigationContent
        {
            if (CurContent != null)
            {
                // The saved parameter lets GoBack show the page again with the model it had.
                history.Push((CurContent.GetType(), curParam));
            }

            Show(typeof(T), model);
        }

        public void GoBack()
        {
            // A BackInfo jump neither pops nor pushes history, so the stack keeps its entries.
            if (CurContent?.BackInfo != null)
            {
                Show(CurContent.BackInfo.ContentType, CurContent.BackInfo.Param);
            }
            else if (history.Count > 0)
            {
                var (contentType, param) = history.Pop();
                Show(contentType, param);
            }
        }

        public void ClearNavigation()
        {
            history.Clear();
            UpdateBackButton();
        }

        private void Show(Type contentType, object param)
        {
            if (!pages.TryGetValue(contentType, out var page))
            {
                // Needs a parameterless constructor; a BackInfo type not derived from
                // NavigationContent fails at this cast.
                page = (NavigationContent)Activator.CreateInstance(contentType);
                pages[contentType] = page;
            }

            // Departure runs before the switch; showing the same page again calls OnNavigatedFrom
            // and then OnNavigatedTo on that one page.
            CurContent?.OnNavigatedFrom();
            CurContent = page;
            curParam = param;
            content.Content = page;
            page.OnNavigatedTo(param);
            UpdateBackButton();
        }

        private void UpdateBackButton()
        {
            // Visible when either back route exists, matching the two branches of GoBack.
            backButton.Visibility = CurContent?.BackInfo != null || history.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
