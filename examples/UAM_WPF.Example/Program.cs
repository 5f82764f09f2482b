/*
 * Builds the WPF application and the host, then runs one fixed-size window showing a UAMPage bound
 * to the host's page model.
 */
using System;
using System.Windows;

namespace UAM_WPF.Example
{
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            var host = new ExampleHost();
            application.Run(new Window
            {
                Title = "UAM_WPF example",
                Width = 480,
                Height = 640,
                Content = new UAMPage { Model = host.PageModel }
            });
        }
    }
}
