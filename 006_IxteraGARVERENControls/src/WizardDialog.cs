/*
 * Shows a wizard by hosting its view and context inside a general content dialog obtained from a
 * MEF export factory. Show checks the arguments, and InternalShow wraps the wizard context in a
 * WizardDummyDialogContext adapter. CreateContentDialogArgs then hosts the view, builds a
 * step-counting title and maps Back, Next and Cancel onto the dialog's first, second and third
 * buttons. The content dialog is shown and its export disposed. Caption changes raised by the view
 * and close requests raised by the wizard context are forwarded into the adapter.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls
{
	[Export(typeof (IWizardDialog))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class WizardDialog : IWizardDialog
	{
		/// <summary>
		/// Produces a fresh content dialog for each show; InternalShow disposes the export once
		/// Show returns.
		/// </summary>
		private readonly ExportFactory<IContentDialog> contentDialogExportFactory;

		[ImportingConstructor]
		public WizardDialog(ExportFactory<IContentDialog> contentDialogExportFactory)
		{
			this.contentDialogExportFactory = contentDialogExportFactory;
		}

		/// <summary>
		/// A null argument, DialogContext or DialogView is in every case reported as
		/// ArgumentNullException for wizardDialogArgs.
		/// </summary>
		public void Show(WizardDialogArgs wizardDialogArgs)
		{
			if (wizardDialogArgs == null || wizardDialogArgs.DialogContext == null || wizardDialogArgs.DialogView == null)
			{
				throw new ArgumentNullException("wizardDialogArgs");
			}

			InternalShow(wizardDialogArgs);
		}

		public TResult Show<TResult>(WizardDialogArgs wizardDialogArgs)
		{
			if (wizardDialogArgs == null || wizardDialogArgs.DialogContext == null || wizardDialogArgs.DialogView == null)
			{
				throw new ArgumentNullException("wizardDialogArgs");
			}

			// The context type is checked before anything is shown, so a mismatch fails without
			// opening a dialog.
			var wizardDialogContext = wizardDialogArgs.DialogContext as IWizardDialogContext<TResult>;
			if (wizardDialogContext == null)
			{
				throw new InvalidOperationException(string.Format("WizardDialogArgs.DialogContext must be of type IWizardDialogContext<{0}>", typeof(TResult)));
			}          

            InternalShow(wizardDialogArgs);

            // Read after the content dialog's Show call returns, so it is whatever the wizard
            // context holds at that point.
            return wizardDialogContext.Result;
		}

		/// <summary>
		/// The help button is enabled only while the wizard context has a help command that reports
		/// it can run with a null parameter.
		/// </summary>
		private bool CanExecuteShowHelpCommand(WizardDialogArgs wizardDialogArgs)
		{
			return wizardDialogArgs != null && wizardDialogArgs.DialogContext != null && wizardDialogArgs.DialogContext.ShowHelpCommand != null && wizardDialogArgs.DialogContext.ShowHelpCommand.CanExecute(null);
		}

		private ContentDialogArgs CreateContentDialogArgs(WizardDialogArgs wizardArgs, WizardDummyDialogContext context)
		{
			// The caller's view is changed here: its DataContext becomes the wizard context, and
			// its template is applied before it is hosted.
			wizardArgs.DialogView.DataContext = wizardArgs.DialogContext;
			wizardArgs.DialogView.ApplyTemplate();

			// The host mirrors the view's Background one-way, so the area around the view takes
			// the view's colour and follows its later changes.
			var backgroundBinding = new Binding("Background")
			{
				Source = wizardArgs.DialogView,
				Mode = BindingMode.OneWay
			};

			var contentControl = new ContentControl
			{
				Content = wizardArgs.DialogView,
				Focusable = false,
				IsTabStop = false
			};
			contentControl.SetBinding(Control.BackgroundProperty, backgroundBinding);

			ContentDialogArgs contentDialogArgs;
			if (wizardArgs.Title != null)
			{
				contentDialogArgs = new ContentDialogArgs(CreateTitle(wizardArgs), contentControl, context);
			}
			else
			{
				contentDialogArgs = new ContentDialogArgs(null, contentControl, context);
			}

			InitializeCommands(context, wizardArgs);

			contentDialogArgs.Owner = wizardArgs.Owner;
			contentDialogArgs.BaselineHeight = wizardArgs.BaselineHeight;
			contentDialogArgs.ShowInTaskbar = wizardArgs.ShowInTaskbar;
			contentDialogArgs.BottomContent = wizardArgs.BottomContent;
			contentDialogArgs.BottomContentRowSpan = wizardArgs.BottomContentRowSpan;
			// The third button holds Cancel, so Cancel is both the default and the initially
			// active button.
			contentDialogArgs.DefaultButton = DialogDefaultButton.ThirdButton;
			contentDialogArgs.ActiveButton = DialogDefaultButton.ThirdButton;
			contentDialogArgs.ToolBarButtonDefinitions = wizardArgs.ToolBarButtonDefinitions;

			// The content dialog sees the adapter as its context, so close requests from the
			// wizard context are relayed to the adapter.
			wizardArgs.DialogContext.CloseDialog += delegate
			{
				context.OnCloseDialog();
			};

			return contentDialogArgs;
		}

		/// <summary>
		/// Builds a header such as "SETUP (2/4)" for Title "Setup" on the second of four visible
		/// pages. The title is upper-cased, and the two numbers are live one-way bindings resolved
		/// through WizardPageSelector on the view, which is the TextBlock's DataContext.
		/// </summary>
		private TextBlock CreateTitle(WizardDialogArgs wizardArgs)
		{
			var title = new TextBlock
			{
				Foreground = wizardArgs.DialogView.TryFindResource("GARVEREN_FG_S01") as Brush,
				LineHeight = 16,
				FontSize = 12,
				SnapsToDevicePixels = false,
				DataContext = wizardArgs.DialogView
			};
			// Applied only when the resource is found; otherwise the inherited font stays.
			var font = wizardArgs.DialogView.TryFindResource("GARVEREN_Font_Base_Arial") as FontFamily;
			if (font != null)
			{
				title.FontFamily = font;
			}
			title.Inlines.Add(new Run(wizardArgs.Title.ToUpper()));
			title.Inlines.Add(" (");

			var run = new Run();
			var currentStepBinding = new Binding("WizardPageSelector.CurrentStep")
			{
				Mode = BindingMode.OneWay,
			};
			BindingOperations.SetBinding(run, Run.TextProperty, currentStepBinding);

			var maximumSteBinding = new Binding("WizardPageSelector.MaxSteps")
			{
				Mode = BindingMode.OneWay,
			};

			var run2 = new Run();
			BindingOperations.SetBinding(run2, Run.TextProperty, maximumSteBinding);
			
			title.Inlines.Add(run);
            title.Inlines.Add("/");
            title.Inlines.Add(run2);
            title.Inlines.Add(")");

            return title;
		}

		private void ExecuteShowHelpCommand(WizardDialogArgs wizardDialogArgs)
		{
			if (wizardDialogArgs != null && wizardDialogArgs.DialogContext != null && wizardDialogArgs.DialogContext.ShowHelpCommand != null)
			{
				wizardDialogArgs.DialogContext.ShowHelpCommand.Execute(null);
			}
		}

		/// <summary>
		/// Buttons are positional: first is Back, second Next, third Cancel, each with an
		/// upper-cased localized caption that the view can later replace through
		/// WizardPropertyChangedEvent.
		/// </summary>
		private void InitializeCommands(WizardDummyDialogContext wizardDummyDialogContext, WizardDialogArgs wizardDialogArgs)
		{
            SetCaptionOfBackButton(wizardDummyDialogContext, Resources.Resources.Wizard_Button_Back.ToUpper());
            SetCaptionOfNextButton(wizardDummyDialogContext, Resources.Resources.Wizard_Button_Next.ToUpper());
			SetCaptionOfCancelButton(wizardDummyDialogContext, Resources.Resources.Wizard_Button_Cancel.ToUpper());

			// Help is offered only when the wizard context has a help command at this point;
			// otherwise the adapter's ShowHelpCommand stays null.
			ICommand showHelpCommand = null;
			if (wizardDialogArgs.DialogContext.ShowHelpCommand != null)
			{
				showHelpCommand = new DelegateCommand(() => ExecuteShowHelpCommand(wizardDialogArgs), () => CanExecuteShowHelpCommand(wizardDialogArgs));
			}

			wizardDummyDialogContext.FirstCommand = wizardDialogArgs.DialogView.BackCommand;
			wizardDummyDialogContext.SecondCommand = wizardDialogArgs.DialogView.NextCommand;
			wizardDummyDialogContext.ThirdCommand = wizardDialogArgs.DialogView.CancelCommand;
			wizardDummyDialogContext.ShowHelpCommand = showHelpCommand;
		}

        void InternalShow(WizardDialogArgs args)
        {
            // The adapter is created first because CreateContentDialogArgs fills in its captions
            // and commands and hands it to the content dialog as its context.
            var context = new WizardDummyDialogContext(args.DialogContext);
            args.DialogView.WizardPropertyChangedEvent += OnWizardOnWizardPropertyChanged(context);

            var contentDialogArgs = CreateContentDialogArgs(args, context);

            using (ExportLifetimeContext<IContentDialog> exportLifetimeContext = contentDialogExportFactory.CreateExport())
            {
                exportLifetimeContext.Value.Show(contentDialogArgs);
            }
        }

		/// <summary>
		/// Returns a handler tied to one adapter, so each shown wizard updates only its own
		/// buttons. A Value that is not a string sets the caption to null. Any property kind other
		/// than the three button captions throws ArgumentOutOfRangeException out of the view's
		/// event.
		/// </summary>
		private EventHandler<WizardPropertyEventArgs> OnWizardOnWizardPropertyChanged(WizardDummyDialogContext context)
		{
			return (sender, wizardPropertyEventArgs) =>
			{
				if (context != null)
				{
					switch (wizardPropertyEventArgs.Property)
					{
						case WizardPropertyEventArgs.PropertyType.BackButtonCaption:
							SetCaptionOfBackButton(context, wizardPropertyEventArgs.Value as string);
							break;

						case WizardPropertyEventArgs.PropertyType.NextButtonCaption:
							SetCaptionOfNextButton(context, wizardPropertyEventArgs.Value as string);
							break;

						case WizardPropertyEventArgs.PropertyType.CancelButtonCaption:
							SetCaptionOfCancelButton(context, wizardPropertyEventArgs.Value as string);
							break;

						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			};
		}

		private void SetCaptionOfBackButton(WizardDummyDialogContext context, string caption)
		{
			context.FirstButtonCaption = caption;
		}

		private void SetCaptionOfCancelButton(WizardDummyDialogContext context, string caption)
		{
			context.ThirdButtonCaption = caption;
		}

		private void SetCaptionOfNextButton(WizardDummyDialogContext context, string caption)
		{
			context.SecondButtonCaption = caption;
		}
	}
}
