/*
 * Base for dialog view models: subclasses give the primary button text and action, and may
 * override title, extra buttons, close text and default button. The primary command is built once
 * from the two overridable methods, and callers re-query its enabled state through either notify
 * method.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Localization;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
	public abstract class ContentDialogViewModelBase : ObservableRecipient, IContentDialogViewModel
	{
		private ICommand? _primaryButtonCommand;

		public abstract string PrimaryButtonText { get; }

		public virtual string Title => string.Empty;

		/// <summary>
		/// Derived from the runtime type name, e.g. a class named EditNoteViewModel yields
		/// EditNoteTemplate; every occurrence of the word is replaced.
		/// </summary>
		public virtual string DataTemplate => GetType().Name.Replace("ViewModel", "Template");

		protected abstract void PrimaryButtonCommandExecute();

		public ICommand PrimaryButtonCommand => _primaryButtonCommand ?? (_primaryButtonCommand = new RelayCommand(PrimaryButtonCommandExecute, CanPrimaryButtonExecute));

		protected void PrimaryButtonRaiseCanExecuteChanged()
		{
			((RelayCommand)PrimaryButtonCommand).NotifyCanExecuteChanged();
		}

		protected virtual bool CanPrimaryButtonExecute()
		{
			return true;
		}

		public virtual string SecondaryButtonText => string.Empty;

		public virtual ICommand? SecondaryButtonCommand => null;

		public virtual string TertiaryButtonText => string.Empty;

		public virtual ICommand? TertiaryButtonCommand => null;

		public virtual string CloseButtonText => Resources.Cancel;

		public virtual ContentDialogButton DefaultButton => ContentDialogButton.Primary;
		 
		public void RaisePrimaryButtonCanExecuteChanged()
		{
			if(PrimaryButtonCommand is RelayCommand relayCommand)
			{
				relayCommand.NotifyCanExecuteChanged();
			}
		}
	}
}
