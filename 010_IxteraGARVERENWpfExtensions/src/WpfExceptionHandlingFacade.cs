/*
 * Hooks the WPF dispatcher and AppDomain unhandled-exception events and hands each exception to
 * the base class's HandleException. The OnUnhandledException override logs the exception with
 * formatter details, queues an exception dialog on the UI dispatcher and raises the handled event.
 * Registration and unregistration both need Application.Current to exist and must use the same
 * handler methods to pair up. If a dispatcher exception arrives after the Application object is
 * gone, it is logged best-effort and the process ends through FailFast.
 */
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.ExceptionHandling;
using Ixtera.GARVEREN.Logging;
using Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog;
using Ixtera.GARVEREN.WpfExtensions.Resources;
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.WpfExtensions
{
	public class WpfExceptionHandlingFacade : ExceptionHandlingFacade
	{
		public override void LogException(Exception ex)
		{
			// The logger is optional; without one, nothing is recorded.
			base.Logger?.Log(Category.Exception, CreateExceptionMessage(ex), ex);
		}

		public override void RegisterUnHandledExceptionEventHandler()
		{
			Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
		}

		public override void UnRegisterUnhandledExceptionEventHandler()
		{
			Application.Current.DispatcherUnhandledException -= Current_DispatcherUnhandledException;
			AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
		}

		protected override void OnUnhandledException(Exception ex)
		{
			try
			{
				LogException(ex);
				ShowException(ex);
				base.RaiseExceptionHandled();
			}
			catch (Exception ex2)
			{
				// Any failure while logging, showing or raising the event falls back to a plain
				// message box carrying the secondary error's message.
				ShowMessageBox(Resources.Resources.WpfExceptionHandlingFacade_Msg_ExceptionDuringExceptionHandling, ex2.Message);
			}
		}

		private bool IsAppDisposing()
		{
			// A missing Application object is taken to mean the application is being torn down.
			return Application.Current == null;
		}

		private string CreateExceptionMessage(Exception ex)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("An unhandled exception occured:");
			stringBuilder.AppendLine(ex.Message);
			stringBuilder.AppendLine("AdditionalInfo");
			stringBuilder.AppendLine();
			TextExceptionFormatter textExceptionFormatter = new TextExceptionFormatter();
			((ExceptionFormatter)textExceptionFormatter).Format(ex);
			NameValueCollection additionalInfo = ((ExceptionFormatter)textExceptionFormatter).AdditionalInfo;
			string[] allKeys = additionalInfo.AllKeys;
			foreach (string text in allKeys)
			{
				stringBuilder.Append(text);
				stringBuilder.Append(": ");
				stringBuilder.AppendLine(additionalInfo[text]);
			}
			stringBuilder.AppendLine();
			return stringBuilder.ToString();
		}

		private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			if (IsAppDisposing())
			{
				LogExceptionDuringAppDisposal(e.Exception);
				Environment.FailFast("Exception while releasing the application: " + e.Exception.Message, e.Exception);
				return;
			}
			// InitializationException is left unhandled, so the dispatcher lets it propagate.
			// Every other type is marked handled, which keeps the application running.
			if (e.Exception.GetType() != typeof(InitializationException))
			{
				e.Handled = true;
			}
			HandleException(e.Exception);
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// ExceptionObject may not be an Exception, in which case null is passed on.
			HandleException(e.ExceptionObject as Exception);
		}

		private void ShowException(Exception ex)
		{
			// With no application or dispatcher there is nowhere to queue the dialog, so nothing
			// is shown.
			if (Application.Current == null || Application.Current.Dispatcher == null)
			{
				return;
			}
			string caption = Resources.Resources.ExceptionDialog_Caption_Title;
			ExceptionDialogArgs exceptionDialogArgs = new ExceptionDialogArgs(ex, caption, string.Empty)
			{
				DefaultButton = DialogDefaultButton.Button1
			};
			EventHandler<SendExceptionEventArgs> sendExceptionHandler = base.SendExceptionHandler;
			// The dialog offers Send only when a send handler is attached whose method is declared
			// outside WpfApplication.
			if (sendExceptionHandler != null && sendExceptionHandler.Method.DeclaringType != null && sendExceptionHandler.Method.DeclaringType.FullName?.Equals(typeof(WpfApplication).FullName) == false)
			{
				exceptionDialogArgs.OnSend = delegate
				{
					RaiseSendException(ex);
				};
			}
			// BeginInvoke queues the dialog asynchronously. OnUnhandledException therefore returns
			// and raises the handled event before the dialog appears, and errors inside the dialog
			// are not caught there.
			Application.Current.Dispatcher.BeginInvoke((Action)delegate
			{
				ExceptionDialog.Show(exceptionDialogArgs);
			});
		}

		private void ShowMessageBox(string title, string message)
		{
			MessageBox.Show(message, title);
		}

		private void LogExceptionDuringAppDisposal(Exception ex)
		{
			// Logging failures are swallowed here so that FailFast still runs afterwards.
			try
			{
				base.Logger?.Log(Category.Exception, CreateExceptionMessage(ex), ex);
			}
			catch
			{
			}
		}
	}
}
