/*
 * At startup, opens one 900 by 600 window titled Bug Tracker whose content is a new Page.
 */
using System.Windows;

namespace BugTrackerDragDrop
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Window { Title = "Bug Tracker", Width = 900, Height = 600, Content = new Page() }.Show();
        }
    }
}
