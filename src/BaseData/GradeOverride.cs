/*
 * Maps one row of the GradeOverrides table for LINQ to SQL: a one-character key column Grade, a
 * required text Override of up to 20 characters and an optional one-character Code. Each property
 * setter ignores a value equal to the current one. Otherwise it runs the same sequence: the
 * partial changing hook, the PropertyChanging event, the field write, the PropertyChanged event
 * and the partial changed hook. A DataContext or bound view therefore sees every real change.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;

namespace Simpler.Championships.Service.BaseData
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="GradeOverrides")]
    public partial class GradeOverride : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields named in each column's Storage setting, so LINQ to SQL reads and writes
        /// them directly when it fills an entity from a row, without running the setters or raising
        /// events.
        /// </summary>
        private string _Grade;
        private string _Override;
        private string _Code;
      
        public GradeOverride()
        {
            OnCreated();
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Grade", DbType="nvarchar(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
        public string Grade
        {
            get
            {
                return this._Grade;
            }
            set
            {
                // String inequality compares by value, so assigning the same text raises no events
                // and calls no hooks; null and an empty string count as different values.
                if ((this._Grade != value))
                {
                    this.OnGradeChanging(value);
                    this.SendPropertyChanging();
                    this._Grade = value;
                    this.SendPropertyChanged("Grade");
                    this.OnGradeChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Override", DbType="nvarchar(20) NOT NULL", CanBeNull=false)]
        public string Override
        {
            get
            {
                return this._Override;
            }
            set
            {
                if ((this._Override != value))
                {
                    this.OnOverrideChanging(value);
                    this.SendPropertyChanging();
                    this._Override = value;
                    this.SendPropertyChanged("Override");
                    this.OnOverrideChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="nchar(1) NULL")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.OnCodeChanging(value);
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                    this.OnCodeChanged();
                }
            }
        }

        #region Change methods

        /// <summary>
        /// Hooks that another part of this partial class may implement; the language removes the
        /// call to any of them left without a body, so they cost nothing when unused.
        /// </summary>
        partial void OnCreated();
        partial void OnGradeChanged();
        partial void OnGradeChanging(string value);
        partial void OnOverrideChanged();
        partial void OnOverrideChanging(string value);
        partial void OnCodeChanged();
        partial void OnCodeChanging(string value);

        #endregion


        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Every change reuses one static args instance whose property name is empty, so
                // PropertyChanging handlers cannot tell which property is about to change.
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
