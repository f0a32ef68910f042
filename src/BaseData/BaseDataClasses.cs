/*
 * Maps the championship database onto objects for LINQ to SQL. ChampionshipDb is the DataContext,
 * and each of its properties hands back the typed table for one mapped entity class. Bowler is one
 * of those entities. Its column properties store values in private fields, and its association
 * properties keep related entries, series, payments, qualifiers and its group linked both ways.
 * Each setter raises PropertyChanging before it stores a new value and PropertyChanged after it,
 * so the context's change tracker sees every edit before SubmitChanges. The collection callbacks
 * keep the child's back reference in step with the collection it is added to or removed from.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.Linq.Expressions;



namespace Simpler.Championships.Service.BaseData
{
    /// <summary>
    /// Database name that DataContext falls back on when the connection does not name a database,
    /// and the name CreateDatabase would use.
    /// </summary>
    [Database(Name = "blankchampionship")]
    public class ChampionshipDb : DataContext
    {
        /// <summary>
        /// Shared by every context built through the first two constructors, so the
        /// attribute-derived model is built once rather than for each new context.
        /// </summary>
        static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Accepts either a connection string or a database file path, as DataContext does.
        /// </summary>
        public ChampionshipDb(string connection) :
                base(connection, mappingSource)
        {
        }
        public ChampionshipDb(IDbConnection connection) :
                base(connection, mappingSource)
        {
        }
        /// <summary>
        /// The mappingSource parameter shadows the static field, so the caller's mapping is used in
        /// place of the attribute mapping.
        /// </summary>
        public ChampionshipDb(string connection, MappingSource mappingSource) :
                base(connection, mappingSource)
        {
        }
        public ChampionshipDb(IDbConnection connection, MappingSource mappingSource) :
                base(connection, mappingSource)
        {
        }
        /// <summary>
        /// GetTable returns the same Table instance on each call within one context, so queries and
        /// pending inserts made through this property share its change tracking.
        /// </summary>
        public Table<Bowler> Bowler
        {
            get
            {
                return this.GetTable<Bowler>();
            }
        }
        public Table<Configuration> Configuration
        {
            get
            {
                return this.GetTable<Configuration>();
            }
        }
        public Table<Entry> Entry
        {
            get
            {
                return this.GetTable<Entry>();
            }
        }
        public Table<Grading> Grading
        {
            get
            {
                return this.GetTable<Grading>();
            }
        }
        public Table<Series> Series
        {
            get
            {
                return this.GetTable<Series>();
            }
        }
        public Table<Squad> Squad
        {
            get
            {
                return this.GetTable<Squad>();
            }
        }
        public Table<BowlerGroup> BowlerGroups
        {
            get
            {
                return this.GetTable<BowlerGroup>();
            }
        }
        public Table<BowlerManagementGroup> BowlerManagementGroups
        {
            get
            {
                return this.GetTable<BowlerManagementGroup>();
            }
        }
        public Table<Payment> Payments
        {
            get
            {
                return this.GetTable<Payment>();
            }
        }
        public Table<TrophyEvent> TrophyEvents
        {
            get
            {
                return this.GetTable<TrophyEvent>();
            }
        }
        public Table<TrophyEventDivision> TrophyEventDivisions
        {
            get
            {
                return this.GetTable<TrophyEventDivision>();
            }
        }
        public Table<TrophyQualifier> TrophyQualifiers
        {
            get
            {
                return this.GetTable<TrophyQualifier>();
            }
        }
        public Table<Record> Records
        {
            get
            {
                return this.GetTable<Record>();
            }
        }
        public Table<PrizeDistribution> PrizeDistributions
        {
            get
            {
                return this.GetTable<PrizeDistribution>();
            }
        }
        public Table<QualifierPayment> QualifierPayments
        {
            get
            {
                return this.GetTable<QualifierPayment>();
            }
        }
        public Table<SeriesPayment> SeriesPayments
        {
            get
            {
                return this.GetTable<SeriesPayment>();
            }
        }
        public Table<GradeOverride> GradeOverrides
        {
            get
            {
                return this.GetTable<GradeOverride>();
            }
        }
        public Table<FrameData> FrameDatas
        {
            get
            {
                return this.GetTable<FrameData>();
            }
        }
    }

    #region Tables

    /// <summary>
    /// With no Name given, the mapped table name is the class name, Bowler.
    /// </summary>
    [Table]
    public class Bowler : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanging is raised with an empty property name, meaning any property may change,
        /// so one instance is reused rather than allocated on every set.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #region Private Fields
        private string _Surname;

        private string _Firstname;

        private int _Average;

        private int _Division;

        private int _Gender;

        private string _MemberNumber;

        private string _CardData;

        private Nullable<DateTime> _LastWebSync;

        private string _Zone;

        private int _BowlerId;

        private string _EmailAddress;

        private string _ContactPhone;

        private string _PayoutBSB;

        private string _PayoutAccount;

        private Nullable<int> _AttendedYears;

        private Nullable<int> _TprAverage;

        private Nullable<int> _TprVariance;

        private Nullable<bool> _TprIsVerified;

        private string _TprLeagueData;

        /// <summary>
        /// One set for each of the six bowler slots on Entry. An entry appears in the set that
        /// matches the slot this bowler fills, for example Entries3 when the bowler is in slot 4.
        /// </summary>
        private EntitySet<Entry> _Entries;

        private EntitySet<Entry> _Entries1;

        private EntitySet<Entry> _Entries2;

        private EntitySet<Entry> _Entries3;

        private EntitySet<Entry> _Entries4;

        private EntitySet<Entry> _Entries5;

        private EntitySet<Series> _Series;

        /// <summary>
        /// Single optional group for this bowler. It holds no entity until it is loaded or
        /// assigned.
        /// </summary>
        private EntityRef<BowlerGroup> _BowlerGroups;

        private EntitySet<Payment> _Payments;

        private EntitySet<TrophyQualifier> _TrophyQualifiers;
        #endregion

        /// <summary>
        /// Every collection is built with attach and detach callbacks, so adding a child to a set
        /// also points the child back at this bowler, and removing it clears that pointer.
        /// </summary>
        public Bowler()
        {
            this._Entries = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries), new Action<Entry>(this.detach_Entries));
            this._Entries1 = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries1), new Action<Entry>(this.detach_Entries1));
            this._Entries2 = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries2), new Action<Entry>(this.detach_Entries2));
            this._Entries3 = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries3), new Action<Entry>(this.detach_Entries3));
            this._Entries4 = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries4), new Action<Entry>(this.detach_Entries4));
            this._Entries5 = new EntitySet<Entry>(new Action<Entry>(this.attach_Entries5), new Action<Entry>(this.detach_Entries5));
            this._Series = new EntitySet<Series>(new Action<Series>(this.attach_Series), new Action<Series>(this.detach_Series));
            // A default EntityRef reports HasLoadedOrAssignedValue as false. The BowlerGroups
            // setter relies on this to accept its first assignment even when that assignment is
            // null.
            this._BowlerGroups = default(EntityRef<BowlerGroup>);
            this._Payments = new EntitySet<Payment>(new Action<Payment>(this.attach_Payments), new Action<Payment>(this.detach_Payments));
            this._TrophyQualifiers = new EntitySet<TrophyQualifier>(new Action<TrophyQualifier>(this.attach_TrophyQualifiers), new Action<TrophyQualifier>(this.detach_TrophyQualifiers));
        }

        /// <summary>
        /// Every column setter follows the same steps: compare, raise PropertyChanging, store, then
        /// raise PropertyChanged. The changing event must come before the store because the tracker
        /// copies the original values when it first hears of a change.
        /// </summary>
        [Column(Storage = "_Surname", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Surname
        {
            get
            {
                return this._Surname;
            }
            set
            {
                // String != compares values, so setting the same text again raises no events and
                // leaves the entity unchanged for SubmitChanges.
                if ((this._Surname != value))
                {
                    this.SendPropertyChanging();
                    this._Surname = value;
                    this.SendPropertyChanged("Surname");
                }
            }
        }

        [Column(Storage = "_Firstname", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Firstname
        {
            get
            {
                return this._Firstname;
            }
            set
            {
                if ((this._Firstname != value))
                {
                    this.SendPropertyChanging();
                    this._Firstname = value;
                    this.SendPropertyChanged("Firstname");
                }
            }
        }

        /// <summary>
        /// NOT NULL int, so a new bowler that is never assigned an average is inserted with 0.
        /// </summary>
        [Column(Storage = "_Average", DbType = "Int NOT NULL")]
        public int Average
        {
            get
            {
                return this._Average;
            }
            set
            {
                if ((this._Average != value))
                {
                    this.SendPropertyChanging();
                    this._Average = value;
                    this.SendPropertyChanged("Average");
                }
            }
        }

        [Column(Storage = "_Division", DbType = "Int NOT NULL")]
        public int Division
        {
            get
            {
                return this._Division;
            }
            set
            {
                if ((this._Division != value))
                {
                    this.SendPropertyChanging();
                    this._Division = value;
                    this.SendPropertyChanged("Division");
                }
            }
        }

        [Column(Storage = "_Gender", DbType = "Int NOT NULL")]
        public int Gender
        {
            get
            {
                return this._Gender;
            }
            set
            {
                if ((this._Gender != value))
                {
                    this.SendPropertyChanging();
                    this._Gender = value;
                    this.SendPropertyChanged("Gender");
                }
            }
        }

        /// <summary>
        /// Unlike Surname and Firstname, this column and the ones after it allow nulls, so a null
        /// string is stored as NULL.
        /// </summary>
        [Column(Storage = "_MemberNumber", DbType = "NVarChar(24) ")]
        public string MemberNumber
        {
            get
            {
                return this._MemberNumber;
            }
            set
            {
                if ((this._MemberNumber != value))
                {
                    this.SendPropertyChanging();
                    this._MemberNumber = value;
                    this.SendPropertyChanged("MemberNumber");
                }
            }
        }

        [Column(Storage = "_CardData", DbType = "NVarChar(100)")]
        public string CardData
        {
            get
            {
                return this._CardData;
            }
            set
            {
                if ((this._CardData != value))
                {
                    this.SendPropertyChanging();
                    this._CardData = value;
                    this.SendPropertyChanged("CardData");
                }
            }
        }

        /// <summary>
        /// The lifted != treats two nulls as equal and a null against a value as unequal, so
        /// clearing a set value still raises the events.
        /// </summary>
        [Column(Storage = "_LastWebSync", DbType = "DateTime")]
        public Nullable<DateTime> LastWebSync
        {
            get
            {
                return this._LastWebSync;
            }
            set
            {
                if ((this._LastWebSync != value))
                {
                    this.SendPropertyChanging();
                    this._LastWebSync = value;
                    this.SendPropertyChanged("LastWebSync");
                }
            }
        }

        [Column(Storage = "_Zone", DbType = "NVarChar(10) ")]
        public string Zone
        {
            get
            {
                return this._Zone;
            }
            set
            {
                if ((this._Zone != value))
                {
                    this.SendPropertyChanging();
                    this._Zone = value;
                    this.SendPropertyChanged("Zone");
                }
            }
        }

        /// <summary>
        /// The database generates this key. It stays 0 on a new bowler until SubmitChanges inserts
        /// the row, and AutoSync.OnInsert then reads the generated value back. The associations
        /// below all join on this value.
        /// </summary>
        [Column(Storage = "_BowlerId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int BowlerId
        {
            get
            {
                return this._BowlerId;
            }
            set
            {
                if ((this._BowlerId != value))
                {
                    this.SendPropertyChanging();
                    this._BowlerId = value;
                    this.SendPropertyChanged("BowlerId");
                }
            }
        }

        [Column(Storage = "_EmailAddress", DbType = "NVarChar(100)")]
        public string EmailAddress
        {
            get
            {
                return this._EmailAddress;
            }
            set
            {
                if ((this._EmailAddress != value))
                {
                    this.SendPropertyChanging();
                    this._EmailAddress = value;
                    this.SendPropertyChanged("EmailAddress");
                }
            }
        }

        [Column(Storage = "_ContactPhone", DbType = "NVarChar(100)")]
        public string ContactPhone
        {
            get
            {
                return this._ContactPhone;
            }
            set
            {
                if ((this._ContactPhone != value))
                {
                    this.SendPropertyChanging();
                    this._ContactPhone = value;
                    this.SendPropertyChanged("ContactPhone");
                }
            }
        }

        [Column(Storage = "_PayoutBSB", DbType = "NVARCHAR(6)")]
        public string PayoutBSB
        {
            get
            {
                return this._PayoutBSB;
            }
            set
            {
                if ((this._PayoutBSB != value))
                {
                    this.SendPropertyChanging();
                    this._PayoutBSB = value;
                    this.SendPropertyChanged("PayoutBSB");
                }
            }
        }

        [Column(Storage = "_PayoutAccount", DbType = "NVARCHAR(10)")]
        public string PayoutAccount
        {
            get
            {
                return this._PayoutAccount;
            }
            set
            {
                if ((this._PayoutAccount != value))
                {
                    this.SendPropertyChanging();
                    this._PayoutAccount = value;
                    this.SendPropertyChanged("PayoutAccount");
                }
            }
        }

        /// <summary>
        /// Nullable, so a bowler with no recorded value holds null rather than 0.
        /// </summary>
        [Column(Storage = "_AttendedYears", DbType = "Int")]
        public Nullable<int> AttendedYears
        {
            get
            {
                return this._AttendedYears;
            }
            set
            {
                if ((this._AttendedYears != value))
                {
                    this.SendPropertyChanging();
                    this._AttendedYears = value;
                    this.SendPropertyChanged("AttendedYears");
                }
            }
        }

        /// <summary>
        /// The Tpr columns below are all nullable, so null means no value is recorded.
        /// </summary>
        [Column(Storage = "_TprAverage", DbType = "int null")]
        public Nullable<int> TprAverage
        {
            get
            {
                return this._TprAverage;
            }
            set
            {
                if ((this._TprAverage != value))
                {
                    this.SendPropertyChanging();
                    this._TprAverage = value;
                    this.SendPropertyChanged("TprAverage");
                }
            }
        }

        [Column(Storage = "_TprVariance", DbType = "int null")]
        public Nullable<int> TprVariance
        {
            get
            {
                return this._TprVariance;
            }
            set
            {
                if ((this._TprVariance != value))
                {
                    this.SendPropertyChanging();
                    this._TprVariance = value;
                    this.SendPropertyChanged("TprVariance");
                }
            }
        }

        [Column(Storage = "_TprIsVerified", DbType = "bit NULL")]
        public Nullable<bool> TprIsVerified
        {
            get
            {
                return this._TprIsVerified;
            }
            set
            {
                if ((this._TprIsVerified != value))
                {
                    this.SendPropertyChanging();
                    this._TprIsVerified = value;
                    this.SendPropertyChanged("TprIsVerified");
                }
            }
        }

        [Column(Storage = "_TprLeagueData", DbType = "nvarchar(500) null")]
        public string TprLeagueData
        {
            get
            {
                return this._TprLeagueData;
            }
            set
            {
                if ((this._TprLeagueData != value))
                {
                    this.SendPropertyChanging();
                    this._TprLeagueData = value;
                    this.SendPropertyChanged("TprLeagueData");
                }
            }
        }

        /// <summary>
        /// The foreign key column on Entry is Bowler1 through Bowler6, while the navigation
        /// properties that the attach callbacks set are Bowler01 through Bowler06. Entries pairs
        /// with Bowler1 and Bowler01, and Entries5 pairs with Bowler6 and Bowler06.
        /// </summary>
        [Association(Name = "Bowler_Entry", Storage = "_Entries", ThisKey = "BowlerId", OtherKey = "Bowler1")]
        public EntitySet<Entry> Entries
        {
            get
            {
                return this._Entries;
            }
            set
            {
                // Assign replaces the contents of the set. Detach runs for each entry that is
                // dropped and attach runs for each one that is added, so back references follow
                // the new contents.
                this._Entries.Assign(value);
            }
        }

        [Association(Name = "Bowler_Entry1", Storage = "_Entries1", ThisKey = "BowlerId", OtherKey = "Bowler2")]
        public EntitySet<Entry> Entries1
        {
            get
            {
                return this._Entries1;
            }
            set
            {
                this._Entries1.Assign(value);
            }
        }

        [Association(Name = "Bowler_Entry2", Storage = "_Entries2", ThisKey = "BowlerId", OtherKey = "Bowler3")]
        public EntitySet<Entry> Entries2
        {
            get
            {
                return this._Entries2;
            }
            set
            {
                this._Entries2.Assign(value);
            }
        }

        [Association(Name = "Bowler_Entry3", Storage = "_Entries3", ThisKey = "BowlerId", OtherKey = "Bowler4")]
        public EntitySet<Entry> Entries3
        {
            get
            {
                return this._Entries3;
            }
            set
            {
                this._Entries3.Assign(value);
            }
        }

        [Association(Name = "Bowler_Entry4", Storage = "_Entries4", ThisKey = "BowlerId", OtherKey = "Bowler5")]
        public EntitySet<Entry> Entries4
        {
            get
            {
                return this._Entries4;
            }
            set
            {
                this._Entries4.Assign(value);
            }
        }

        [Association(Name = "Bowler_Entry5", Storage = "_Entries5", ThisKey = "BowlerId", OtherKey = "Bowler6")]
        public EntitySet<Entry> Entries5
        {
            get
            {
                return this._Entries5;
            }
            set
            {
                this._Entries5.Assign(value);
            }
        }

        /// <summary>
        /// Here both ends join on a column named BowlerId, so a series row belongs to exactly one
        /// bowler.
        /// </summary>
        [Association(Name = "Bowler_Series", Storage = "_Series", ThisKey = "BowlerId", OtherKey = "BowlerId")]
        public EntitySet<Series> Series
        {
            get
            {
                return this._Series;
            }
            set
            {
                this._Series.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey is false, so the key column lives in BowlerGroup.BowlerId and not on
        /// Bowler. IsUnique limits a bowler to at most one group row.
        /// </summary>
        [Association(Name = "Bowler_BowlerGroup", Storage = "_BowlerGroups", ThisKey = "BowlerId", OtherKey = "BowlerId", IsUnique = true, IsForeignKey = false)]
        public BowlerGroup BowlerGroups
        {
            get
            {
                return this._BowlerGroups.Entity;
            }
            set
            {
                // Reading Entity first loads any deferred group, so previousValue is the group
                // currently linked.
                BowlerGroup previousValue = this._BowlerGroups.Entity;
                // An unloaded reference always proceeds, so assigning null to it still records an
                // explicit assignment.
                if (((previousValue != value)
                            || (this._BowlerGroups.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The old group's link is broken on both sides before the new one is set, so a
                    // group never stays pointing at a bowler that no longer references it.
                    if ((previousValue != null))
                    {
                        this._BowlerGroups.Entity = null;
                        previousValue.Bowler = null;
                    }
                    this._BowlerGroups.Entity = value;
                    // Setting the new group's Bowler completes the one-to-one link. Assigning null
                    // just leaves the bowler without a group.
                    if ((value != null))
                    {
                        value.Bowler = this;
                    }
                    this.SendPropertyChanged("BowlerGroups");
                }
            }
        }

        [Association(Name = "Bowler_Payment", Storage = "_Payments", ThisKey = "BowlerId", OtherKey = "BowlerId")]
        public EntitySet<Payment> Payments
        {
            get
            {
                return this._Payments;
            }
            set
            {
                this._Payments.Assign(value);
            }
        }

        [Association(Name = "Bowler_TrophyQualifier", Storage = "_TrophyQualifiers", ThisKey = "BowlerId", OtherKey = "BowlerId")]
        public EntitySet<TrophyQualifier> TrophyQualifiers
        {
            get
            {
                return this._TrophyQualifiers;
            }
            set
            {
                this._TrophyQualifiers.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subscribers exist only while a change tracker or another listener is attached. Otherwise
        /// the event is null and nothing is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object is built for each call because it carries the property name. Changing,
        /// by contrast, reuses the shared empty-name args.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an entry is added to Entries. It raises changing on this bowler and then makes
        /// the bowler the entry's first-slot bowler.
        /// </summary>
        private void attach_Entries(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler01 = this;
        }

        /// <summary>
        /// Runs when an entry leaves Entries and clears the entry's first-slot bowler. The other
        /// detach callbacks clear their own slot in the same way.
        /// </summary>
        private void detach_Entries(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler01 = null;
        }

        /// <summary>
        /// The remaining attach callbacks follow the same pattern, each writing the bowler into the
        /// slot its set maps to, such as Entries1 to Bowler02.
        /// </summary>
        private void attach_Entries1(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler02 = this;
        }

        private void detach_Entries1(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler02 = null;
        }

        private void attach_Entries2(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler03 = this;
        }

        private void detach_Entries2(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler03 = null;
        }

        private void attach_Entries3(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler04 = this;
        }

        private void detach_Entries3(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler04 = null;
        }

        private void attach_Entries4(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler05 = this;
        }

        private void detach_Entries4(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler05 = null;
        }

        private void attach_Entries5(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler06 = this;
        }

        private void detach_Entries5(Entry entity)
        {
            this.SendPropertyChanging();
            entity.Bowler06 = null;
        }

        /// <summary>
        /// Series, payments and trophy qualifiers each hold a single Bowler reference, so attach
        /// sets it to this bowler and detach sets it to null.
        /// </summary>
        private void attach_Series(Series entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = this;
        }

        private void detach_Series(Series entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = null;
        }

        private void attach_Payments(Payment entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = this;
        }

        private void detach_Payments(Payment entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = null;
        }

        private void attach_TrophyQualifiers(TrophyQualifier entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = this;
        }

        private void detach_TrophyQualifiers(TrophyQualifier entity)
        {
            this.SendPropertyChanging();
            entity.Bowler = null;
        }
    }
    #endregion
}
