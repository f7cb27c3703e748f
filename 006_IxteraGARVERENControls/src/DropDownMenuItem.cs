/*
 * Defines a themable menu entry whose template must supply a Button named PART_Button; the entry
 * forwards its Command and CommandParameter to that button, and the button does the actual
 * invoking. Property-changed callbacks update the button only after OnApplyTemplate has found it.
 * OnApplyTemplate then copies the values that were set earlier. While
 * PreventMouseDoubleClickFromBubbling is true, a preview handler on the button swallows the second
 * press of a double-click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls
{
	[TemplatePart(Name = "PART_Button", Type = typeof (Button))]
	public class DropDownMenuItem : Control
	{
		/// <summary>
		/// Defaults to true. Changes made after the template is applied add or remove the button's
		/// preview handler through the callback.
		/// </summary>
		public static readonly DependencyProperty PreventMouseDoubleClickFromBubblingProperty = DependencyProperty.Register(
		"PreventMouseDoubleClickFromBubbling",
		typeof(bool),
		typeof(DropDownMenuItem),
		new FrameworkPropertyMetadata(true,
		new PropertyChangedCallback(PreventMouseDoubleClickFromBubblingChangedCallback)));

		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
		"CommandParameter",
		typeof (object),
		typeof (DropDownMenuItem),
		new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandParameterChangedCallback)));

		public static readonly DependencyProperty IconStyleProperty = DependencyProperty.Register("IconStyle",
			typeof (Style),
			typeof (DropDownMenuItem),
			new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command",
			typeof (ICommand),
			typeof (DropDownMenuItem),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandChangedCallback)));

		public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption",
			typeof (string),
			typeof (DropDownMenuItem),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Points the default style key at this type, so the theme style for DropDownMenuItem
		/// supplies the template.
		/// </summary>
		static DropDownMenuItem()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (DropDownMenuItem),
				new FrameworkPropertyMetadata(typeof (DropDownMenuItem)));
		}

		/// <summary>
		/// Stays null until OnApplyTemplate runs. Every use outside that method either checks it
		/// for null or assumes the template is already applied.
		/// </summary>
		private Button PART_Button
		{
			get;
			set;
		}

		public string Caption
		{
			get
			{
				return (string) GetValue(CaptionProperty);
			}
			set
			{
				SetValue(CaptionProperty, value);
			}
		}

		public ICommand Command
		{
			get
			{
				return (ICommand) GetValue(CommandProperty);
			}

			set
			{
				SetValue(CommandProperty, value);
			}
		}

		public object CommandParameter
		{
			get
			{
				return GetValue(CommandParameterProperty);
			}

			set
			{
				SetValue(CommandParameterProperty, value);
			}
		}

		public Style IconStyle
		{
			get
			{
				return (Style) GetValue(IconStyleProperty);
			}
			set
			{
				SetValue(IconStyleProperty, value);
			}
		}

		public bool PreventMouseDoubleClickFromBubbling
		{
			get
			{
				return (bool) GetValue(PreventMouseDoubleClickFromBubblingProperty);
			}
			set
			{
				SetValue(PreventMouseDoubleClickFromBubblingProperty, value);
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The cast yields null both when the part is absent and when it is not a Button, and
			// either case throws below.
			PART_Button = GetTemplateChild("PART_Button") as Button;
			if (PART_Button == null)
			{
				throw new NullReferenceException("DropDownMenuItem style needs a PART_Button");
			}
			// Property callbacks that ran before the template existed skipped the button, so the
			// current values are pushed here.
			PART_Button.Command = Command;
			PART_Button.CommandParameter = CommandParameter;
			if (PreventMouseDoubleClickFromBubbling)
			{
				PART_Button.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
			}
		}

		/// <summary>
		/// Throws a NullReferenceException if called before the template is applied, because
		/// PART_Button is still null.
		/// </summary>
		public void SetFocus()
		{
			PART_Button.Focus();
		}

		private static void OnCommandChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as DropDownMenuItem;
			if ((control != null) && (control.PART_Button != null))
			{
				control.PART_Button.Command = control.Command;
			}
		}

		private static void OnCommandParameterChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as DropDownMenuItem;
			if ((control != null) && (control.PART_Button != null))
			{
				control.PART_Button.CommandParameter = control.CommandParameter;
			}
		}

		private static void PreventMouseDoubleClickFromBubblingChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as DropDownMenuItem;
			if ((control != null) && (control.PART_Button != null))
			{
				// True subscribes the preview handler and false unsubscribes it.
				var isPrevent = (bool) e.NewValue;
				if (isPrevent)
				{
					control.PART_Button.PreviewMouseLeftButtonDown += control.OnPreviewMouseLeftButtonDown;
				}
				else
				{
					control.PART_Button.PreviewMouseLeftButtonDown -= control.OnPreviewMouseLeftButtonDown;
				}
			}
		}

		private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only a press with a ClickCount of exactly 2 is marked handled. Marking the preview
			// event handled keeps its paired bubbling MouseLeftButtonDown from reaching ordinary
			// handlers on parent elements. For example, in a double-click the first press (count
			// 1) passes through and the second press (count 2) is stopped.
			if (e.ClickCount == 2)
			{
				e.Handled = true;
			}
		}
	}
}
