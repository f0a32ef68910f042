namespace Simpler.Championships.Service.BaseData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Entry : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EntryNumber;
		
		private int _Division;
		
		private System.Nullable<int> _Gender;
		
		private int _Size;
		
		private string _Grade;

		private System.Nullable<System.Guid> _Squad;

		private System.Nullable<int> _Bowler1;

		private System.Nullable<int> _Bowler2;

		private System.Nullable<int> _Bowler3;

		private System.Nullable<int> _Bowler4;

		private System.Nullable<int> _Bowler5;

		private System.Nullable<int> _Bowler6;

		private System.Nullable<int> _TotalScore;

		private System.Nullable<int> _Lane;

		private System.Nullable<System.DateTime> _LastWebSync;
		
		private string _Name;
		
		private EntitySet<Series> _Series;
		
		private EntitySet<TrophyQualifier> _TrophyQualifiers;

		private EntityRef<Squad> _Squad1;

		private EntityRef<Bowler> _Bowler01;

		private EntityRef<Bowler> _Bowler02;

		private EntityRef<Bowler> _Bowler03;

		private EntityRef<Bowler> _Bowler04;

		private EntityRef<Bowler> _Bowler05;

		private EntityRef<Bowler> _Bowler06;

    public Entry()
    {
			this._Series = new EntitySet<Series>(new Action<Series>(this.attach_Series), new Action<Series>(this.detach_Series));
			this._TrophyQualifiers = new EntitySet<TrophyQualifier>(new Action<TrophyQualifier>(this.attach_TrophyQualifiers), new Action<TrophyQualifier>(this.detach_TrophyQualifiers));
      this._Squad1 = default(EntityRef<Squad>);
      this._Bowler01 = default(EntityRef<Bowler>);
      this._Bowler02 = default(EntityRef<Bowler>);
      this._Bowler03 = default(EntityRef<Bowler>);
      this._Bowler04 = default(EntityRef<Bowler>);
      this._Bowler05 = default(EntityRef<Bowler>);
      this._Bowler06 = default(EntityRef<Bowler>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntryNumber", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int EntryNumber
		{
			get
			{
				return this._EntryNumber;
			}
      set
			{
        if ((this._EntryNumber != value))
        {
          this.SendPropertyChanging();
					this._EntryNumber = value;
					this.SendPropertyChanged("EntryNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Division", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="Int")]
		public System.Nullable<int> Gender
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="Int NOT NULL")]
		public int Size
		{
			get
			{
				return this._Size;
			}
      set
			{
        if ((this._Size != value))
        {
          this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Grade", DbType="nvarchar(1)")]
		public string Grade
		{
			get
			{
				return this._Grade;
			}
      set
			{
        if ((this._Grade != value))
        {
          this.SendPropertyChanging();
					this._Grade = value;
					this.SendPropertyChanged("Grade");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Squad", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Squad
		{
			get
			{
				return this._Squad;
			}
			set
			{
				if ((this._Squad != value))
				{
					if (this._Squad1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Squad = value;
					this.SendPropertyChanged("Squad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler1", DbType="int null")]
		public System.Nullable<int> Bowler1
		{
			get
			{
				return this._Bowler1;
			}
			set
			{
				if ((this._Bowler1 != value))
				{
					if (this._Bowler01.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler1 = value;
					this.SendPropertyChanged("Bowler1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler2", DbType="int null")]
		public System.Nullable<int> Bowler2
		{
			get
			{
				return this._Bowler2;
			}
			set
			{
				if ((this._Bowler2 != value))
				{
					if (this._Bowler02.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler2 = value;
					this.SendPropertyChanged("Bowler2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler3", DbType="int null")]
		public System.Nullable<int> Bowler3
		{
			get
			{
				return this._Bowler3;
			}
			set
			{
				if ((this._Bowler3 != value))
				{
					if (this._Bowler03.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler3 = value;
					this.SendPropertyChanged("Bowler3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler4", DbType="int null")]
		public System.Nullable<int> Bowler4
		{
			get
			{
				return this._Bowler4;
			}
			set
			{
				if ((this._Bowler4 != value))
				{
					if (this._Bowler04.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler4 = value;
					this.SendPropertyChanged("Bowler4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler5", DbType="int null")]
		public System.Nullable<int> Bowler5
		{
			get
			{
				return this._Bowler5;
			}
			set
			{
				if ((this._Bowler5 != value))
				{
					if (this._Bowler05.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler5 = value;
					this.SendPropertyChanged("Bowler5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bowler6", DbType="int null")]
		public System.Nullable<int> Bowler6
		{
			get
			{
				return this._Bowler6;
			}
			set
			{
				if ((this._Bowler6 != value))
				{
					if (this._Bowler06.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Bowler6 = value;
					this.SendPropertyChanged("Bowler6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalScore", DbType="Int")]
		public System.Nullable<int> TotalScore
		{
			get
			{
				return this._TotalScore;
			}
      set
			{
        if ((this._TotalScore != value))
        {
          this.SendPropertyChanging();
					this._TotalScore = value;
					this.SendPropertyChanged("TotalScore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lane", DbType="Int")]
		public System.Nullable<int> Lane
		{
			get
			{
				return this._Lane;
			}
      set
			{
        if ((this._Lane != value))
        {
          this.SendPropertyChanging();
					this._Lane = value;
					this.SendPropertyChanged("Lane");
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
					this.SendPropertyChanging();
					this._LastWebSync = value;
					this.SendPropertyChanged("LastWebSync");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="nvarchar(100)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
      set
			{
        if ((this._Name != value))
        {
          this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entry_Series", Storage="_Series", ThisKey="EntryNumber", OtherKey="EntryNumber")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entry_TrophyQualifier", Storage="_TrophyQualifiers", ThisKey="EntryNumber", OtherKey="EntryNumber")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Squad_Entry", Storage="_Squad1", ThisKey="Squad", OtherKey="SquadGuid", IsForeignKey=true)]
		public Squad Squad1
		{
			get
			{
				return this._Squad1.Entity;
			}
			set
			{
				Squad previousValue = this._Squad1.Entity;
				if (((previousValue != value) 
							|| (this._Squad1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Squad1.Entity = null;
						previousValue.Entries.Remove(this);
					}
					this._Squad1.Entity = value;
					if ((value != null))
					{
						value.Entries.Add(this);
						this._Squad = value.SquadGuid;
					}
					else
					{
						this._Squad = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Squad1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry", Storage="_Bowler01", ThisKey="Bowler1", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler01
		{
			get
			{
				return this._Bowler01.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler01.Entity;
				if (((previousValue != value) 
							|| (this._Bowler01.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler01.Entity = null;
						previousValue.Entries.Remove(this);
					}
					this._Bowler01.Entity = value;
					if ((value != null))
					{
						value.Entries.Add(this);
						this._Bowler1 = value.BowlerId;
					}
					else
					{
						this._Bowler1 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler01");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry1", Storage="_Bowler02", ThisKey="Bowler2", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler02
		{
			get
			{
				return this._Bowler02.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler02.Entity;
				if (((previousValue != value) 
							|| (this._Bowler02.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler02.Entity = null;
						previousValue.Entries1.Remove(this);
					}
					this._Bowler02.Entity = value;
					if ((value != null))
					{
						value.Entries1.Add(this);
						this._Bowler2 = value.BowlerId;
					}
					else
					{
						this._Bowler2 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler02");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry2", Storage="_Bowler03", ThisKey="Bowler3", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler03
		{
			get
			{
				return this._Bowler03.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler03.Entity;
				if (((previousValue != value) 
							|| (this._Bowler03.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler03.Entity = null;
						previousValue.Entries2.Remove(this);
					}
					this._Bowler03.Entity = value;
					if ((value != null))
					{
						value.Entries2.Add(this);
						this._Bowler3 = value.BowlerId;
					}
					else
					{
						this._Bowler3 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler03");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry3", Storage="_Bowler04", ThisKey="Bowler4", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler04
		{
			get
			{
				return this._Bowler04.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler04.Entity;
				if (((previousValue != value) 
							|| (this._Bowler04.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler04.Entity = null;
						previousValue.Entries3.Remove(this);
					}
					this._Bowler04.Entity = value;
					if ((value != null))
					{
						value.Entries3.Add(this);
						this._Bowler4 = value.BowlerId;
					}
					else
					{
						this._Bowler4 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler04");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry4", Storage="_Bowler05", ThisKey="Bowler5", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler05
		{
			get
			{
				return this._Bowler05.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler05.Entity;
				if (((previousValue != value) 
							|| (this._Bowler05.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler05.Entity = null;
						previousValue.Entries4.Remove(this);
					}
					this._Bowler05.Entity = value;
					if ((value != null))
					{
						value.Entries4.Add(this);
						this._Bowler5 = value.BowlerId;
					}
					else
					{
						this._Bowler5 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler05");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Entry5", Storage="_Bowler06", ThisKey="Bowler6", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler06
		{
			get
			{
				return this._Bowler06.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler06.Entity;
				if (((previousValue != value) 
							|| (this._Bowler06.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Bowler06.Entity = null;
						previousValue.Entries5.Remove(this);
					}
					this._Bowler06.Entity = value;
					if ((value != null))
					{
						value.Entries5.Add(this);
						this._Bowler6 = value.BowlerId;
					}
					else
					{
						this._Bowler6 = default(Nullable<int>);
					}
					this.SendPropertyChanged("Bowler06");
				}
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Series(Series entity)
		{
			this.SendPropertyChanging();
			entity.Entry = this;
		}
		
		private void detach_Series(Series entity)
		{
			this.SendPropertyChanging();
			entity.Entry = null;
		}
		
		private void attach_TrophyQualifiers(TrophyQualifier entity)
		{
			this.SendPropertyChanging();
			entity.Entry = this;
		}
		
		private void detach_TrophyQualifiers(TrophyQualifier entity)
		{
			this.SendPropertyChanging();
			entity.Entry = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Grading : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Division;
		
		private int _Gender;
		
		private int _Size;
		
		private System.Nullable<int> _Open;
		
		private System.Nullable<int> _Classic;
		
		private System.Nullable<int> _A;
		
		private System.Nullable<int> _B;
		
		private System.Nullable<int> _C;
		
		private System.Nullable<int> _D;
		
		private System.Nullable<int> _E;
		
		private System.Nullable<int> _F;

		private System.Nullable<System.DateTime> _LastWebSync;

    public Grading()
    {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Division", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Size
		{
			get
			{
				return this._Size;
			}
      set
			{
        if ((this._Size != value))
        {
          this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Open", DbType="Int")]
		public System.Nullable<int> Open
		{
			get
			{
				return this._Open;
			}
      set
			{
        if ((this._Open != value))
        {
          this.SendPropertyChanging();
					this._Open = value;
					this.SendPropertyChanged("Open");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Classic", DbType="Int")]
		public System.Nullable<int> Classic
		{
			get
			{
				return this._Classic;
			}
      set
			{
        if ((this._Classic != value))
        {
          this.SendPropertyChanging();
					this._Classic = value;
					this.SendPropertyChanged("Classic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_A", DbType="Int")]
		public System.Nullable<int> A
		{
			get
			{
				return this._A;
			}
      set
			{
        if ((this._A != value))
        {
          this.SendPropertyChanging();
					this._A = value;
					this.SendPropertyChanged("A");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_B", DbType="Int")]
		public System.Nullable<int> B
		{
			get
			{
				return this._B;
			}
      set
			{
        if ((this._B != value))
        {
          this.SendPropertyChanging();
					this._B = value;
					this.SendPropertyChanged("B");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C", DbType="Int")]
		public System.Nullable<int> C
		{
			get
			{
				return this._C;
			}
      set
			{
        if ((this._C != value))
        {
          this.SendPropertyChanging();
					this._C = value;
					this.SendPropertyChanged("C");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_D", DbType="Int")]
		public System.Nullable<int> D
		{
			get
			{
				return this._D;
			}
      set
			{
        if ((this._D != value))
        {
          this.SendPropertyChanging();
					this._D = value;
					this.SendPropertyChanged("D");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_E", DbType="Int")]
		public System.Nullable<int> E
		{
			get
			{
				return this._E;
			}
      set
			{
        if ((this._E != value))
        {
          this.SendPropertyChanging();
					this._E = value;
					this.SendPropertyChanged("E");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_F", DbType="Int")]
		public System.Nullable<int> F
		{
			get
			{
				return this._F;
			}
      set
			{
        if ((this._F != value))
        {
          this.SendPropertyChanging();
					this._F = value;
					this.SendPropertyChanged("F");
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
					this.SendPropertyChanging();
					this._LastWebSync = value;
					this.SendPropertyChanged("LastWebSync");
				}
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
