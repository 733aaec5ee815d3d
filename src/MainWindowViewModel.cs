/*
 * Backs the main window's connection switch: setting SerialConnectionOn updates the bound value at
 * once, then connects or disconnects through SystemManager on a background thread; on failure the
 * value is reverted and the error shown.
 */
using MahApps.Metro.Controls.Dialogs;
using System;
using System.ComponentModel;

namespace Test
{
    class MainWindowViewModel : INotifyPropertyChanged
    {
        private readonly IDialogCoordinator _dialogCoordinator;

        private bool _serialConnectionOn = false;

        public MainWindowViewModel(IDialogCoordinator dialogCoordinator)
        {
            _dialogCoordinator = dialogCoordinator;
        }

        public bool SerialConnectionOn
        {
            get => _serialConnectionOn;
            set
            {
                // Same value: nothing starts, so initialValue is always the opposite of value.
                if (_serialConnectionOn == value) return;
                bool initialValue = _serialConnectionOn;
                _serialConnectionOn = value;
                OnPropertyChanged(nameof(SerialConnectionOn));
                // The port work runs off the UI thread, since probing can wait on read timeouts
                // for each port.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += async (sender, e) =>
                {
                    try
                    {
                        if (value) { SystemManager.Instance.Connect(); }
                        else { SystemManager.Instance.Disconnect(); }
                    }
                    catch (Exception ex)
                    {
                        // Reverting and notifying must happen on the UI thread that owns the
                        // binding; for example, switching on when no device answers sets the field
                        // back to false, the switch turns off again and an error dialog shows "Not
                        // connected".
                        await System.Windows.Application.Current.Dispatcher.Invoke(async () =>
                        {
                            _serialConnectionOn = initialValue;
                            OnPropertyChanged(nameof(SerialConnectionOn));
                            await DialogService.ShowMessage(ex.Message, DialogService.DialogMessageTypes.Error, MessageDialogStyle.Affirmative);
                        });
                        return;
                    }
                };
                bw.RunWorkerAsync();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
