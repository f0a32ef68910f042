/*
 * Maps one row of the BowlerGroups table for LINQ to SQL, linking a Bowler to a
 * BowlerManagementGroup with an access level. GroupId and BowlerId together form the primary key,
 * and each is also the foreign key behind one of the two reference properties. Every setter raises
 * PropertyChanging before it writes and PropertyChanged after, which lets a DataContext track
 * edits. The reference setters keep the raw key fields and the other entity's back-reference in
 * step with the object assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
namespace Simpler.Championships.Service.BaseData
{
	[Table(Name="BowlerGroups")]
	public partial class BowlerGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance: the changing event never names the property, so one
		/// empty-named args object is reused.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _GroupId;
		
		private int _BowlerId;
		
		private int _AccessLevel;
		
		/// <summary>
		/// Both references start unassigned, and only while they stay unassigned can GroupId and
		/// BowlerId be set as raw numbers.
		/// </summary>
		private EntityRef<BowlerManagementGroup> _BowlerManagementGroup;
		
		private EntityRef<Bowler> _Bowler;
		
		partial void OnCreated();
		partial void OnGroupIdChanging(int value);
		partial void OnGroupIdChanged();
		partial void OnBowlerIdChanging(int value);
		partial void OnBowlerIdChanged();
		partial void OnAccessLevelChanging(int value);
		partial void OnAccessLevelChanged();
		public BowlerGroup()
		{
			this._BowlerManagementGroup = default(EntityRef<BowlerManagementGroup>);
			this._Bowler = default(EntityRef<Bowler>);
			OnCreated();
		}
		
		/// <summary>
		/// GroupId and BowlerId are both marked IsPrimaryKey, so a row is identified by the pair,
		/// not by either id alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupId", IsPrimaryKey=true)]
		public int GroupId
		{
			get
			{
				return this._GroupId;
			}
			set
			{
				if ((this._GroupId != value))
				{
					// Once the group reference holds an entity, changing GroupId alone would leave
					// key and object out of step, so the change is refused; assign
					// BowlerManagementGroup instead.
					if (this._BowlerManagementGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGroupIdChanging(value);
					this.SendPropertyChanging();
					this._GroupId = value;
					this.SendPropertyChanged("GroupId");
					this.OnGroupIdChanged();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BowlerId", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessLevel")]
		public int AccessLevel
		{
			get
			{
				return this._AccessLevel;
			}
			set
			{
				if ((this._AccessLevel != value))
				{
					this.OnAccessLevelChanging(value);
					this.SendPropertyChanging();
					this._AccessLevel = value;
					this.SendPropertyChanged("AccessLevel");
					this.OnAccessLevelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BowlerManagementGroup_BowlerGroup", Storage="_BowlerManagementGroup", ThisKey="GroupId", OtherKey="GroupId", IsForeignKey=true)]
		public BowlerManagementGroup BowlerManagementGroup
		{
			get
			{
				return this._BowlerManagementGroup.Entity;
			}
			set
			{
				BowlerManagementGroup previousValue = this._BowlerManagementGroup.Entity;
				// The body also runs when the value is unchanged but the reference was never
				// loaded or assigned; for example, assigning null to a new object still sets
				// GroupId to 0 and leaves the reference counted as assigned.
				if (((previousValue != value) 
							|| (this._BowlerManagementGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This side is cleared before the old group's BowlerGroups is reset, so during
					// that call this object no longer points at the old group.
					if ((previousValue != null))
					{
						this._BowlerManagementGroup.Entity = null;
						previousValue.BowlerGroups = null;
					}
					this._BowlerManagementGroup.Entity = value;
					if ((value != null))
					{
						value.BowlerGroups = this;
						// Written to the field, not through GroupId, whose setter would throw now
						// that the reference is assigned; no GroupId change event is raised.
						this._GroupId = value.GroupId;
					}
					else
					{
						this._GroupId = default(int);
					}
					this.SendPropertyChanged("BowlerManagementGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_BowlerGroup", Storage="_Bowler", ThisKey="BowlerId", OtherKey="BowlerId", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._Bowler.Entity = null;
						// Same unlinking as for the group, on the Bowler side; the new Bowler's
						// key is then copied straight into the BowlerId field.
						previousValue.BowlerGroups = null;
					}
					this._Bowler.Entity = value;
					if ((value != null))
					{
						value.BowlerGroups = this;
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
