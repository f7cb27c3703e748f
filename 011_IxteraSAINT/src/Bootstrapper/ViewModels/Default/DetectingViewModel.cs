/*
 * Runs the WiX bootstrapper's detect phase when this dialog mask is activated and turns the detect
 * events into an install decision and a selection of packages and features. The constructor
 * subscribes every handler, and OnDialogMaskActivated then calls Engine.Detect. The engine raises
 * DetectBegin, then the related-bundle, package and feature events, and finally DetectComplete.
 * State is shared through two objects: the InstallCommand on the injected ShellViewModel, and the
 * IsInstalled and ShouldBeInstalled flags on ApplicationData.CurrentDefaultApplicationData.
 * DetectComplete reads the resulting command and requests a mask transition named after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Runtime.CompilerServices;
using Ixtera.SAINT.Bootstrapper.ApplicationData;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Enums;
using Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using BootstrapperApplication = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.BootstrapperApplication;
using DetectRelatedBundleEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.DetectRelatedBundleEventArgs;
using RelatedOperation = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RelatedOperation;
namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
	/// <summary>
	/// Exported to MEF as an IDialogMaskViewModel so the shell can pick it up among the other
	/// dialog masks.
	/// </summary>
	[Export(typeof(IDialogMaskViewModel))]
	public class DetectingViewModel : DialogMaskBase
	{
		private BootstrapperApplication bootstrapperApplication;

		private ICollection<GARVERENCommand> maskCommands;

		private string message;

		private readonly ShellViewModel shellViewModel;

		public override ICollection<GARVERENCommand> MaskCommands
		{
			get
			{
				return this.maskCommands;
			}
		}

		public string Message
		{
			get
			{
				return this.message;
			}
		}

		[ImportingConstructor]
		public DetectingViewModel(BootstrapperApplication bootstrapperApplication, ShellViewModel shellViewModel) : this("Default.Detecting", bootstrapperApplication)
		{
			this.shellViewModel = shellViewModel;
		}

		protected DetectingViewModel(string maskId, BootstrapperApplication bootstrapperApplication) : base(maskId)
		{
			// The shown message is the localized Detecting text with "..." appended.
			this.message = string.Concat(Resources.Resources.Detecting, "...");
			this.bootstrapperApplication = bootstrapperApplication;
			// Wrapping the iterator in a List runs InitializeCommands once, so every read of
			// MaskCommands returns the same single cancel command.
			this.maskCommands = new List<GARVERENCommand>(this.InitializeCommands());
			// Handlers are attached here, before OnDialogMaskActivated starts detection, so no
			// detect event is raised while they are still missing.
			this.bootstrapperApplication.DetectBegin += new EventHandler<DetectBeginEventArgs>(this.OnDetectBegin);
			this.bootstrapperApplication.DetectComplete += new EventHandler<DetectCompleteEventArgs>(this.OnDetectCompleted);
			this.bootstrapperApplication.ResolveSource += new EventHandler<ResolveSourceEventArgs>(this.OnResolveSource);
			
			this.bootstrapperApplication.DetectRelatedBundle += (object sender, DetectRelatedBundleEventArgs args) => {
				// For a major upgrade or minor update, the related bundle's product code is stored
				// as a Guid and the command becomes Upgrade. Non-required selections are then
				// cleared so that the later package events rebuild them from what is installed.
				if (args.Operation == RelatedOperation.MajorUpgrade || args.Operation == RelatedOperation.MinorUpdate)
				{
					ApplicationData.ApplicationData.CurrentDefaultApplicationData.RelatedBundleGuid	= new Guid(args.ProductCode);
					this.shellViewModel.InstallCommand	= InstallCommand.Upgrade;
					this.ResetShouldBeInstalled(ApplicationData.ApplicationData.CurrentDefaultApplicationData.Packages);
				}
				else if (args.Operation == RelatedOperation.Downgrade)
				{
					this.shellViewModel.InstallCommand = InstallCommand.DetectedNewer;
				}
			};
			
			this.bootstrapperApplication.DetectMsiFeature += new EventHandler<DetectMsiFeatureEventArgs>(this.OnDetectMsiFeature);
			this.bootstrapperApplication.DetectRelatedMsiPackage += new EventHandler<DetectRelatedMsiPackageEventArgs>(this.OnDetectRelatedMsiPackage);
			this.bootstrapperApplication.DetectPackageComplete += new EventHandler<DetectPackageCompleteEventArgs>(this.OnDetectPackageComplete);
		}

		internal void OnDetectBegin(object sender, DetectBeginEventArgs e)
		{
			// Example: the bundle is already installed and the command is Install, so the command
			// becomes Uninstall. Modify is kept because it was chosen explicitly.
			if (e.Installed && this.shellViewModel.InstallCommand != InstallCommand.Modify)
			{
				this.shellViewModel.InstallCommand = InstallCommand.Uninstall;
			}
			InstallCommand installCommand = this.shellViewModel.InstallCommand;
			// Modify and Upgrade start from a cleared selection, where only required items stay
			// flagged, before the per-package events add items back.
			switch (installCommand)
			{
			case InstallCommand.Modify:
			case InstallCommand.Upgrade:
			{
				this.ResetShouldBeInstalled(ApplicationData.ApplicationData.CurrentDefaultApplicationData.Packages);
				break;
			}
			}
		}

		internal void OnDetectMsiFeature(object sender, DetectMsiFeatureEventArgs e)
		{
			if (this.shellViewModel.InstallCommand == InstallCommand.Modify)
			{
				IFeatureInfo featureInfo	= ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindFeature(e.PackageId, e.FeatureId);
				if (featureInfo != null)
				{
					// Both assignments run inside the scope returned by
					// SuppressChildPropagation(true), which the using disposes right after them.
					using (((IInstallableItem)featureInfo).SuppressChildPropagation(true))
					{
						featureInfo.IsInstalled = e.State == FeatureState.Local;
						// The OR only ever adds a selection. A feature that was already selected
						// stays selected, and an installed one becomes selected.
						featureInfo.ShouldBeInstalled = (featureInfo.ShouldBeInstalled || featureInfo.IsInstalled);
					}
				}
			}
		}

		internal void OnDetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
		{
			if (this.shellViewModel.InstallCommand == InstallCommand.Modify)
			{
				IPackageInfo packageInfo	= ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindPackage(e.PackageId);
				if (packageInfo != null)
				{
					// IsInstalled is set before the suppression scope, so only the
					// ShouldBeInstalled change falls inside it.
					packageInfo.IsInstalled	= e.State == PackageState.Present;
					using (((IInstallableItem)packageInfo).SuppressChildPropagation(true))
					{
						packageInfo.ShouldBeInstalled	= (packageInfo.ShouldBeInstalled || packageInfo.IsInstalled);
					}
				}
			}
		}

		private IEnumerable<GARVERENCommand> InitializeCommands()
		{
			// Cancel only requests the "Cancel" transition and does not stop the engine here.
			GARVERENCommand cancelCommand = new GARVERENCommand((object _) => this.RequestMaskTransition("Cancel"));
			((GARVERENCommand<object>)cancelCommand).ControlCaption = Resources.Resources.Cancel;
			yield return cancelCommand;
		}

		private void OnDetectCompleted(object sender, DetectCompleteEventArgs e)
		{
			// Install maps to the "Next" transition. A command with no case here requests no
			// transition.
			switch (this.shellViewModel.InstallCommand)
			{
			case InstallCommand.Install:
			{
				this.RequestMaskTransition("Next");
				break;
			}
			case InstallCommand.Uninstall:
			{
				this.RequestMaskTransition("Uninstall");
				break;
			}
			case InstallCommand.Modify:
			{
				this.RequestMaskTransition("Modify");
				break;
			}
			case InstallCommand.Upgrade:
			{
				this.RequestMaskTransition("Upgrade");
				break;
			}
			case InstallCommand.DetectedNewer:
			{
				this.RequestMaskTransition("DetectedNewer");
				break;
			}
			}
		}

		private void OnDetectRelatedMsiPackage(object sender, DetectRelatedMsiPackageEventArgs e)
		{
			IPackageInfo packageInfo	= ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindPackage(e.PackageId);
			if (packageInfo != null)
			{
				// Windows Installer is queried directly for the related product code to learn
				// whether that product is installed.
				ProductInstallation productInstallation	= new ProductInstallation(e.ProductCode);
				packageInfo.IsInstalled	= productInstallation.IsInstalled;
				using (((IInstallableItem)packageInfo).SuppressChildPropagation(true))
				{
					switch (this.shellViewModel.InstallCommand)
					{
					case InstallCommand.Install:
					{
						// For Install, a package is selected if it already was, if it is
						// installed, if it is checked, or if it is required.
						packageInfo.ShouldBeInstalled	= (packageInfo.ShouldBeInstalled || packageInfo.IsInstalled || packageInfo.CheckedState == CheckedState.Checked || packageInfo.IsRequired);
						break;
					}
					case InstallCommand.Uninstall:
					{
						// For Uninstall, the flag is true for every non-permanent package and
						// false for permanent ones, whatever its earlier value.
						packageInfo.ShouldBeInstalled	= !packageInfo.IsPermanent;
						break;
					}
					case InstallCommand.Upgrade:
					case InstallCommand.Modify:
					{
						// For Upgrade and Modify, an existing selection is never cleared. Only
						// unselected packages are reconsidered.
						if (!packageInfo.ShouldBeInstalled)
						{
							packageInfo.ShouldBeInstalled	= (packageInfo.ShouldBeInstalled || packageInfo.IsInstalled || packageInfo.IsRequired);
						}
						break;
					}
					default:
					{
						break;
					}
					}
				}
				// Feature states are copied only for major upgrades of packages that declare
				// features. Each installed feature is matched by name.
				if (packageInfo.Features.Count > 0 && e.Operation == RelatedOperation.MajorUpgrade)
				{
					foreach (FeatureInstallation current in productInstallation.Features)
					{
						IFeatureInfo featureInfo	= ApplicationData.ApplicationData.CurrentDefaultApplicationData.FindFeature(e.PackageId, current.FeatureName);
						if (featureInfo != null)
						{
							featureInfo.IsInstalled	= current.State == InstallState.Local;
							if (this.shellViewModel.InstallCommand == InstallCommand.Upgrade || this.shellViewModel.InstallCommand == InstallCommand.Modify)
							{
								using (((IInstallableItem)featureInfo).SuppressChildPropagation(true))
								{
									// This overwrites the selection instead of ORing it. Example:
									// a feature that is selected, not installed and not required
									// ends up unselected.
									featureInfo.ShouldBeInstalled	= (featureInfo.IsInstalled || featureInfo.IsRequired);
								}
							}
						}
					}
				}
			}
		}

		private void OnResolveSource(object sender, ResolveSourceEventArgs e)
		{
			// When the local payload file is missing and a download source exists, the engine is
			// told to download it. Otherwise e.Result is left as the engine set it.
			if (!System.IO.File.Exists(e.LocalSource) && !string.IsNullOrEmpty(e.DownloadSource))
			{
				e.Result	= Result.Download;
			}
		}

		public override void OnDialogMaskActivated()
		{
			// Starts engine detection, which raises the detect events subscribed in the
			// constructor.
			this.bootstrapperApplication.Engine.Detect();
		}

		/// <summary>
		/// Walks each package, its child packages and their features depth-first, clearing
		/// ShouldBeInstalled everywhere except on required items.
		/// </summary>
		private void ResetShouldBeInstalled(IEnumerable<IPackageInfo> items)
		{
			foreach (IPackageInfo item in items)
			{
				if (!item.IsRequired)
				{
					item.ShouldBeInstalled = false;
				}
				this.ResetShouldBeInstalled(item.ChildPackages);
				this.ResetShouldBeInstalled(item.Features);
			}
		}

		/// <summary>
		/// Walks features and their child features recursively. Required features keep their flag,
		/// and their children are still visited.
		/// </summary>
		private void ResetShouldBeInstalled(IEnumerable<IFeatureInfo> items)
		{
			foreach (IFeatureInfo item in items)
			{
				if (!item.IsRequired)
				{
					item.ShouldBeInstalled = false;
				}
				this.ResetShouldBeInstalled(item.ChildFeatures);
			}
		}
	}
}
