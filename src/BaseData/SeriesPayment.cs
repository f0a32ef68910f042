/*
 * Maps a link row joining one Payment and one Series for LINQ to SQL, keyed by the pair PaymentId
 * and SeriesId, each also a foreign key. The key setters and the Payment and Series association
 * setters keep both views of each link in step. Setting an association writes the matching key
 * field directly and updates the back-reference on the other entity. A key setter refuses to
 * change once its association has been loaded or assigned. Every real change raises
 * PropertyChanging before the write and PropertyChanged after it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

namespace Simpler.Championships.Service.BaseData
{
    [global::System.Data.Linq.Mapping.TableAttribute()]
    public partial class SeriesPayment : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private int _PaymentId;
        
        private int _SeriesId;
        
        /// <summary>
        /// Deferred references to the related rows; their HasLoadedOrAssignedValue flag tells both
        /// the key setters and the association setters whether the related entity is already known.
        /// </summary>
        private EntityRef<Payment> _Payment;
        
        private EntityRef<Series> _Series;
        
        public SeriesPayment()
        {
            // Both references start at their struct default, neither loaded nor assigned, so the
            // key setters may be used freely until an association is set.
            this._Payment = default(EntityRef<Payment>);
            this._Series = default(EntityRef<Series>);
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentId", DbType="INT NOT NULL", IsPrimaryKey=true)]
        public int PaymentId
        {
            get
            {
                return this._PaymentId;
            }
            set
            {
                if ((this._PaymentId != value))
                {
                    // Once the Payment reference is loaded or assigned, changing PaymentId alone
                    // would disagree with it, so the setter throws
                    // ForeignKeyReferenceAlreadyHasValueException; change the Payment property
                    // instead.
                    if (this._Payment.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PaymentId = value;
                    this.SendPropertyChanged("PaymentId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="INT NOT NULL", IsPrimaryKey=true)]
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
                    if (this._Series.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SeriesId = value;
                    this.SendPropertyChanged("SeriesId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Payment_SeriesPayment", Storage="_Payment", ThisKey="PaymentId", OtherKey="PaymentId", IsForeignKey=true)]
        public Payment Payment
        {
            get
            {
                return this._Payment.Entity;
            }
            set
            {
                Payment previousValue = this._Payment.Entity;
                // Runs on a different value, and also on the first assignment even of an equal
                // value, for example null onto an unloaded reference, which then marks the
                // reference as assigned.
                if (((previousValue != value) 
                            || (this._Payment.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Detaches the old Payment first: clears this side, then clears its
                        // SeriesPayments reference back to this row.
                        this._Payment.Entity = null;
                        previousValue.SeriesPayments = null;
                    }
                    this._Payment.Entity = value;
                    if ((value != null))
                    {
                        value.SeriesPayments = this;
                        // Writes the key field rather than the PaymentId property, skipping the
                        // guard that would now throw; assigning a Payment whose PaymentId is 42
                        // sets PaymentId to 42, while assigning null resets it to 0.
                        this._PaymentId = value.PaymentId;
                    }
                    else
                    {
                        this._PaymentId = default(int);
                    }
                    this.SendPropertyChanged("Payment");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_SeriesPayment", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
        public Series Series
        {
            get
            {
                return this._Series.Entity;
            }
            set
            {
                Series previousValue = this._Series.Entity;
                if (((previousValue != value) 
                            || (this._Series.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Series.Entity = null;
                        // Same detach and relink as for Payment: the old Series loses its
                        // SeriesPayments link, the new one points back to this row and SeriesId
                        // follows it.
                        previousValue.SeriesPayments = null;
                    }
                    this._Series.Entity = value;
                    if ((value != null))
                    {
                        value.SeriesPayments = this;
                        this._SeriesId = value.SeriesId;
                    }
                    else
                    {
                        this._SeriesId = default(int);
                    }
                    this.SendPropertyChanged("Series");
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

         private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
  }
