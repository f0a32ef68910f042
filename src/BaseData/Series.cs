/*
 * Maps one row of the Series table for LINQ to SQL: a bowler's three scores and a total for one
 * entry, plus position, check-in state and a last web sync time. SeriesId is generated by the
 * database, while BowlerId and EntryNumber are foreign keys mirrored by the Bowler and Entry
 * references, and SeriesPayments is a single payment row linked back to this series. Each scalar
 * setter does nothing when the value is unchanged; otherwise it calls the OnXChanging hook, raises
 * PropertyChanging, writes the field, raises PropertyChanged and calls OnXChanged, in that order.
 * The reference setters also keep the related objects' own links to this series in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
namespace Simpler.Championships.Service.BaseData
{
	[Table]
	public partial class Series : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object serves every changing notification, since PropertyChanging here never
		/// carries a property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _SeriesId;
		private int _BowlerId;
		private int _EntryNumber;
		/// <summary>
		/// The scores and Total are nullable, so a missing value stays distinct from 0; Total is
		/// its own column and nothing in this class derives it from the three scores.
		/// </summary>
		private System.Nullable<int> _Score1;
		private System.Nullable<int> _Score2;
		private System.Nullable<int> _Score3;
		private System.Nullable<int> _Total;
		private System.Nullable<System.DateTime> _LastWebSync;
		private int _Position;
		private System.Nullable<bool> _IsCheckedIn;
		/// <summary>
		/// The three references start unassigned; while they stay that way, BowlerId and
		/// EntryNumber can still be set directly.
		/// </summary>
		private EntityRef<SeriesPayment> _SeriesPayments;
		private EntityRef<Bowler> _Bowler;
		private EntityRef<Entry> _Entry;
		partial void OnCreated();
		partial void OnSeriesIdChanging(int value);
		partial void OnSeriesIdChanged();
		partial void OnBowlerIdChanging(int value);
		partial void OnBowlerIdChanged();
		partial void OnEntryNumberChanging(int value);
		partial void OnEntryNumberChanged();
		partial void OnScore1Changing(System.Nullable<int> value);
		partial void OnScore1Changed();
		partial void OnScore2Changing(System.Nullable<int> value);
		partial void OnScore2Changed();
		partial void OnScore3Changing(System.Nullable<int> value);
		partial void OnScore3Changed();
		partial void OnTotalChanging(System.Nullable<int> value);
		partial void OnTotalChanged();
		partial void OnLastWebSyncChanging(System.Nullable<System.DateTime> value);
		partial void OnLastWebSyncChanged();
		partial void OnPositionChanging(int value);
		partial void OnPositionChanged();
		partial void OnIsCheckedInChanging(System.Nullable<bool> value);
		partial void OnIsCheckedInChanged();
		/// <summary>
		/// The references are reset to their unloaded default before the OnCreated hook runs, so
		/// partial code in OnCreated sees them unassigned.
		/// </summary>
		public Series()
		{
			this._SeriesPayments = default(EntityRef<SeriesPayment>);
			this._Bowler = default(EntityRef<Bowler>);
			this._Entry = default(EntityRef<Entry>);
			OnCreated();
		}
		/// <summary>
		/// The database assigns the identity on insert, and AutoSync.OnInsert reads the new value
		/// back into this property once the insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL Identity", IsPrimaryKey=true, IsDbGenerated=true)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					this.OnSeriesIdChanging(value);
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
					this.OnSeriesIdChanged();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BowlerId", DbType="Int NOT NULL")]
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
					// Once the Bowler reference holds an entity, the raw key can no longer
					// be set; change it through Bowler or the key and reference would
					// disagree.
					if (this._Bowler.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBowlerIdChanging(value);
					this.SendPropertyChanging();
					this._BowlerId = value;
					this.SendPropertyChanged("BowlerId");
					this.OnBowlerIdChanged();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntryNumber", DbType="Int NOT NULL")]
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
					// The Entry reference guards EntryNumber the same way: once an Entry is loaded
					// or assigned, a different number is refused with an exception.
					if (this._Entry.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntryNumberChanging(value);
					this.SendPropertyChanging();
					this._EntryNumber = value;
					this.SendPropertyChanged("EntryNumber");
					this.OnEntryNumberChanged();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score1", DbType="Int")]
		public System.Nullable<int> Score1
		{
			get
			{
				return this._Score1;
			}
			set
			{
				// Nullable comparison: null to null counts as no change and raises nothing, but
				// null to 0, or 0 to null, is a change and raises both events.
				if ((this._Score1 != value))
				{
					this.OnScore1Changing(value);
					this.SendPropertyChanging();
					this._Score1 = value;
					this.SendPropertyChanged("Score1");
					this.OnScore1Changed();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score2", DbType="Int")]
		public System.Nullable<int> Score2
		{
			get
			{
				return this._Score2;
			}
			set
			{
				if ((this._Score2 != value))
				{
					this.OnScore2Changing(value);
					this.SendPropertyChanging();
					this._Score2 = value;
					this.SendPropertyChanged("Score2");
					this.OnScore2Changed();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score3", DbType="Int")]
		public System.Nullable<int> Score3
		{
			get
			{
				return this._Score3;
			}
			set
			{
				if ((this._Score3 != value))
				{
					this.OnScore3Changing(value);
					this.SendPropertyChanging();
					this._Score3 = value;
					this.SendPropertyChanged("Score3");
					this.OnScore3Changed();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Int")]
		public System.Nullable<int> Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this.OnTotalChanging(value);
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
					this.OnTotalChanged();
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
		/// <summary>
		/// Position is NOT NULL in the database and a plain int here, so unlike the scores it
		/// always has a value, 0 on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position", DbType="Int NOT NULL")]
		public int Position
		{
			get
			{
				return this._Position;
			}
			set
			{
				if ((this._Position != value))
				{
					this.OnPositionChanging(value);
					this.SendPropertyChanging();
					this._Position = value;
					this.SendPropertyChanged("Position");
					this.OnPositionChanged();
				}
			}
		}
		/// <summary>
		/// IsCheckedIn has three states, and the setter treats null, false and true as three
		/// distinct values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCheckedIn", DbType="bit NULL")]
		public System.Nullable<bool> IsCheckedIn
		{
			get
			{
				return this._IsCheckedIn;
			}
			set
			{
				if ((this._IsCheckedIn != value))
				{
					this.OnIsCheckedInChanging(value);
					this.SendPropertyChanging();
					this._IsCheckedIn = value;
					this.SendPropertyChanged("IsCheckedIn");
					this.OnIsCheckedInChanged();
				}
			}
		}
		/// <summary>
		/// Not a foreign key on this side: the payment row is the one keyed to SeriesId, so no key
		/// field here is copied, and IsUnique makes this a single object rather than a set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_SeriesPayment", Storage="_SeriesPayments", ThisKey="SeriesId", OtherKey="SeriesId", IsUnique=true, IsForeignKey=false)]
		public SeriesPayment SeriesPayments
		{
			get
			{
				return this._SeriesPayments.Entity;
			}
			set
			{
				SeriesPayment previousValue = this._SeriesPayments.Entity;
				// Runs on a real change, or on first use while the reference is unassigned, even
				// if both the old and new values are null.
				if (((previousValue != value) 
							|| (this._SeriesPayments.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This side lets go of the old payment before that payment's Series is
					// cleared, so the two objects stop pointing at each other.
					if ((previousValue != null))
					{
						this._SeriesPayments.Entity = null;
						previousValue.Series = null;
					}
					this._SeriesPayments.Entity = value;
					if ((value != null))
					{
						// The link back is made from the payment's side through its Series
						// property; no key is written here.
						value.Series = this;
					}
					this.SendPropertyChanged("SeriesPayments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Series", Storage="_Bowler", ThisKey="BowlerId", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler
		{
			get
			{
				return this._Bowler.Entity;
			}
			set
			{
				Bowler previousValue = this._Bowler.Entity;
				if (((previousValue != value) 
							|| (this._Bowler.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Bowler.Series is a collection, so the old bowler loses this series through
					// Remove and the new one gains it through Add, unlike the single
					// back-reference used for SeriesPayments.
					if ((previousValue != null))
					{
						this._Bowler.Entity = null;
						previousValue.Series.Remove(this);
					}
					this._Bowler.Entity = value;
					if ((value != null))
					{
						value.Series.Add(this);
						// Copied to the field directly, because the BowlerId setter would throw
						// now that Bowler is assigned; assigning null instead sets BowlerId to 0.
						this._BowlerId = value.BowlerId;
					}
					else
					{
						this._BowlerId = default(int);
					}
					this.SendPropertyChanged("Bowler");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entry_Series", Storage="_Entry", ThisKey="EntryNumber", OtherKey="EntryNumber", IsForeignKey=true)]
		public Entry Entry
		{
			get
			{
				return this._Entry.Entity;
			}
			set
			{
				Entry previousValue = this._Entry.Entity;
				if (((previousValue != value) 
							|| (this._Entry.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entry follows the Bowler pattern: this series is removed from the old
					// entry's Series collection, added to the new one's, and EntryNumber is copied
					// from the new entry or reset to 0.
					if ((previousValue != null))
					{
						this._Entry.Entity = null;
						previousValue.Series.Remove(this);
					}
					this._Entry.Entity = value;
					if ((value != null))
					{
						value.Series.Add(this);
						this._EntryNumber = value.EntryNumber;
					}
					else
					{
						this._EntryNumber = default(int);
					}
					this.SendPropertyChanged("Entry");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Raised before each field write, so a listener can still read the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write; reference setters report the reference's name, not the key field
		/// they also change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
