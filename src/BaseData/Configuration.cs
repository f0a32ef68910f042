/*
 * Maps one row of the Configuration table to an object for LINQ to SQL and reports each real
 * change to its mapped values. Each public property wraps a private backing field named in its
 * Column attribute's Storage setting, so the data context fills those fields directly when it
 * loads a row, and only code that assigns a property goes through the setter. Every setter follows
 * the same steps when the new value differs: a per-property partial Changing hook, the shared
 * PropertyChanging event, the field write, a PropertyChanged event naming the property, then a
 * per-property partial Changed hook. The two events are how other code, such as a change tracker
 * or a data-bound view, follows this object, and ChampionshipGuid is the key that identifies its
 * row.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Simpler.Championships.Service.BaseData
{
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class Configuration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed with every PropertyChanging
		/// event, so no allocation happens per change, but a handler of that event cannot learn
		/// from it which property is about to change; only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Because the Column attribute names this field as Storage, LINQ to SQL reads and writes
		/// it directly; code inside this class that assigns the field instead of the property skips
		/// both hooks and both events.
		/// </summary>
		private string _Accreditation;
		
		/// <summary>
		/// Null on a new instance even though the column is mapped NOT NULL, so Title has to be
		/// assigned before the row can satisfy that rule.
		/// </summary>
		private string _Title;
		
		/// <summary>
		/// A value type, so a new instance starts at DateTime.MinValue (year 1), which is earlier
		/// than SQL Server datetime can hold (1753 onward); assign it before the row is saved.
		/// </summary>
		private System.DateTime _StartDate;
		
		private string _DirectorName;
		
		private string _DirectorContact;
		
		/// <summary>
		/// The Money-typed fields are decimal? so a NULL column comes back as null rather than as
		/// 0; a SQL Server money column keeps four decimal places, so digits after the fourth are
		/// not stored.
		/// </summary>
		private System.Nullable<decimal> _SquadCost;
		
		private System.Nullable<decimal> _AllEventsCost;
		
		private System.Nullable<decimal> _SquadPrizeComponent;
		
		private System.Nullable<decimal> _AllEventsPrizeComponent;
		
		/// <summary>
		/// Nullable, so null stands for no value yet, unlike the non-nullable StartDate and
		/// LastLocalModStamp.
		/// </summary>
		private System.Nullable<System.DateTime> _LastOpenedDate;
		
		/// <summary>
		/// Non-nullable and mapped NOT NULL; like _StartDate it starts at DateTime.MinValue, which
		/// is outside the datetime range, until something assigns it.
		/// </summary>
		private System.DateTime _LastLocalModStamp;
		
		private System.Nullable<System.DateTime> _LastWebSync;
		
		/// <summary>
		/// Holds a Guid while _VenueName holds text; they are separate columns, and nothing in this
		/// class keeps the two in step.
		/// </summary>
		private System.Nullable<System.Guid> _Venue;
		
		private System.Nullable<decimal> _Lineage;
		
		private System.Nullable<decimal> _Expenses;
		
		/// <summary>
		/// Plain int, so a new instance holds 0 and the property can never report null.
		/// </summary>
		private int _AEMode;
		
		/// <summary>
		/// Mapped as numeric(5,3): five digits in all with three after the point, so the largest
		/// storable value is 99.999.
		/// </summary>
		private decimal _SwVersion;
		
		private string _Organisation;
		
		/// <summary>
		/// Key of the mapped row; a new instance holds the default Guid until one is assigned.
		/// </summary>
		private System.Guid _ChampionshipGuid;
		
		private string _VenueName;
		
		private string _Slug;
		
		private System.Nullable<System.DateTime> _ActivationDate;
		
		private string _ActivationCode;
		
		private string _AssociationLogin;
		
		private string _AssociationKey;
		
		/// <summary>
		/// Mapped to a fixed-length nchar(3) column, so a shorter value is padded with spaces when
		/// stored.
		/// </summary>
		private string _ComScoreCode;
		
		private System.Nullable<int> _WebTarget;
		
		private System.Nullable<int> _AllEventsRatio;
		
		/// <summary>
		/// The nullable bool fields have three states: null, false and true are all distinct to the
		/// setter comparison.
		/// </summary>
		private System.Nullable<bool> _IsAllEventsAllDivisions;
		
		private System.Nullable<bool> _IsJnrAdultMixed;
		
		private System.Nullable<bool> _IsSnrAdultMixed;
		
		private System.Nullable<System.DateTime> _AvgCutoffDate;
		
		private System.Nullable<int> _AvgCutoffGames;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// A partial method declared without a body anywhere in the partial class is removed along
		/// with every call to it, so these hooks cost nothing; a body supplied in another part runs
		/// at the exact point the constructor or setter calls it.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook gets the proposed value while the field still holds the old one, so a
		/// body can compare the two or throw to stop the assignment before any event fires; each
		/// Changed hook takes no argument and sees the new value through the property.
		/// </summary>
		partial void OnAccreditationChanging(string value);
		partial void OnAccreditationChanged();
		partial void OnTitleChanging(string value);
		partial void OnTitleChanged();
		partial void OnStartDateChanging(System.DateTime value);
		partial void OnStartDateChanged();
		partial void OnDirectorNameChanging(string value);
		partial void OnDirectorNameChanged();
		partial void OnDirectorContactChanging(string value);
		partial void OnDirectorContactChanged();
		partial void OnSquadCostChanging(System.Nullable<decimal> value);
		partial void OnSquadCostChanged();
		partial void OnAllEventsCostChanging(System.Nullable<decimal> value);
		partial void OnAllEventsCostChanged();
		partial void OnSquadPrizeComponentChanging(System.Nullable<decimal> value);
		partial void OnSquadPrizeComponentChanged();
		partial void OnAllEventsPrizeComponentChanging(System.Nullable<decimal> value);
		partial void OnAllEventsPrizeComponentChanged();
		partial void OnLastOpenedDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastOpenedDateChanged();
		partial void OnLastLocalModStampChanging(System.DateTime value);
		partial void OnLastLocalModStampChanged();
		partial void OnLastWebSyncChanging(System.Nullable<System.DateTime> value);
		partial void OnLastWebSyncChanged();
		partial void OnVenueChanging(System.Nullable<System.Guid> value);
		partial void OnVenueChanged();
		partial void OnLineageChanging(System.Nullable<decimal> value);
		partial void OnLineageChanged();
		partial void OnExpensesChanging(System.Nullable<decimal> value);
		partial void OnExpensesChanged();
		partial void OnAEModeChanging(int value);
		partial void OnAEModeChanged();
		partial void OnSwVersionChanging(decimal value);
		partial void OnSwVersionChanged();
		partial void OnOrganisationChanging(string value);
		partial void OnOrganisationChanged();
		partial void OnChampionshipGuidChanging(System.Guid value);
		partial void OnChampionshipGuidChanged();
		partial void OnVenueNameChanging(string value);
		partial void OnVenueNameChanged();
		partial void OnSlugChanging(string value);
		partial void OnSlugChanged();
		partial void OnActivationDateChanging(System.Nullable<System.DateTime> value);
		partial void OnActivationDateChanged();
		partial void OnActivationCodeChanging(string value);
		partial void OnActivationCodeChanged();
		partial void OnAssociationLoginChanging(string value);
		partial void OnAssociationLoginChanged();
		partial void OnAssociationKeyChanging(string value);
		partial void OnAssociationKeyChanged();
		partial void OnComScoreCodeChanging(string value);
		partial void OnComScoreCodeChanged();
		partial void OnWebTargetChanging(System.Nullable<int> value);
		partial void OnWebTargetChanged();
		partial void OnAllEventsRatioChanging(System.Nullable<int> value);
		partial void OnAllEventsRatioChanged();
		partial void OnIsAllEventsAllDivisionsChanging(System.Nullable<bool> value);
		partial void OnIsAllEventsAllDivisionsChanged();
		partial void OnIsJnrAdultMixedChanging(System.Nullable<bool> value);
		partial void OnIsJnrAdultMixedChanged();
		partial void OnIsSnrAdultMixedChanging(System.Nullable<bool> value);
		partial void OnIsSnrAdultMixedChanged();
		partial void OnAvgCutoffDateChanging(System.Nullable<System.DateTime> value);
		partial void OnAvgCutoffDateChanged();
		partial void OnAvgCutoffGamesChanging(System.Nullable<int> value);
		partial void OnAvgCutoffGamesChanged();
		#endregion

		/// <summary>
		/// Leaves every field at its default and only calls OnCreated; no setter runs, so no change
		/// events are raised during construction.
		/// </summary>
		public Configuration()
		{
			OnCreated();
		}
		
		/// <summary>
		/// NVarChar(15) limits the stored length, but the setter does not check it; a longer string
		/// is accepted here and the limit applies only when the value reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Accreditation", DbType="NVarChar(15) NULL")]
		public string Accreditation
		{
			get
			{
				return this._Accreditation;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string does nothing;
				// null and the empty string are different values, so switching between them counts
				// as a change.
				if ((this._Accreditation != value))
				{
					// The hook and PropertyChanging run before the write so a listener such as a
					// change tracker can still read the original value; moving the assignment
					// above SendPropertyChanging would show listeners only the new value.
					this.OnAccreditationChanging(value);
					this.SendPropertyChanging();
					this._Accreditation = value;
					// The name is a literal string, so renaming the property without updating it
					// makes name-based listeners such as data binding miss the change.
					this.SendPropertyChanged("Accreditation");
					this.OnAccreditationChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the member non-nullable for the mapping; the setter itself still
		/// accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime")]
		public System.DateTime StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				// DateTime equality compares ticks only, so two values with the same ticks but
				// different Kind count as equal and the assignment is skipped.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectorName", DbType="NVarChar(100)")]
		public string DirectorName
		{
			get
			{
				return this._DirectorName;
			}
			set
			{
				if ((this._DirectorName != value))
				{
					this.OnDirectorNameChanging(value);
					this.SendPropertyChanging();
					this._DirectorName = value;
					this.SendPropertyChanged("DirectorName");
					this.OnDirectorNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectorContact", DbType="NVarChar(100)")]
		public string DirectorContact
		{
			get
			{
				return this._DirectorContact;
			}
			set
			{
				if ((this._DirectorContact != value))
				{
					this.OnDirectorContactChanging(value);
					this.SendPropertyChanging();
					this._DirectorContact = value;
					this.SendPropertyChanged("DirectorContact");
					this.OnDirectorContactChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SquadCost", DbType="Money")]
		public System.Nullable<decimal> SquadCost
		{
			get
			{
				return this._SquadCost;
			}
			set
			{
				// Lifted != on decimal? treats two nulls as equal and null against any number as
				// different; decimal equality ignores scale, so replacing 5.0 with 5.00 counts as
				// no change and the field keeps 5.0.
				if ((this._SquadCost != value))
				{
					this.OnSquadCostChanging(value);
					this.SendPropertyChanging();
					this._SquadCost = value;
					this.SendPropertyChanged("SquadCost");
					this.OnSquadCostChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllEventsCost", DbType="Money")]
		public System.Nullable<decimal> AllEventsCost
		{
			get
			{
				return this._AllEventsCost;
			}
			set
			{
				if ((this._AllEventsCost != value))
				{
					this.OnAllEventsCostChanging(value);
					this.SendPropertyChanging();
					this._AllEventsCost = value;
					this.SendPropertyChanged("AllEventsCost");
					this.OnAllEventsCostChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SquadPrizeComponent", DbType="Money")]
		public System.Nullable<decimal> SquadPrizeComponent
		{
			get
			{
				return this._SquadPrizeComponent;
			}
			set
			{
				if ((this._SquadPrizeComponent != value))
				{
					this.OnSquadPrizeComponentChanging(value);
					this.SendPropertyChanging();
					this._SquadPrizeComponent = value;
					this.SendPropertyChanged("SquadPrizeComponent");
					this.OnSquadPrizeComponentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllEventsPrizeComponent", DbType="Money")]
		public System.Nullable<decimal> AllEventsPrizeComponent
		{
			get
			{
				return this._AllEventsPrizeComponent;
			}
			set
			{
				if ((this._AllEventsPrizeComponent != value))
				{
					this.OnAllEventsPrizeComponentChanging(value);
					this.SendPropertyChanging();
					this._AllEventsPrizeComponent = value;
					this.SendPropertyChanged("AllEventsPrizeComponent");
					this.OnAllEventsPrizeComponentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastOpenedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastOpenedDate
		{
			get
			{
				return this._LastOpenedDate;
			}
			set
			{
				if ((this._LastOpenedDate != value))
				{
					this.OnLastOpenedDateChanging(value);
					this.SendPropertyChanging();
					this._LastOpenedDate = value;
					this.SendPropertyChanged("LastOpenedDate");
					this.OnLastOpenedDateChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL matches the non-nullable type, so this column always gets a value on save, the
		/// DateTime default if nothing was assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastLocalModStamp", DbType="DateTime NOT NULL")]
		public System.DateTime LastLocalModStamp
		{
			get
			{
				return this._LastLocalModStamp;
			}
			set
			{
				if ((this._LastLocalModStamp != value))
				{
					this.OnLastLocalModStampChanging(value);
					this.SendPropertyChanging();
					this._LastLocalModStamp = value;
					this.SendPropertyChanged("LastLocalModStamp");
					this.OnLastLocalModStampChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Venue", DbType="UniqueIdentifier NULL")]
		public System.Nullable<System.Guid> Venue
		{
			get
			{
				return this._Venue;
			}
			set
			{
				// For Guid? two nulls compare equal, so clearing an already empty Venue raises
				// nothing, while null against any Guid counts as a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lineage", DbType="Money")]
		public System.Nullable<decimal> Lineage
		{
			get
			{
				return this._Lineage;
			}
			set
			{
				if ((this._Lineage != value))
				{
					this.OnLineageChanging(value);
					this.SendPropertyChanging();
					this._Lineage = value;
					this.SendPropertyChanged("Lineage");
					this.OnLineageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expenses", DbType="Money")]
		public System.Nullable<decimal> Expenses
		{
			get
			{
				return this._Expenses;
			}
			set
			{
				if ((this._Expenses != value))
				{
					this.OnExpensesChanging(value);
					this.SendPropertyChanging();
					this._Expenses = value;
					this.SendPropertyChanged("Expenses");
					this.OnExpensesChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping does not say NOT NULL, but the property is a plain int; a row whose column
		/// is NULL cannot be held in it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AEMode", DbType="int")]
		public int AEMode
		{
			get
			{
				return this._AEMode;
			}
			set
			{
				if ((this._AEMode != value))
				{
					this.OnAEModeChanging(value);
					this.SendPropertyChanging();
					this._AEMode = value;
					this.SendPropertyChanged("AEMode");
					this.OnAEModeChanged();
				}
			}
		}
		
		/// <summary>
		/// Under numeric(5,3), 1.2345 has one more decimal than the column keeps and 100.000 needs
		/// six digits, one more than the precision allows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SwVersion", DbType="numeric(5,3)")]
		public decimal SwVersion
		{
			get
			{
				return this._SwVersion;
			}
			set
			{
				if ((this._SwVersion != value))
				{
					this.OnSwVersionChanging(value);
					this.SendPropertyChanging();
					this._SwVersion = value;
					this.SendPropertyChanged("SwVersion");
					this.OnSwVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Organisation", DbType="nvarchar(50)")]
		public string Organisation
		{
			get
			{
				return this._Organisation;
			}
			set
			{
				if ((this._Organisation != value))
				{
					this.OnOrganisationChanging(value);
					this.SendPropertyChanging();
					this._Organisation = value;
					this.SendPropertyChanged("Organisation");
					this.OnOrganisationChanged();
				}
			}
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to match this object to its row;
		/// other objects of this type are told apart only by this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChampionshipGuid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ChampionshipGuid
		{
			get
			{
				return this._ChampionshipGuid;
			}
			set
			{
				if ((this._ChampionshipGuid != value))
				{
					this.OnChampionshipGuidChanging(value);
					this.SendPropertyChanging();
					this._ChampionshipGuid = value;
					this.SendPropertyChanged("ChampionshipGuid");
					this.OnChampionshipGuidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VenueName", DbType="nvarchar(150)")]
		public string VenueName
		{
			get
			{
				return this._VenueName;
			}
			set
			{
				if ((this._VenueName != value))
				{
					this.OnVenueNameChanging(value);
					this.SendPropertyChanging();
					this._VenueName = value;
					this.SendPropertyChanged("VenueName");
					this.OnVenueNameChanged();
				}
			}
		}
		
		/// <summary>
		/// nvarchar(25) is the shortest text limit among these columns; as with the others the
		/// setter does not enforce it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Slug", DbType="nvarchar(25)")]
		public string Slug
		{
			get
			{
				return this._Slug;
			}
			set
			{
				if ((this._Slug != value))
				{
					this.OnSlugChanging(value);
					this.SendPropertyChanging();
					this._Slug = value;
					this.SendPropertyChanged("Slug");
					this.OnSlugChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationDate", DbType="datetime NULL")]
		public System.Nullable<System.DateTime> ActivationDate
		{
			get
			{
				return this._ActivationDate;
			}
			set
			{
				if ((this._ActivationDate != value))
				{
					this.OnActivationDateChanging(value);
					this.SendPropertyChanging();
					this._ActivationDate = value;
					this.SendPropertyChanged("ActivationDate");
					this.OnActivationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationCode", DbType="nvarchar(100) NULL")]
		public string ActivationCode
		{
			get
			{
				return this._ActivationCode;
			}
			set
			{
				if ((this._ActivationCode != value))
				{
					this.OnActivationCodeChanging(value);
					this.SendPropertyChanging();
					this._ActivationCode = value;
					this.SendPropertyChanged("ActivationCode");
					this.OnActivationCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssociationLogin", DbType="nvarchar(50) NULL")]
		public string AssociationLogin
		{
			get
			{
				return this._AssociationLogin;
			}
			set
			{
				if ((this._AssociationLogin != value))
				{
					this.OnAssociationLoginChanging(value);
					this.SendPropertyChanging();
					this._AssociationLogin = value;
					this.SendPropertyChanged("AssociationLogin");
					this.OnAssociationLoginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssociationKey", DbType="nvarchar(50)")]
		public string AssociationKey
		{
			get
			{
				return this._AssociationKey;
			}
			set
			{
				if ((this._AssociationKey != value))
				{
					this.OnAssociationKeyChanging(value);
					this.SendPropertyChanging();
					this._AssociationKey = value;
					this.SendPropertyChanged("AssociationKey");
					this.OnAssociationKeyChanged();
				}
			}
		}
		
		/// <summary>
		/// With a fixed-length column a value read back may carry trailing spaces, so comparing it
		/// to an unpadded string gives not-equal and the setter treats the assignment as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComScoreCode", DbType="nchar(3)")]
		public string ComScoreCode
		{
			get
			{
				return this._ComScoreCode;
			}
			set
			{
				if ((this._ComScoreCode != value))
				{
					this.OnComScoreCodeChanging(value);
					this.SendPropertyChanging();
					this._ComScoreCode = value;
					this.SendPropertyChanged("ComScoreCode");
					this.OnComScoreCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The nullable int properties map to int null columns, so null round-trips as NULL instead
		/// of becoming 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebTarget", DbType="int null")]
		public System.Nullable<int> WebTarget
		{
			get
			{
				return this._WebTarget;
			}
			set
			{
				if ((this._WebTarget != value))
				{
					this.OnWebTargetChanging(value);
					this.SendPropertyChanging();
					this._WebTarget = value;
					this.SendPropertyChanged("WebTarget");
					this.OnWebTargetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllEventsRatio", DbType="int null")]
		public System.Nullable<int> AllEventsRatio
		{
			get
			{
				return this._AllEventsRatio;
			}
			set
			{
				if ((this._AllEventsRatio != value))
				{
					this.OnAllEventsRatioChanging(value);
					this.SendPropertyChanging();
					this._AllEventsRatio = value;
					this.SendPropertyChanged("AllEventsRatio");
					this.OnAllEventsRatioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAllEventsAllDivisions", DbType="bit null")]
		public System.Nullable<bool> IsAllEventsAllDivisions
		{
			get
			{
				return this._IsAllEventsAllDivisions;
			}
			set
			{
				// A bool? comparison treats null as distinct from false, so setting null where
				// false was stored fires both events and both hooks.
				if ((this._IsAllEventsAllDivisions != value))
				{
					this.OnIsAllEventsAllDivisionsChanging(value);
					this.SendPropertyChanging();
					this._IsAllEventsAllDivisions = value;
					this.SendPropertyChanged("IsAllEventsAllDivisions");
					this.OnIsAllEventsAllDivisionsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsJnrAdultMixed", DbType="bit null")]
		public System.Nullable<bool> IsJnrAdultMixed
		{
			get
			{
				return this._IsJnrAdultMixed;
			}
			set
			{
				if ((this._IsJnrAdultMixed != value))
				{
					this.OnIsJnrAdultMixedChanging(value);
					this.SendPropertyChanging();
					this._IsJnrAdultMixed = value;
					this.SendPropertyChanged("IsJnrAdultMixed");
					this.OnIsJnrAdultMixedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSnrAdultMixed", DbType="bit null")]
		public System.Nullable<bool> IsSnrAdultMixed
		{
			get
			{
				return this._IsSnrAdultMixed;
			}
			set
			{
				if ((this._IsSnrAdultMixed != value))
				{
					this.OnIsSnrAdultMixedChanging(value);
					this.SendPropertyChanging();
					this._IsSnrAdultMixed = value;
					this.SendPropertyChanged("IsSnrAdultMixed");
					this.OnIsSnrAdultMixedChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike StartDate this date is nullable, so leaving it unset stores NULL rather than a
		/// default date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AvgCutoffDate", DbType="datetime null")]
		public System.Nullable<System.DateTime> AvgCutoffDate
		{
			get
			{
				return this._AvgCutoffDate;
			}
			set
			{
				if ((this._AvgCutoffDate != value))
				{
					this.OnAvgCutoffDateChanging(value);
					this.SendPropertyChanging();
					this._AvgCutoffDate = value;
					this.SendPropertyChanged("AvgCutoffDate");
					this.OnAvgCutoffDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AvgCutoffGames", DbType="int null")]
		public System.Nullable<int> AvgCutoffGames
		{
			get
			{
				return this._AvgCutoffGames;
			}
			set
			{
				// Same lifted comparison as the other int? properties: 0 and null are different,
				// so replacing null with 0 is reported as a change.
				if ((this._AvgCutoffGames != value))
				{
					this.OnAvgCutoffGamesChanging(value);
					this.SendPropertyChanging();
					this._AvgCutoffGames = value;
					this.SendPropertyChanged("AvgCutoffGames");
					this.OnAvgCutoffGamesChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised by every setter before its field changes, always with the shared empty-name
		/// argument, so handlers can only react to some change being about to happen.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised by every setter after its field changes, with the property's name, so handlers
		/// can reread just that property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how the pre-change notice is sent; every setter
		/// calls it, so an override affects all properties at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// The event is raised only when at least one handler is attached; with none, the
			// setter still writes the field and calls both hooks.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Takes the name the setter passes in; the base version does not check that it matches a
		/// real property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new argument object is built for each call because
				// each one carries a different property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
