/*
 * Holds license data for one module and records which properties have been assigned since the last
 * AcceptChanges. Every setter adds its own name, supplied by CallerMemberName, to a set, even when
 * the value is the same. The constructor assigns ModuleId through its setter, so a new instance
 * already reports ModuleId as changed. Entries is a plain auto-property and is never tracked.
 * IsAvailable is computed from TotalLicences and ExpiredDateTime, not stored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Licensing
{
	[Serializable]
	[Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
	public class ModuleInfo
	{
		public ModuleInfo(string moduleId)
		{
			ModuleId = moduleId;
			Entries = new List<ModuleEntry>();
		}

		public ActivationState ActivationStateAfterUnlockKey
		{
			get { return activationStateAfterUnlockKey; }
			set
			{
				activationStateAfterUnlockKey = value;
				OnPropertyChanged();
			}
		}

		public List<ModuleEntry> Entries { get; set; }

		public DateTime? ExpiredDateTime
		{
			get { return expiredDateTime; }
			set
			{
				expiredDateTime = value;
				OnPropertyChanged();
			}
		}

		public bool IsAvailable
		{
			get
			{
				// No licences means unavailable. An expiry counts only once it is before today's
				// midnight, so an expiry of today, even at 09:00, still counts as available, while
				// yesterday does not.
				if (TotalLicences <= 0)
				{
					return false;
				}

				if (ExpiredDateTime.HasValue)
				{
					if (ExpiredDateTime.Value < DateTime.Today)
					{
						return false;
					}
				}

				return true;
			}
		}

		public bool LicenceDemoMode
		{
			get { return licenceDemoMode; }
			set
			{
				licenceDemoMode = value;
				OnPropertyChanged();
			}
		}

		public string ModuleId
		{
			get { return moduleId; }
			set
			{
				moduleId = value;
				OnPropertyChanged();
			}
		}

		public string ModuleTag
		{
			get { return moduleTag; }
			set
			{
				moduleTag = value;
				OnPropertyChanged();
			}
		}

		public ModuleType ModuleType
		{
			get { return moduleType; }
			set
			{
				moduleType = value;
				OnPropertyChanged();
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				OnPropertyChanged();
			}
		}

		public int RemainingDays
		{
			get { return remainingDays; }
			set
			{
				remainingDays = value;
				OnPropertyChanged();
			}
		}

		public int Remaininglicences
		{
			get { return remaininglicences; }
			set
			{
				remaininglicences = value;
				OnPropertyChanged();
			}
		}

		public int TotalLicences
		{
			get { return totalLicences; }
			set
			{
				totalLicences = value;
				OnPropertyChanged();
			}
		}

		public int TrialNoOfDays
		{
			get { return trialNoOfDays; }
			set
			{
				trialNoOfDays = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The property name is taken from the lambda, as in () =&gt; Name, and then checked like
		/// the string overload.
		/// </summary>
		public bool IsPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
		{
			string propertyName = propertyExpression.GetPropertyName();
			return IsPropertyChanged(propertyName);
		}

		public bool IsPropertyChanged(string propertyName)
		{
			return changedProperties.Contains(propertyName);
		}

		/// <summary>
		/// Clears the change record, so IsPropertyChanged returns false for every property until a
		/// setter runs again.
		/// </summary>
		internal void AcceptChanges()
		{
			changedProperties.Clear();
		}

		/// <summary>
		/// The set ignores duplicates, so assigning the same property several times is recorded
		/// once.
		/// </summary>
		private void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			changedProperties.Add(propertyName);
		}

		private readonly HashSet<string> changedProperties = new HashSet<string>();
		private ActivationState activationStateAfterUnlockKey;
		private DateTime? expiredDateTime;
		private bool licenceDemoMode;
		private string moduleId;
		private string moduleTag;
		private ModuleType moduleType;
		private string name;
		private int remainingDays;
		private int remaininglicences;
		private int totalLicences;
		private int trialNoOfDays;
	}
}
