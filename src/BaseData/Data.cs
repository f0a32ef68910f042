/*
 * Maps three database tables to LINQ to SQL entity classes for payments, trophy events and trophy
 * event divisions, and keeps their in-memory object graph consistent while it is edited. Every
 * mapped column setter follows one pattern: when the new value differs, it calls a partial
 * Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged and then calls
 * the partial Changed hook, so a DataContext tracking the entity hears of the edit before it
 * happens. Each foreign key column is tied to its reference property. Assigning the reference
 * moves the entity between the parents' collections and copies the parent's key, and setting the
 * raw key is refused once the reference holds a value. Each one-to-many collection is an EntitySet
 * whose attach and detach callbacks set or clear the child's back reference, and the equality
 * guards in the reference setters stop the two sides from calling each other without end.
 */
namespace Simpler.Championships.Service.BaseData {
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Payments")]
	public partial class Payment : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One args instance with an empty property name is shared by all Payment objects and
		/// reused for every PropertyChanging event, so nothing is allocated per change, but
		/// listeners cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PaymentId;
		
		private decimal _Amount;
		
		private int _BowlerId;
		
		private System.DateTime _TimeStamp;
		
		private string _Comment;
		
		/// <summary>
		/// One-to-one links matched on PaymentId from the other table's side; unlike _Bowler,
		/// assigning them never writes a key into this entity.
		/// </summary>
		private EntityRef<QualifierPayment> _QualifierPayments;
		
		private EntityRef<SeriesPayment> _SeriesPayments;
		
		/// <summary>
		/// Its loaded-or-assigned state decides whether BowlerId may still be set directly.
		/// </summary>
		private EntityRef<Bowler> _Bowler;
		
		#region Extensibility Method Definitions
		partial void OnPaymentIdChanging(int value);
		partial void OnPaymentIdChanged();
		partial void OnAmountChanging(decimal value);
		partial void OnAmountChanged();
		partial void OnBowlerIdChanging(int value);
		partial void OnBowlerIdChanged();
		partial void OnTimeStampChanging(System.DateTime value);
		partial void OnTimeStampChanged();
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		#endregion
		/// <summary>
		/// Each EntityRef starts as default, a reference that is neither loaded nor assigned, so
		/// the first assignment to any of them passes the setter's guard even when the value is
		/// null.
		/// </summary>
		public Payment() {
			this._QualifierPayments = default(EntityRef<QualifierPayment>);
			this._SeriesPayments = default(EntityRef<SeriesPayment>);
			this._Bowler = default(EntityRef<Bowler>);
		}
		
		/// <summary>
		/// The database generates this key; a new Payment holds 0 until it is inserted, and then
		/// AutoSync.OnInsert copies the generated value back into _PaymentId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentId", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int PaymentId {
			get {
				return this._PaymentId;
			}
			set {
				// Nothing happens when the value is equal, so writing back the current id raises
				// no events and marks nothing as changed.
				if ((this._PaymentId != value)) {
					this.OnPaymentIdChanging(value);
					this.SendPropertyChanging();
					this._PaymentId = value;
					this.SendPropertyChanged("PaymentId");
					this.OnPaymentIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount")]
		public decimal Amount {
			get {
				return this._Amount;
			}
			set {
				// decimal equality ignores scale: setting 10.00m over a stored 10.0m counts as
				// equal, neither the hooks nor the events fire, and the stored value keeps its old
				// scale.
				if ((this._Amount != value)) {
					this.OnAmountChanging(value);
					this.SendPropertyChanging();
					this._Amount = value;
					this.SendPropertyChanged("Amount");
					this.OnAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BowlerId")]
		public int BowlerId {
			get {
				return this._BowlerId;
			}
			// Once the Bowler reference is loaded or assigned, the raw key is fixed. Change it
			// through Bowler instead, or the exception below is thrown.
			set {
				if ((this._BowlerId != value)) {
					// The check sits inside the inequality test, so assigning the current key
					// again is still allowed after the Bowler is loaded.
					if (this._Bowler.HasLoadedOrAssignedValue) {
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeStamp")]
		public System.DateTime TimeStamp {
			get {
				return this._TimeStamp;
			}
			set {
				// DateTime != compares ticks only, so a value with the same ticks but a different
				// Kind is treated as unchanged and is not stored.
				if ((this._TimeStamp != value)) {
					this.OnTimeStampChanging(value);
					this.SendPropertyChanging();
					this._TimeStamp = value;
					this.SendPropertyChanged("TimeStamp");
					this.OnTimeStampChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false describes the column only; this setter stores null without complaint,
		/// and string != compares contents, so an equal but distinct string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", CanBeNull=false)]
		public string Comment {
			get {
				return this._Comment;
			}
			set {
				if ((this._Comment != value)) {
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the non-foreign-key side of a one-to-one link. The key lives on
		/// QualifierPayment, matched on PaymentId, and IsUnique allows at most one such row per
		/// payment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Payment_QualifierPayment", Storage="_QualifierPayments", ThisKey="PaymentId", OtherKey="PaymentId", IsUnique=true, IsForeignKey=false)]
		public QualifierPayment QualifierPayments {
			get {
				return this._QualifierPayments.Entity;
			}
			set {
				QualifierPayment previousValue = this._QualifierPayments.Entity;
				// The second test lets the first assignment through even when the value equals the
				// current null entity, which leaves the reference marked as assigned.
				if (((previousValue != value) 
							|| (this._QualifierPayments.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// Our side is cleared before the old partner's Payment is reset. If that reset
					// leads back into this setter, the guard then sees null against null on an
					// assigned reference and returns.
					if ((previousValue != null)) {
						this._QualifierPayments.Entity = null;
						previousValue.Payment = null;
					}
					// Stored before value.Payment is set, so a call back into this setter with the
					// same entity finds it already in place and does nothing.
					this._QualifierPayments.Entity = value;
					if ((value != null)) {
						value.Payment = this;
					}
					this.SendPropertyChanged("QualifierPayments");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as QualifierPayments, with SeriesPayment holding the PaymentId
		/// key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Payment_SeriesPayment", Storage="_SeriesPayments", ThisKey="PaymentId", OtherKey="PaymentId", IsUnique=true, IsForeignKey=false)]
		public SeriesPayment SeriesPayments {
			get {
				return this._SeriesPayments.Entity;
			}
			set {
				SeriesPayment previousValue = this._SeriesPayments.Entity;
				if (((previousValue != value) 
							|| (this._SeriesPayments.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._SeriesPayments.Entity = null;
						previousValue.Payment = null;
					}
					this._SeriesPayments.Entity = value;
					if ((value != null)) {
						value.Payment = this;
					}
					this.SendPropertyChanged("SeriesPayments");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign-key side of the link: the row's BowlerId must match the BowlerId of
		/// a Bowler.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Bowler_Payment", Storage="_Bowler", ThisKey="BowlerId", OtherKey="BowlerId", IsForeignKey=true)]
		public Bowler Bowler {
			get {
				return this._Bowler.Entity;
			}
			set {
				Bowler previousValue = this._Bowler.Entity;
				if (((previousValue != value) 
							|| (this._Bowler.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// The reference is cleared before the old Bowler's Payments is updated, so any
					// callback that sets Bowler to null meets the equality guard and does nothing.
					if ((previousValue != null)) {
						this._Bowler.Entity = null;
						previousValue.Payments.Remove(this);
					}
					// Set before Payments.Add for the same reason, so a callback that assigns this
					// same Bowler again returns at once.
					this._Bowler.Entity = value;
					if ((value != null)) {
						value.Payments.Add(this);
						// The backing field is written directly because the BowlerId setter would
						// throw once _Bowler holds a value.
						this._BowlerId = value.BowlerId;
					}
					else {
						// Clearing the reference also resets the key. For example, a payment
						// linked to bowler 12 and then set to null ends with BowlerId 0, not 12.
						this._BowlerId = default(int);
					}
					this.SendPropertyChanged("Bowler");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, using the shared empty args; the null test skips the
		/// call when nobody has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new args that carry the property name, for example "Amount", so
		/// subscribers learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="TrophyEvents")]
	public partial class TrophyEvent : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Same shared empty args as in Payment, held separately for this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EventId;
		
		private string _Name;
		
		private string _Letter;
		
		/// <summary>
		/// Child divisions of this event. The set is built with callbacks that keep each child's
		/// TrophyEvent reference in step with its membership.
		/// </summary>
		private EntitySet<TrophyEventDivision> _TrophyEventDivisions;
		
		#region Extensibility Method Definitions
		partial void OnEventIdChanging(int value);
		partial void OnEventIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnLetterChanging(string value);
		partial void OnLetterChanged();
		#endregion
		
		public TrophyEvent() {
			// Because the callbacks are wired here, adding a division to or removing it from this
			// set updates the division's TrophyEvent reference, which in turn copies or resets its
			// EventId.
			this._TrophyEventDivisions = new EntitySet<TrophyEventDivision>(new Action<TrophyEventDivision>(this.attach_TrophyEventDivisions), new Action<TrophyEventDivision>(this.detach_TrophyEventDivisions));
		}
		
		/// <summary>
		/// Database-generated key. A division linked to a new, not yet inserted event copies
		/// whatever EventId holds at that moment, which is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventId", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int EventId {
			get {
				return this._EventId;
			}
			set {
				if ((this._EventId != value)) {
					this.OnEventIdChanging(value);
					this.SendPropertyChanging();
					this._EventId = value;
					this.SendPropertyChanged("EventId");
					this.OnEventIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Letter", CanBeNull=false)]
		public string Letter {
			get {
				return this._Letter;
			}
			set {
				if ((this._Letter != value)) {
					this.OnLetterChanging(value);
					this.SendPropertyChanging();
					this._Letter = value;
					this.SendPropertyChanged("Letter");
					this.OnLetterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TrophyEvent_TrophyEventDivision", Storage="_TrophyEventDivisions", ThisKey="EventId", OtherKey="EventId")]
		public EntitySet<TrophyEventDivision> TrophyEventDivisions {
			get {
				return this._TrophyEventDivisions;
			}
			set {
				// Assign replaces the contents of the existing set rather than swapping the field,
				// so the constructor's attach and detach callbacks stay in force for every
				// division added or removed.
				this._TrophyEventDivisions.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_TrophyEventDivisions(TrophyEventDivision entity) {
			// PropertyChanging on this event is raised before the child's reference changes.
			// Assigning TrophyEvent makes the division's setter copy this event's EventId into it.
			this.SendPropertyChanging();
			entity.TrophyEvent = this;
		}
		
		private void detach_TrophyEventDivisions(TrophyEventDivision entity) {
			// Clearing the division's reference also resets its EventId to 0.
			this.SendPropertyChanging();
			entity.TrophyEvent = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="TrophyEventDivisions")]
	public partial class TrophyEventDivision : INotifyPropertyChanging, INotifyPropertyChanged {

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DivisionId;
		
		private int _EventId;
		
		private string _Name;
		
		private System.Nullable<int> _AverageLimit;
		
		private int _Gender;
		
		private System.Nullable<int> _HandicapPercentage;
		
		private System.Nullable<int> _HandicapThreshold;
		
		private System.Nullable<int> _CutNumber;
		
		private System.Nullable<System.DateTime> _FinalsCheckin;
		
		private System.Nullable<decimal> _FinalsFee;
		
		private System.Nullable<decimal> _FinalsFund;
		
		private System.Nullable<decimal> _QualifyingFee;
		
		private System.Nullable<decimal> _PrizeFirstPercentage;
		
		private System.Nullable<decimal> _PrizeSecondPercentage;
		
		private System.Nullable<decimal> _PrizeThirdPercentage;
		
		private System.Nullable<bool> _IsThirdEqual;
		
		private System.Nullable<decimal> _Sponsorship;

		private System.Nullable<int> _QualifyingSquads;

		private System.Nullable<bool> _UseEntries;

		/// <summary>
		/// Child qualifiers keyed by DivisionId, with callbacks that maintain each qualifier's
		/// TrophyEventDivision reference.
		/// </summary>
		private EntitySet<TrophyQualifier> _TrophyQualifiers;
		
		private EntityRef<TrophyEvent> _TrophyEvent;
		
		#region Extensibility Method Definitions
		partial void OnDivisionIdChanging(int value);
		partial void OnDivisionIdChanged();
		partial void OnEventIdChanging(int value);
		partial void OnEventIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnAverageLimitChanging(System.Nullable<int> value);
		partial void OnAverageLimitChanged();
		partial void OnGenderChanging(int value);
		partial void OnGenderChanged();
		partial void OnHandicapPercentageChanging(System.Nullable<int> value);
		partial void OnHandicapPercentageChanged();
		partial void OnHandicapThresholdChanging(System.Nullable<int> value);
		partial void OnHandicapThresholdChanged();
		partial void OnCutNumberChanging(System.Nullable<int> value);
		partial void OnCutNumberChanged();
		partial void OnFinalsCheckinChanging(System.Nullable<System.DateTime> value);
		partial void OnFinalsCheckinChanged();
		partial void OnFinalsFeeChanging(System.Nullable<decimal> value);
		partial void OnFinalsFeeChanged();
		partial void OnFinalsFundChanging(System.Nullable<decimal> value);
		partial void OnFinalsFundChanged();
		partial void OnQualifyingFeeChanging(System.Nullable<decimal> value);
		partial void OnQualifyingFeeChanged();
		partial void OnPrizeFirstPercentageChanging(System.Nullable<decimal> value);
		partial void OnPrizeFirstPercentageChanged();
		partial void OnPrizeSecondPercentageChanging(System.Nullable<decimal> value);
		partial void OnPrizeSecondPercentageChanged();
		partial void OnPrizeThirdPercentageChanging(System.Nullable<decimal> value);
		partial void OnPrizeThirdPercentageChanged();
		partial void OnIsThirdEqualChanging(System.Nullable<bool> value);
		partial void OnIsThirdEqualChanged();
		partial void OnSponsorshipChanging(System.Nullable<decimal> value);
		partial void OnSponsorshipChanged();
		partial void OnQualifyingSquadsChanging(System.Nullable<int> value);
		partial void OnQualifyingSquadsChanged();
		partial void OnUseEntriesChanging(System.Nullable<bool> value);
		partial void OnUseEntriesChanged();
		#endregion
		
		public TrophyEventDivision() {
			this._TrophyQualifiers = new EntitySet<TrophyQualifier>(new Action<TrophyQualifier>(this.attach_TrophyQualifiers), new Action<TrophyQualifier>(this.detach_TrophyQualifiers));
			// The qualifier set gets its callbacks, while the event reference starts neither
			// loaded nor assigned, so the first TrophyEvent assignment always passes the guard.
			this._TrophyEvent = default(EntityRef<TrophyEvent>);
		}
		
		/// <summary>
		/// Database-generated, as with EventId on TrophyEvent: it stays 0 until insert, and then
		/// AutoSync.OnInsert copies the new value back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionId", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int DivisionId {
			get {
				return this._DivisionId;
			}
			set {
				if ((this._DivisionId != value)) {
					this.OnDivisionIdChanging(value);
					this.SendPropertyChanging();
					this._DivisionId = value;
					this.SendPropertyChanged("DivisionId");
					this.OnDivisionIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventId")]
		public int EventId {
			get {
				return this._EventId;
			}
			set {
				if ((this._EventId != value)) {
					// The raw key is frozen here the same way BowlerId is on Payment. Once
					// TrophyEvent is loaded or assigned, changing EventId throws; change the event
					// through the TrophyEvent property instead.
					if (this._TrophyEvent.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEventIdChanging(value);
					this.SendPropertyChanging();
					this._EventId = value;
					this.SendPropertyChanged("EventId");
					this.OnEventIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageLimit")]
		public System.Nullable<int> AverageLimit {
			get {
				return this._AverageLimit;
			}
			set {
				// Lifted comparison on a nullable: null to 5 counts as a change, but null to null
				// does not, so clearing an already empty limit raises no events.
				if ((this._AverageLimit != value)) {
					this.OnAverageLimitChanging(value);
					this.SendPropertyChanging();
					this._AverageLimit = value;
					this.SendPropertyChanged("AverageLimit");
					this.OnAverageLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender")]
		public int Gender {
			get {
				return this._Gender;
			}
			set {
				// A plain int column, so a new division holds 0 here until it is set.
				if ((this._Gender != value)) {
					this.OnGenderChanging(value);
					this.SendPropertyChanging();
					this._Gender = value;
					this.SendPropertyChanged("Gender");
					this.OnGenderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HandicapPercentage")]
		public System.Nullable<int> HandicapPercentage {
			get {
				return this._HandicapPercentage;
			}
			set {
				// Like the other nullable columns, null is stored as-is; the setter checks neither
				// range nor sign.
				if ((this._HandicapPercentage != value)) {
					this.OnHandicapPercentageChanging(value);
					this.SendPropertyChanging();
					this._HandicapPercentage = value;
					this.SendPropertyChanged("HandicapPercentage");
					this.OnHandicapPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HandicapThreshold")]
		public System.Nullable<int> HandicapThreshold {
			get {
				return this._HandicapThreshold;
			}
			set {
				if ((this._HandicapThreshold != value)) {
					this.OnHandicapThresholdChanging(value);
					this.SendPropertyChanging();
					this._HandicapThreshold = value;
					this.SendPropertyChanged("HandicapThreshold");
					this.OnHandicapThresholdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CutNumber")]
		public System.Nullable<int> CutNumber {
			get {
				return this._CutNumber;
			}
			set {
				if ((this._CutNumber != value)) {
					this.OnCutNumberChanging(value);
					this.SendPropertyChanging();
					this._CutNumber = value;
					this.SendPropertyChanged("CutNumber");
					this.OnCutNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalsCheckin")]
		public System.Nullable<System.DateTime> FinalsCheckin {
			get {
				return this._FinalsCheckin;
			}
			set {
				// A nullable DateTime compares on ticks only when both sides have a value, so a
				// value with a different Kind but the same ticks is not stored.
				if ((this._FinalsCheckin != value)) {
					this.OnFinalsCheckinChanging(value);
					this.SendPropertyChanging();
					this._FinalsCheckin = value;
					this.SendPropertyChanged("FinalsCheckin");
					this.OnFinalsCheckinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalsFee")]
		public System.Nullable<decimal> FinalsFee {
			get {
				return this._FinalsFee;
			}
			set {
				// The fee and prize columns are nullable decimals, and scale is ignored when they
				// are compared, so 5.0m and 5.00m count as the same value.
				if ((this._FinalsFee != value)) {
					this.OnFinalsFeeChanging(value);
					this.SendPropertyChanging();
					this._FinalsFee = value;
					this.SendPropertyChanged("FinalsFee");
					this.OnFinalsFeeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalsFund")]
		public System.Nullable<decimal> FinalsFund {
			get {
				return this._FinalsFund;
			}
			set {
				if ((this._FinalsFund != value)) {
					this.OnFinalsFundChanging(value);
					this.SendPropertyChanging();
					this._FinalsFund = value;
					this.SendPropertyChanged("FinalsFund");
					this.OnFinalsFundChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualifyingFee")]
		public System.Nullable<decimal> QualifyingFee {
			get {
				return this._QualifyingFee;
			}
			set {
				if ((this._QualifyingFee != value)) {
					this.OnQualifyingFeeChanging(value);
					this.SendPropertyChanging();
					this._QualifyingFee = value;
					this.SendPropertyChanged("QualifyingFee");
					this.OnQualifyingFeeChanged();
				}
			}
		}
		
		/// <summary>
		/// Name maps this property to the PrizeFirstPct column. Storage names the field that LINQ
		/// to SQL reads and writes directly, bypassing this setter when rows are materialized.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PrizeFirstPct", Storage="_PrizeFirstPercentage")]
		public System.Nullable<decimal> PrizeFirstPercentage {
			get {
				return this._PrizeFirstPercentage;
			}
			set {
				if ((this._PrizeFirstPercentage != value)) {
					this.OnPrizeFirstPercentageChanging(value);
					this.SendPropertyChanging();
					this._PrizeFirstPercentage = value;
					this.SendPropertyChanged("PrizeFirstPercentage");
					this.OnPrizeFirstPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to the PrizeSecondPct column, in the same way as the first prize share.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PrizeSecondPct", Storage="_PrizeSecondPercentage")]
		public System.Nullable<decimal> PrizeSecondPercentage {
			get {
				return this._PrizeSecondPercentage;
			}
			set {
				if ((this._PrizeSecondPercentage != value)) {
					this.OnPrizeSecondPercentageChanging(value);
					this.SendPropertyChanging();
					this._PrizeSecondPercentage = value;
					this.SendPropertyChanged("PrizeSecondPercentage");
					this.OnPrizeSecondPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to the PrizeThirdPct column, in the same way as the first prize share.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PrizeThirdPct", Storage="_PrizeThirdPercentage")]
		public System.Nullable<decimal> PrizeThirdPercentage {
			get {
				return this._PrizeThirdPercentage;
			}
			set {
				if ((this._PrizeThirdPercentage != value)) {
					this.OnPrizeThirdPercentageChanging(value);
					this.SendPropertyChanging();
					this._PrizeThirdPercentage = value;
					this.SendPropertyChanged("PrizeThirdPercentage");
					this.OnPrizeThirdPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsThirdEqual")]
		public System.Nullable<bool> IsThirdEqual {
			get {
				return this._IsThirdEqual;
			}
			set {
				// A nullable bool has three states, and moving between null and false counts as a
				// change.
				if ((this._IsThirdEqual != value)) {
					this.OnIsThirdEqualChanging(value);
					this.SendPropertyChanging();
					this._IsThirdEqual = value;
					this.SendPropertyChanged("IsThirdEqual");
					this.OnIsThirdEqualChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sponsorship")]
		public System.Nullable<decimal> Sponsorship {
			get {
				return this._Sponsorship;
			}
			set {
				if ((this._Sponsorship != value)) {
					this.OnSponsorshipChanging(value);
					this.SendPropertyChanging();
					this._Sponsorship = value;
					this.SendPropertyChanged("Sponsorship");
					this.OnSponsorshipChanged();
				}
			}
		}

		/// <summary>
		/// DbType gives the SQL type explicitly as int, which most other columns in this class
		/// leave unset.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualifyingSquads", DbType="int")]
		public System.Nullable<int> QualifyingSquads {
			get {
				return this._QualifyingSquads;
			}
			set {
				if ((this._QualifyingSquads != value))
				{
					this.OnQualifyingSquadsChanging(value);
					this.SendPropertyChanging();
					this._QualifyingSquads = value;
					this.SendPropertyChanged("QualifyingSquads");
					this.OnQualifyingSquadsChanged();
				}
			}
		}

		/// <summary>
		/// DbType maps this nullable bool explicitly to a bit column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseEntries", DbType="bit")]
		public System.Nullable<bool> UseEntries {
			get {
				return this._UseEntries;
			}
			set {
				if ((this._UseEntries != value))
				{
					this.OnUseEntriesChanging(value);
					this.SendPropertyChanging();
					this._UseEntries = value;
					this.SendPropertyChanged("UseEntries");
					this.OnUseEntriesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TrophyEventDivision_TrophyQualifier", Storage="_TrophyQualifiers", ThisKey="DivisionId", OtherKey="DivisionId")]
		public EntitySet<TrophyQualifier> TrophyQualifiers {
			get {
				return this._TrophyQualifiers;
			}
			set {
				// As with the event's divisions, Assign replaces contents so the attach and detach
				// callbacks keep running.
				this._TrophyQualifiers.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the foreign-key side of the event link: EventId here matches the EventId of a
		/// TrophyEvent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TrophyEvent_TrophyEventDivision", Storage="_TrophyEvent", ThisKey="EventId", OtherKey="EventId", IsForeignKey=true)]
		public TrophyEvent TrophyEvent {
			get {
				return this._TrophyEvent.Entity;
			}
			set {
				TrophyEvent previousValue = this._TrophyEvent.Entity;
				if (((previousValue != value) 
							|| (this._TrophyEvent.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// Moving a division from event A to event B works like this: the reference is
					// cleared, and then A's set removes the division. A's detach callback sets
					// TrophyEvent to null, and the guard sees null against null on an assigned
					// reference and returns.
					if ((previousValue != null)) {
						this._TrophyEvent.Entity = null;
						previousValue.TrophyEventDivisions.Remove(this);
					}
					// Set before B's set adds the division, so the attach callback's assignment of
					// B compares equal and returns at once.
					this._TrophyEvent.Entity = value;
					if ((value != null)) {
						value.TrophyEventDivisions.Add(this);
						// The key is copied from the new event. For an event with EventId 7 this
						// gives 7, and clearing the reference gives 0.
						this._EventId = value.EventId;
					}
					else {
						this._EventId = default(int);
					}
					this.SendPropertyChanged("TrophyEvent");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			// Uses the class's shared empty args, raised before any field changes, and skipped
			// when nobody has subscribed.
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			// Builds new args with the property name on each call, for example "CutNumber".
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_TrophyQualifiers(TrophyQualifier entity) {
			// Runs when a qualifier is added to TrophyQualifiers. It raises PropertyChanging on
			// the division first and then points the qualifier at this division.
			this.SendPropertyChanging();
			entity.TrophyEventDivision = this;
		}
		
		private void detach_TrophyQualifiers(TrophyQualifier entity) {
			// Runs when a qualifier is removed from the set, and clears the qualifier's
			// TrophyEventDivision reference.
			this.SendPropertyChanging();
			entity.TrophyEventDivision = null;
		}
	}
}
