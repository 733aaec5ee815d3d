// Stand-in for the MahApps.Metro toolkit, which is not served here: plain WPF controls with the
// members that src/ uses, drawing no theme.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MahApps.Metro.Controls.Dialogs;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public enum Position { Left, Right }

    public class MetroWindow : Window
    {
        public FlyoutsControl Flyouts { get; set; }

        public WindowCommands RightWindowCommands { get; set; }

        public MetroDialogSettings MetroDialogOptions { get; } = new MetroDialogSettings();

        protected override void OnInitialized(EventArgs e)
        {
            // With no theme template, the window commands go in a row above the content and the
            // flyouts over it; the content leaves the window first, as it can have one parent only.
            var content = Content;
            Content = null;
            var root = new DockPanel();
            if (RightWindowCommands != null)
            {
                RightWindowCommands.HorizontalAlignment = HorizontalAlignment.Right;
                DockPanel.SetDock(RightWindowCommands, Dock.Top);
                root.Children.Add(RightWindowCommands);
            }
            var body = new Grid();
            body.Children.Add(new ContentControl { Content = content });
            if (Flyouts != null) { body.Children.Add(Flyouts); }
            root.Children.Add(body);
            Content = root;
            base.OnInitialized(e);
        }
    }

    public class FlyoutsControl : ItemsControl
    {
        public FlyoutsControl()
        {
            // A grid lets each flyout span the full height and lie over the others.
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
        }
    }

    public class WindowCommands : ItemsControl
    {
    }

    public class Flyout : HeaderedContentControl
    {
        private Position position;

        public Flyout()
        {
            IsOpen = false;
            Position = Position.Left;
        }

        public Position Position
        {
            get => position;
            set
            {
                position = value;
                HorizontalAlignment = value == Position.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        public bool IsOpen
        {
            get => Visibility == Visibility.Visible;
            set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public class ToggleSwitch : CheckBox
    {
        // The check box's own content shows the header text.
        public object Header
        {
            get => Content;
            set => Content = value;
        }
    }
}
