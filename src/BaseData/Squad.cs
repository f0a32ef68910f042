/*
 * Maps one row of the Squad table for LINQ to SQL: a squad's start time, left and right lanes,
 * optional venue Guid, per-pair limit, optional cost override and a group of nullable flags from
 * AllowSingles to IsFreshOil. The squad is keyed by a Guid that the caller supplies, and it owns
 * the collection of Entry rows whose Squad column holds that Guid. Scalar setters share one
 * pattern: skip equal values, call the OnXChanging hook, raise PropertyChanging, write, raise
 * PropertyChanged, then call OnXChanged. The Entries set calls back into this class whenever an
 * entry is added or removed, and those callbacks set or clear that entry's Squad1 reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
namespace Simpler.Championships.Service.BaseData
{
	[Table]
	public partial class Squad : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging event, including those raised when entries are
		/// attached or detached.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private System.Guid _SquadGuid;
		private System.DateTime _StartDate;
		private int _LeftLane;
		private int _RightLane;
		/// <summary>
		/// Venue is only a nullable Guid column; there is no association for it here, so no related
		/// object is loaded.
		/// </summary>
		private System.Nullable<System.Guid> _Venue;
		private int _MaxPerPair;
		private System.Nullable<System.DateTime> _LastWebSync;
		/// <summary>
		/// SquadCostOverride is nullable and its column attribute gives no DbType, so the mapping
		/// works from the decimal property type alone.
		/// </summary>
		private System.Nullable<decimal> _SquadCostOverride;
		/// <summary>
		/// Each of these flags is a nullable bool with three states, and the setters treat null as
		/// different from false.
		/// </summary>
		private System.Nullable<bool> _AllowSingles;
		private System.Nullable<bool> _AllowDoubles;
		private System.Nullable<bool> _AllowTrios;
		private System.Nullable<bool> _AllowFours;
		private System.Nullable<bool> _AllowFives;
		private System.Nullable<bool> _IsSplitSquad;
		private System.Nullable<bool> _IsFreshOil;
		/// <summary>
		/// This is the one-to-many side, so it holds an EntitySet rather than the EntityRef fields
		/// used on the many side.
		/// </summary>
		private EntitySet<Entry> _Entries;
		partial void OnCreated();
		partial void OnSquadGuidChanging(System.Guid value);
		partial void OnSquadGuidChanged();
		partial void OnStartDateChanging(System.DateTime value);
		partial void OnStartDateChanged();
		partial void OnLeftLaneChanging(int value);
		partial void OnLeftLaneChanged();
		partial void OnRightLaneChanging(int value);
		partial void OnRightLaneChanged();
		partial void OnVenueChanging(System.Nullable<System.Guid> value);
		partial void OnVenueChanged();
		partial void OnMaxPerPairChanging(int value);
		partial void OnMaxPerPairChanged();
		partial void OnLastWebSyncChanging(System.Nullable<System.DateTime> value);
		partial void OnLastWebSyncChanged();
		partial void OnSquadCostOverrideChanging(System.Nullable<decimal> value);
		partial void OnSquadCostOverrideChanged();
		partial void OnAllowSinglesChanging(System.Nullable<bool> value);
		partial void OnAllowSinglesChanged();
		partial void OnAllowDoublesChanging(System.Nullable<bool> value);
		partial void OnAllowDoublesChanged();
		partial void OnAllowTriosChanging(System.Nullable<bool> value);
		partial void OnAllowTriosChanged();
		partial void OnAllowFoursChanging(System.Nullable<bool> value);
		partial void OnAllowFoursChanged();
		partial void OnAllowFivesChanging(System.Nullable<bool> value);
		partial void OnAllowFivesChanged();
		partial void OnIsSplitSquadChanging(System.Nullable<bool> value);
		partial void OnIsSplitSquadChanged();
		partial void OnIsFreshOilChanging(System.Nullable<bool> value);
		partial void OnIsFreshOilChanged();
		public Squad()
		{
			// The set is built with attach and detach callbacks before OnCreated runs, so adding
			// an Entry to Entries points that entry's Squad1 at this squad at once, and removing
			// one clears it.
			this._Entries = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries), new Action<Entry>(this.detach_Entries));
			OnCreated();
		}


		/// <summary>
		/// Not generated by the database: the Guid set here is the value inserted, so it must be
		/// assigned before the row is submitted. Changing it does nothing to entries already in
		/// Entries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SquadGuid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid SquadGuid
		{
			get
			{
				return this._SquadGuid;
			}
			set
			{
				if ((this._SquadGuid != value))
				{
					this.OnSquadGuidChanging(value);
					this.SendPropertyChanging();
					this._SquadGuid = value;
					this.SendPropertyChanged("SquadGuid");
					this.OnSquadGuidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime NOT NULL")]
		public System.DateTime StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.OnStartDateChanging(value);
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
					this.OnStartDateChanged();
				}
			}
		}
		
		/// <summary>
		/// LeftLane and RightLane are stored independently; neither setter checks the other lane or
		/// any range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LeftLane", DbType="Int NOT NULL")]
		public int LeftLane
		{
			get
			{
				return this._LeftLane;
			}
			set
			{
				if ((this._LeftLane != value))
				{
					this.OnLeftLaneChanging(value);
					this.SendPropertyChanging();
					this._LeftLane = value;
					this.SendPropertyChanged("LeftLane");
					this.OnLeftLaneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RightLane", DbType="Int NOT NULL")]
		public int RightLane
		{
			get
			{
				return this._RightLane;
			}
			set
			{
				if ((this._RightLane != value))
				{
					this.OnRightLaneChanging(value);
					this.SendPropertyChanging();
					this._RightLane = value;
					this.SendPropertyChanged("RightLane");
					this.OnRightLaneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Venue", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Venue
		{
			get
			{
				return this._Venue;
			}
			set
			{
				if ((this._Venue != value))
				{
					this.OnVenueChanging(value);
					this.SendPropertyChanging();
					this._Venue = value;
					this.SendPropertyChanged("Venue");
					this.OnVenueChanged();
				}
			}
		}
		
		/// <summary>
		/// MaxPerPair is stored as given; the setter makes no range or sign check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxPerPair", DbType="Int NOT NULL")]
		public int MaxPerPair
		{
			get
			{
				return this._MaxPerPair;
			}
			set
			{
				if ((this._MaxPerPair != value))
				{
					this.OnMaxPerPairChanging(value);
					this.SendPropertyChanging();
					this._MaxPerPair = value;
					this.SendPropertyChanged("MaxPerPair");
					this.OnMaxPerPairChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastWebSync", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastWebSync
		{
			get
			{
				return this._LastWebSync;
			}
			set
			{
				if ((this._LastWebSync != value))
				{
					this.OnLastWebSyncChanging(value);
					this.SendPropertyChanging();
					this._LastWebSync = value;
					this.SendPropertyChanged("LastWebSync");
					this.OnLastWebSyncChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SquadCostOverride")]
		public System.Nullable<decimal> SquadCostOverride
		{
			get
			{
				return this._SquadCostOverride;
			}
			set
			{
				if ((this._SquadCostOverride != value))
				{
					this.OnSquadCostOverrideChanging(value);
					this.SendPropertyChanging();
					this._SquadCostOverride = value;
					this.SendPropertyChanged("SquadCostOverride");
					this.OnSquadCostOverrideChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowSingles", DbType="bit")]
		public System.Nullable<bool> AllowSingles
		{
			get
			{
				return this._AllowSingles;
			}
			set
			{
				// Example: a new squad has AllowSingles null; setting false raises both events,
				// while setting null again raises nothing.
				if ((this._AllowSingles != value))
				{
					this.OnAllowSinglesChanging(value);
					this.SendPropertyChanging();
					this._AllowSingles = value;
					this.SendPropertyChanged("AllowSingles");
					this.OnAllowSinglesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowDoubles", DbType="bit")]
		public System.Nullable<bool> AllowDoubles
		{
			get
			{
				return this._AllowDoubles;
			}
			set
			{
				if ((this._AllowDoubles != value))
				{
					this.OnAllowDoublesChanging(value);
					this.SendPropertyChanging();
					this._AllowDoubles = value;
					this.SendPropertyChanged("AllowDoubles");
					this.OnAllowDoublesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowTrios", DbType="bit")]
		public System.Nullable<bool> AllowTrios
		{
			get
			{
				return this._AllowTrios;
			}
			set
			{
				if ((this._AllowTrios != value))
				{
					this.OnAllowTriosChanging(value);
					this.SendPropertyChanging();
					this._AllowTrios = value;
					this.SendPropertyChanged("AllowTrios");
					this.OnAllowTriosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowFours", DbType="bit")]
		public System.Nullable<bool> AllowFours
		{
			get
			{
				return this._AllowFours;
			}
			set
			{
				if ((this._AllowFours != value))
				{
					this.OnAllowFoursChanging(value);
					this.SendPropertyChanging();
					this._AllowFours = value;
					this.SendPropertyChanged("AllowFours");
					this.OnAllowFoursChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowFives", DbType="bit")]
		public System.Nullable<bool> AllowFives
		{
			get
			{
				return this._AllowFives;
			}
			set
			{
				if ((this._AllowFives != value))
				{
					this.OnAllowFivesChanging(value);
					this.SendPropertyChanging();
					this._AllowFives = value;
					this.SendPropertyChanged("AllowFives");
					this.OnAllowFivesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSplitSquad", DbType="bit")]
		public System.Nullable<bool> IsSplitSquad
		{
			get
			{
				return this._IsSplitSquad;
			}
			set
			{
				if ((this._IsSplitSquad != value))
				{
					this.OnIsSplitSquadChanging(value);
					this.SendPropertyChanging();
					this._IsSplitSquad = value;
					this.SendPropertyChanged("IsSplitSquad");
					this.OnIsSplitSquadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsFreshOil", DbType="bit")]
		public System.Nullable<bool> IsFreshOil
		{
			get
			{
				return this._IsFreshOil;
			}
			set
			{
				if ((this._IsFreshOil != value))
				{
					this.OnIsFreshOilChanging(value);
					this.SendPropertyChanging();
					this._IsFreshOil = value;
					this.SendPropertyChanged("IsFreshOil");
					this.OnIsFreshOilChanged();
				}
			}
		}

		/// <summary>
		/// ThisKey SquadGuid is matched against Entry's Squad member, so an entry belongs here when
		/// its Squad value equals this SquadGuid.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Squad_Entry", Storage="_Entries", ThisKey="SquadGuid", OtherKey="Squad")]
		public EntitySet<Entry> Entries
		{
			get
			{
				return this._Entries;
			}
			set
			{
				// Assign replaces the set's contents with the given entries; entries dropped or
				// added go through detach_Entries and attach_Entries.
				this._Entries.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is made on each call, unlike the shared changing args, because each
		/// one carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when an entry is added; the changing notice is raised first, so
		/// tracking sees this squad before the entry is pointed at it.
		/// </summary>
		private void attach_Entries(Entry entity)
		{
			this.SendPropertyChanging();
			entity.Squad1 = this;
		}
		
		/// <summary>
		/// Called by the EntitySet when an entry is removed; after the changing notice it clears
		/// that entry's Squad1 reference.
		/// </summary>
		private void detach_Entries(Entry entity)
		{
			this.SendPropertyChanging();
			entity.Squad1 = null;
		}
	}
}
