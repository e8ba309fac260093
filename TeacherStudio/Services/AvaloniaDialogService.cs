/*
 * Shows modal dialogs inside an Avalonia view by adding dialog controls to a host panel and
 * awaiting each one's result. Every public show method builds an AvaloniaContentDialog through
 * CreateContentDialog, may fill its content grid with input controls, and then awaits the private
 * ShowAsync. That method stacks the dialog over earlier ones and waits for its Dialog to finish.
 * Button clicks arrive in ContentDialog_ButtonClicked and finish their own dialog, while Confirm
 * and Cancel act on the top entry of the _dialogs stack. Init must run before any dialog is shown,
 * because the host, backdrop and window borders are only set there.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Input.TextInput;
using Avalonia.Layout;
using Avalonia.Media;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

using Microsoft.Extensions.Logging;
using System.Windows.Input;

using TeacherStudio.Controls;
using TeacherStudio.Views.Controls;

namespace TeacherStudio.Services
{
    public class AvaloniaDialogService : IContentDialogService
    {
        #region Private Fields

        private readonly IDispatcherService _dispatcherService;
        private readonly IPlatformService _platformService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IDialogControlFactory _dialogControlFactory;
        private readonly ILogger<AvaloniaDialogService> _logger;
        /// <summary>
        /// Holds the content dialog controls in the order they were shown; its last child is the
        /// one that takes input.
        /// </summary>
        private Panel? _dialogHost;
        private Border? _dialogBackdrop;
        private Border? _dialogWindow;
        /// <summary>
        /// Holds one Dialog per content dialog currently shown, with the newest on top; Confirm and
        /// Cancel act only on the top entry, and the backdrop stays visible while any entry
        /// remains.
        /// </summary>
        private Stack<Dialog> _dialogs = new();

        #endregion

        #region Constructor

        public AvaloniaDialogService(
            IPlatformService platformService,
            ITeacherStudioSettingsService settingsService,
            IDialogControlFactory dialogControlFactory,
            ILogger<AvaloniaDialogService> logger)
        {
            _platformService = platformService;
            _settingsService = settingsService;
            _dialogControlFactory = dialogControlFactory;
            _logger = logger;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The as-casts give null for controls of another type, and the first dialog shown
        /// afterwards then fails when it touches the host or the borders.
        /// </summary>
        public void Init(object dialogHost, object dialogBackdrop, object dialogWindow)
        {
            _dialogHost = dialogHost as Panel;
            _dialogBackdrop = dialogBackdrop as Border;
            _dialogWindow = dialogWindow as Border;
        }

        public void ActivateFocusHandling() 
        {
            // Don't use it in Avalonia, because Avalonia has a native tab management
        }

        public void Confirm()
        {
            try
            {
                // Peek throws InvalidOperationException on an empty stack, so with no dialog open
                // Confirm does nothing.
                var dialog = this._dialogs.Peek();

                dialog.Finish(DialogResult.Primary);
            }
            catch (InvalidOperationException)
            {

            }
        }

        public void Cancel(bool force = false)
        {
            // With no dialog open this does nothing; otherwise force is passed unchanged to the
            // top dialog.
            if (this._dialogs.TryPeek(out var dialog))
            {
                dialog.Cancel(force);
            }
        }

        public void Cancel(string template, bool force = false)
        {
            // Only the top dialog is checked: if the template names a dialog lower down, or the
            // top one has another template, nothing is cancelled.
            if (this._dialogs.TryPeek(out var dialog) && dialog.Template == template)
            {
                dialog.Cancel(force);
            }
        }

        public void DeactivateFocusHandling() 
        {
            // Don't use it in Avalonia, because Avalonia has a native focus management
        }

        public bool IsDialogOpen()
        {
            // Counts stacked Dialog entries, which are pushed before a show is awaited and removed
            // once it has finished.
            return _dialogs.Count > 0;
        }

        public async Task<DialogResult> ShowAsync(object dataContext, string title, string template, string primaryButtonText, ICommand primaryButtonCommand, bool preventClosingOnBackPressed = false)
        {
            // Shows a dialog with only a primary button: the secondary text is empty and no
            // secondary or tertiary command is given.
            return await ShowAsync(dataContext,
                        title,
                        template,
                        primaryButtonText,
                        primaryButtonCommand,
                        string.Empty,
                        null,
                        tertiaryButtonCommand: null,
                        tertiaryButtonText: "",
                        preventClosingOnBackPressed: preventClosingOnBackPressed);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the dialog control without showing it; the caller adds any extra content to its
        /// ContentGrid and then passes it to the private ShowAsync, which also unhooks the
        /// ButtonClicked handler subscribed here.
        /// </summary>
        private AvaloniaContentDialog CreateContentDialog(object dataContext, string title,
            string template,
            string primaryButtonText, ICommand primaryButtonCommand,
            string secondaryButtonText, ICommand secondaryButtonCommand,
            object? primaryButtonCommandParameter = null,
            ICommand? tertiaryButtonCommand = null, string tertiaryButtonText = "",
            bool stayOpenOnPrimaryCommand = false)
        {
            _logger.LogInformation("Creating dialog with template: {Template} and title: {Title}", template, title);

            var contentDialog = new AvaloniaContentDialog
            {
                Template = template,
                StayOpenOnPrimaryCommand = stayOpenOnPrimaryCommand
            };

            contentDialog.ButtonClicked += ContentDialog_ButtonClicked;
            contentDialog.SetValue(Control.DataContextProperty, dataContext);
            contentDialog.SetValue(AvaloniaContentDialog.DisplayTitleProperty, title);

            // Process Primary Button
            ICommand primaryCommand = primaryButtonCommand;
            // A button command here receives no parameter of its own, so a supplied parameter is
            // bound by wrapping: the RelayCommand calls Execute and CanExecute with the fixed
            // parameter and forwards the original's CanExecuteChanged, so the button's enabled
            // state keeps following the original command.
            if (primaryButtonCommandParameter != null && primaryButtonCommand != null)
            {
                var relayCommand = new RelayCommand(() => primaryButtonCommand.Execute(primaryButtonCommandParameter), () => primaryButtonCommand.CanExecute(primaryButtonCommandParameter));
                primaryButtonCommand.CanExecuteChanged += (s, e) => relayCommand.NotifyCanExecuteChanged();
                primaryCommand = relayCommand;
            }
            contentDialog.SetValue(AvaloniaContentDialog.PrimaryButtonCommandProperty, primaryCommand);
            contentDialog.SetValue(AvaloniaContentDialog.PrimaryButtonCommandTextProperty, primaryButtonText);
            contentDialog.SetValue(AvaloniaContentDialog.SecondaryButtonCommandProperty, secondaryButtonCommand);
            contentDialog.SetValue(AvaloniaContentDialog.SecondaryButtonCommandTextProperty, secondaryButtonText);
            contentDialog.SetValue(AvaloniaContentDialog.TertiaryButtonCommandProperty, tertiaryButtonCommand);
            contentDialog.SetValue(AvaloniaContentDialog.TertiaryButtonCommandTextProperty, tertiaryButtonText);

            // An empty or null template leaves the content grid empty for the caller to fill, as
            // the input, date, time and selection dialogs do.
            if (!string.IsNullOrEmpty(template))
            {
                var control = _dialogControlFactory.CreateControl(template);
                contentDialog.ContentGrid.Children.Add(control);
            }

            return contentDialog;
        }

        public async Task<DialogResult> ShowAsync(object dataContext, string title, string template, string primaryButtonText, ICommand primaryButtonCommand, string secondaryButtonText, ICommand secondaryButtonCommand = null, object? primaryButtonCommandParameter = null, ICommand? tertiaryButtonCommand = null, string tertiaryButtonText = "", bool stayOpenOnPrimaryCommand = false, bool preventClosingOnBackPressed = false, double? maxWidth = null)
        {
            // Any exception from building or showing the dialog is written to the console and then
            // rethrown, so callers still see it.
            try
            {
                var contentDialog = CreateContentDialog(dataContext, title, template, primaryButtonText, primaryButtonCommand, secondaryButtonText, secondaryButtonCommand,
                    primaryButtonCommandParameter, tertiaryButtonCommand, tertiaryButtonText, stayOpenOnPrimaryCommand);

                return await this.ShowAsync(contentDialog, preventClosingOnBackPressed);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }

        private async Task<DialogResult> ShowAsync(AvaloniaContentDialog contentDialog, bool preventClosingOnBackPressed = false)
        {
            // The control shown before this one is disabled, so only the newest dialog reacts to
            // input while it is on top.
            var lastDialogControl = this._dialogHost.Children.LastOrDefault();

            if (lastDialogControl != null)
            {
                lastDialogControl.IsEnabled = false;
            }

            //When the first dialog gets pushed we inform the other windows/views to prevent certain user input
            WeakReferenceMessenger.Default.Send(new DialogsVisibleMessage(true));
            // Added last, so it draws above earlier dialogs and becomes the control that the next
            // nested show disables.
            _dialogHost.Children.Add(contentDialog);
            _dialogBackdrop.IsVisible = true;
            _dialogWindow.IsVisible = true;

            var dialog = new Dialog(preventClosingOnBackPressed)
            {
                Template = contentDialog.Template
            };

            // Pushed before awaiting, so Confirm, Cancel and IsDialogOpen already see this dialog
            // while it waits for a result.
            this._dialogs.Push(dialog);

            // Links the control to its Dialog, so ContentDialog_ButtonClicked can finish the right
            // one from the event sender.
            contentDialog.Dialog = dialog;

            // Completes when Finish is called on this Dialog, whether from a button click, from
            // Confirm, or from a Cancel that closes it.
            var result = await dialog.Show();

            _logger.LogInformation("Show result: {Result}", result);

            // The control is removed before the message is sent, so the message reports false only
            // when the last dialog control has left the host.
            this._dialogHost.Children.Remove(contentDialog);
            //When the last dialog has been removed from the stack, inform the other windows/views to enable user input again
            WeakReferenceMessenger.Default.Send(new DialogsVisibleMessage(_dialogHost.Children.Any()));

            // The control now last in the host, the dialog below this one, gets input back.
            lastDialogControl = this._dialogHost.Children.LastOrDefault();

            if (lastDialogControl != null)
            {
                lastDialogControl.IsEnabled = true;
            }

            // Unsubscribing stops this service from handling further clicks on the closed control.
            // In the rebuild below, a stack with A at the bottom, then B, then C on top enumerates
            // as C, B, A; removing B gives C, A; Reverse gives A, C; the constructor pushes them
            // in that order, so C is on top again.
            contentDialog.ButtonClicked -= ContentDialog_ButtonClicked;
            // Takes out this dialog's entry, not the top one, as the host does with its control,
            // so the stack stays in step when a dialog below the top finishes first.
            this._dialogs = new Stack<Dialog>(this._dialogs.Where(item => item != dialog).Reverse());

            // The backdrop and window stay visible while nested dialogs remain and hide only when
            // this was the last one.
            _dialogBackdrop.IsVisible = this._dialogs.Count > 0;
            _dialogWindow.IsVisible = this._dialogs.Count > 0;

            return result;
        }

        public async Task<DialogResult> ShowAsync(IContentDialogViewModel contentDialogViewModel)
        {
            // The view model itself becomes the data context. For the tertiary text, a secondary
            // text of "Cancel", a close text of "Close" and an empty tertiary text give "Close";
            // if the close text were also "Cancel", the tertiary text stays empty. A non-empty
            // TertiaryButtonText, or a view model of another type, is used as given.
            return await ShowAsync(
                    contentDialogViewModel,
                    contentDialogViewModel.Title,
                    contentDialogViewModel.DataTemplate,
                    contentDialogViewModel.PrimaryButtonText,
                    contentDialogViewModel.PrimaryButtonCommand,
                    contentDialogViewModel.SecondaryButtonText,
                    contentDialogViewModel.SecondaryButtonCommand,
                    null,
                    contentDialogViewModel.TertiaryButtonCommand,
                    // The third button cancels; it shows the model's close text unless another button says it.
                    contentDialogViewModel is ContentDialogViewModelBase { TertiaryButtonText: "" } model && model.CloseButtonText != model.SecondaryButtonText ? model.CloseButtonText : contentDialogViewModel.TertiaryButtonText
                );
        }

        public async Task Suspend()
        {
        }

        /// <summary>
        /// A Primary click leaves the dialog open when StayOpenOnPrimaryCommand is set, so the
        /// primary command can run again without closing. Every other result finishes the dialog,
        /// a Primary one once an async primary command has finished.
        /// </summary>
        private async void ContentDialog_ButtonClicked(object sender, DialogResultEventArgs e)
        {
            // Only events from an AvaloniaContentDialog are handled, because the Dialog to finish
            // is read from the sender.
            if (sender is AvaloniaContentDialog dialog)
            {
                // Waiting for the async command means the awaited ShowAsync returns Primary only
                // after the command's work has completed, for example after a save.
                if (e.DialogResult == DialogResult.Primary && dialog.PrimaryButtonCommand is IAsyncRelayCommand command)
                {
                    // The button starts its command once this handler has returned.
                    await Task.Yield();
                    // ExecutionTask is null when the command has not run, and then there is
                    // nothing to wait for.
                    await (command.ExecutionTask ?? Task.CompletedTask);
                }

                if (!(e.DialogResult == DialogResult.Primary && dialog.StayOpenOnPrimaryCommand))
                {
                    // Finish completes the task awaited in the private ShowAsync, which then
                    // removes the control and its stack entry.
                    dialog.Dialog.Finish(e.DialogResult);
                }
            }
        }

        /// <summary>
        /// The typed text is returned with every result, so a caller must check for Primary before
        /// using it; neither button has a command, so only the button's result matters.
        /// </summary>
        public async Task<(DialogResult, string)> ShowInputTextDialog(string title, string watermark, string submitText, string cancelText, bool multiline, string initialText = "")
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                cancelText, null);

            DialogResult result;

            // On iOS a NativeTextBox is used in place of Avalonia's TextBox, and the watermark is
            // also shown as a wrapping label above it.
            if (this._platformService.IsiOs)
            {
                NativeTextBox nativeTextBox = multiline ? new NativeMultilineTextBox() : new NativeTextBox();

                nativeTextBox.Text = initialText;
                nativeTextBox.Watermark = watermark;

                if (multiline)
                {
                    // A fixed height of 200 gives a multiline box room for several lines.
                    nativeTextBox.Height = 200d;
                }

                var stackPanel = new StackPanel()
                {
                    Spacing = 10
                };

                if (this._platformService.IsiOs)
                {
                    var textblock = new TextBlock
                    {
                        Text = watermark,
                        TextWrapping = TextWrapping.Wrap
                    };
                    stackPanel.Children.Add(textblock);
                }

                stackPanel.Children.Add(nativeTextBox);

                contentDialog.ContentGrid.Children.Add(stackPanel);

                result = await this.ShowAsync(contentDialog);

                // The text is read after the dialog has closed, from the control still referenced
                // here.
                return (result, nativeTextBox!.Text!);
            }
            else
            {
                var textBox = new TextBox
                {
                    Watermark = watermark,
                    Text = initialText
                };

                textBox.TextWrapping = multiline ? TextWrapping.Wrap : TextWrapping.NoWrap;
                // AcceptsReturn lets Enter insert line breaks in multiline mode; in single-line
                // mode it stays false.
                textBox.AcceptsReturn = multiline;

                if (multiline)
                {
                    textBox.Height = 200d;

                    // Sets the on-screen keyboard's return key to a plain return, which matches
                    // the newline behavior of a multiline box.
                    textBox.SetValue(TextInputOptions.ReturnKeyTypeProperty, TextInputReturnKeyType.Return);
                }

                contentDialog.ContentGrid.Children.Add(textBox);

                result = await this.ShowAsync(contentDialog);

                return (result, textBox.Text);
            }
        }

        /// <summary>
        /// Returns the picker's date together with the result; the date is returned even when the
        /// dialog was cancelled.
        /// </summary>
        public async Task<(DialogResult, DateTime)> ShowDateDialog(string title, string description, string submitText, string cancelText, DateTime initialDate)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                cancelText, null);

            // Create a stack panel to hold description text and date picker
            var stackPanel = new StackPanel();

            // Add description text
            var descriptionText = new TextBlock
            {
                Text = description,
                TextWrapping = TextWrapping.Wrap
            };
            stackPanel.Children.Add(descriptionText);

            // Create a date picker with initial date
            var datePicker = new DatePicker
            {
                Margin = new Thickness(0, 10, 0, 0),
                SelectedDate = new DateTimeOffset(initialDate)
            };
            // new DateTimeOffset(initialDate) takes its offset from the Kind of initialDate: a UTC
            // value gets a zero offset, and a local or unspecified one gets the local offset.
            // Reading .DateTime on return gives back the clock time without that offset.
            stackPanel.Children.Add(datePicker);

            // Add the stack panel to the content grid
            contentDialog.ContentGrid.Children.Add(stackPanel);

            var result = await this.ShowAsync(contentDialog);

            return (result, datePicker.SelectedDate!.Value.DateTime);
        }

        /// <summary>
        /// Both times are returned even on cancel. The from and until pickers are independent, so
        /// nothing here keeps the until time after the from time.
        /// </summary>
        public async Task<(DialogResult, TimeSpan, TimeSpan)> ShowTimeDialog(string title, string submitText, string cancelText, TimeSpan initialFromTime, TimeSpan initialUntilTime)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                cancelText, null);

            // Create a stack panel to hold description texts and time pickers
            var stackPanel = new StackPanel()
            {
                Spacing = 10
            };

            // Add description text
            var fromDescriptionText = new TextBlock
            {
                Text = Resources.EventFrom
            };
            stackPanel.Children.Add(fromDescriptionText);

            // Create a time picker with initial from time
            var fromTimePicker = new TimePicker()
            {
                SelectedTime = initialFromTime
            };
            stackPanel.Children.Add(fromTimePicker);

            // Add description text
            var untilDescriptionText = new TextBlock
            {
                Text = Resources.EventUntil
            };
            stackPanel.Children.Add(untilDescriptionText);

            // Create a time picker with initial until time
            var untilTimePicker = new TimePicker()
            {
                SelectedTime = initialUntilTime
            };
            stackPanel.Children.Add(untilTimePicker);

            // Add the stack panel to the content grid
            contentDialog.ContentGrid.Children.Add(stackPanel);

            var result = await this.ShowAsync(contentDialog);

            return (result, fromTimePicker.SelectedTime!.Value, untilTimePicker.SelectedTime!.Value);
        }

        public async Task<(DialogResult, DayOfWeek)> ShowDayOfWeekDialog(string title, string description, string submitText, string cancelText, DayOfWeek initialDayOfWeek)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                cancelText, null);

            // Create a stack panel to hold description text and combo box
            var stackPanel = new StackPanel();

            // Add description text
            var descriptionText = new TextBlock
            {
                Text = description,
                TextWrapping = TextWrapping.Wrap
            };
            stackPanel.Children.Add(descriptionText);

            // Create a ComboBox with initial DayOfWeek
            var comboBox = new ComboBox
            {
                Margin = new Thickness(0, 10, 0, 0),
                MinWidth = 300
            };

            // The items are added in this list's order, so the combo box's SelectedIndex is also
            // an index into daysOfWeek, and the return maps it back to the enum value.
            var daysOfWeek = EnumExtensions.AsList<DayOfWeek>();

            foreach (var dayOfWeek in daysOfWeek)
            {
                comboBox.Items.Add(dayOfWeek.DayOfWeekToString());
            }

            // IndexOf gives the position of the initial day in the same list that filled the combo
            // box.
            comboBox.SelectedIndex = daysOfWeek.IndexOf(initialDayOfWeek);

            stackPanel.Children.Add(comboBox);

            // Add the stack panel to the content grid
            contentDialog.ContentGrid.Children.Add(stackPanel);

            var result = await this.ShowAsync(contentDialog);

            return (result, daysOfWeek[comboBox.SelectedIndex]);
        }

        /// <summary>
        /// Returns whatever result the clicked button, or a Confirm or Cancel call, finished the
        /// dialog with; the text is shown as the dialog's Description.
        /// </summary>
        public async Task<DialogResult> ShowConfirmationDialog(string title, string text, string submitText, string cancelText)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                cancelText, null);

            contentDialog.Description = text;

            return await this.ShowAsync(contentDialog);
        }

        /// <summary>
        /// With no template, no button commands and empty button texts, the task completes only
        /// when Confirm or Cancel finishes the dialog from elsewhere, for example after the covered
        /// work is done.
        /// </summary>
        public async Task ShowProgressDialog(string title)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                string.Empty, null,
                string.Empty, null);

            var progressBar = new ProgressBar
            {
                IsIndeterminate = true
            };

            contentDialog.ContentGrid.Children.Add(progressBar);

            await this.ShowAsync(contentDialog);
        }

        /// <summary>
        /// Waits until the dialog is dismissed and discards its result.
        /// </summary>
        public async Task ShowInformationDialog(string title, string text, string submitText)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                string.Empty, null);

            contentDialog.Description = text;

            await this.ShowAsync(contentDialog);
        }

        /// <summary>
        /// Returns -1 for any result other than Primary. On Primary it returns the ListBox's
        /// SelectedIndex, which is itself -1 when nothing was picked; for example, entries a, b, c
        /// with b picked and submitted give 1.
        /// </summary>
        public async Task<int> ShowSelectionDialog(string title, string submitText, List<string> entries)
        {
            var contentDialog = this.CreateContentDialog(null, title, string.Empty,
                submitText, null,
                Resources.Cancel, null);

            var listBox = new ListBox()
            {
                ItemsSource = entries,
                SelectionMode = SelectionMode.Single
            };

            contentDialog.ContentGrid.Children.Add(listBox);

            var result = await this.ShowAsync(contentDialog);

            if (result == DialogResult.Primary)
            {
                return listBox.SelectedIndex;
            }

            return -1;
        }

        #endregion
    }
}
