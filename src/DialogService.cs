using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Threading.Tasks;
using System.Windows;
using Application = System.Windows.Application;

namespace Test
{
    static class DialogService
    {
        private static ProgressDialogController controller;

        public enum DialogMessageTypes  { Question, Information, Error }
        public enum DialogButtonsType { OKCancel, YesNo }

        /// <summary>
        /// Shows a message dialog with buttons depending on the dialog style
        /// </summary>
        /// <param name="message">Message text to be displayed</param>
        /// <param name="messageType">Type of dialog message</param>
        /// <param name="dialogStyle">Buttons shown by the dialog</param>
        /// <returns>MessageDialogResult containing dialog result code</returns>
        public static async Task<MessageDialogResult> ShowMessage(string message, DialogMessageTypes messageType, MessageDialogStyle dialogStyle)
        {
            // The cast yields null if the first window is not a MetroWindow, and the next line
            // would then throw.
            MetroWindow metroWindow = GetMainWindow() as MetroWindow;

            // Keep app's initial theme and color
            Accent initialAccent = ThemeManager.DetectAppStyle().Item2;

            // These options belong to the window and persist, so every later dialog on it shares
            // whatever was set here.
            metroWindow.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;

            string messageTitle = "Information";
            switch (messageType)
            {
                case DialogMessageTypes.Question:
                    messageTitle = "Question";
                    break;
                case DialogMessageTypes.Information:
                    messageTitle = "Information";
                    break;
                case DialogMessageTypes.Error:
                    messageTitle = "Error";
                    // Error dialogs temporarily switch the whole app to the orange accent; the
                    // base theme is kept as detected.
                    ThemeManager.ChangeAppStyle(Application.Current, ThemeManager.GetAccent("Orange"), ThemeManager.DetectAppStyle(Application.Current).Item1);
                    break;

            }

            MessageDialogResult result = await metroWindow.ShowMessageAsync(messageTitle, message, dialogStyle, metroWindow.MetroDialogOptions);

            // Restore app default accent and theme
            ThemeManager.ChangeAppStyle(Application.Current, initialAccent, ThemeManager.DetectAppStyle(Application.Current).Item1);

            return result;
        }

        /// <summary>
        /// Shows an input dialog with buttons depending on the buttons type
        /// </summary>
        /// <param name="messageTitle">Dialog title</param>
        /// <param name="message">Message text to be displayed</param>
        /// <param name="dialogStyle">Buttons shown by the dialog</param>
        /// <param name="buttonsType">Texts of the dialog buttons</param>
        /// <returns>Text entered by the user</returns>
        public static async Task<string> ShowInputDialog(string messageTitle, string message, MessageDialogStyle dialogStyle, DialogButtonsType buttonsType)
        {
            MetroWindow metroWindow = GetMainWindow() as MetroWindow;

            // Own settings, so the button texts set below do not carry over to later dialogs that
            // use the window's options.
            MetroDialogSettings dialogSettings = new MetroDialogSettings();
            dialogSettings.ColorScheme = MetroDialogColorScheme.Theme;
            switch (buttonsType)
            {
                case DialogButtonsType.OKCancel:
                    {
                        dialogSettings.AffirmativeButtonText = "OK";
                        dialogSettings.NegativeButtonText = "Cancel";
                        break;
                    }
                case DialogButtonsType.YesNo:
                    {
                        dialogSettings.AffirmativeButtonText = "yes";
                        dialogSettings.NegativeButtonText = "no";
                        break;
                    }
            }

            // Returns null when the user cancels.
            return await metroWindow.ShowInputAsync(messageTitle, message, dialogSettings);
        }

        public static async Task ShowProgressDialog(string dialogTitle, string message)
        {
            var metroWindow = GetMainWindow() as MetroWindow;

            metroWindow.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Theme;

            // Only the most recent progress dialog is kept; opening a second one replaces the
            // stored reference.
            controller = await metroWindow.ShowProgressAsync(dialogTitle, message);
            controller.SetIndeterminate();
        }

        public static void CloseProgressDialog()
        {
            // Must follow ShowProgressDialog, since the controller is null before then; the close
            // is not awaited.
            controller.CloseAsync();
        }

        public static async Task<LoginDialogData> ShowLoginDialog(string dialogTitle, string message, string buttonText)
        {
            var metroWindow = GetMainWindow() as MetroWindow;

            LoginDialogSettings dialogSettings = new LoginDialogSettings();
            // Only the password box is shown, so the result's username is not entered by the user.
            dialogSettings.ShouldHideUsername = true;
            dialogSettings.EnablePasswordPreview = true;
            dialogSettings.ColorScheme = MetroDialogColorScheme.Theme;
            dialogSettings.DefaultText = buttonText;

            return await metroWindow.ShowLoginAsync(dialogTitle, message, dialogSettings);
        }

        private static Window GetMainWindow()
        {
            // Relies on the first window in the application's list being the main MetroWindow.
            return Application.Current.Windows[0];
        }
    }
}
