using System;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// A base record class that reports its changes so we can use it in grid controls etc
    /// </summary>
    public abstract class SchemaBase : ErrorValidation, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isDirty;

        /// <summary>
        /// True once any data property of the object has been changed
        /// </summary>
        public virtual bool IsDirty
        {
            get {return _isDirty;}
            set {_isDirty = value;}
        }

        #region Event Handling
        internal EventHandler _recordChanged;

        /// <summary>
        /// Subscribe to this event if you want to know when the object changes
        /// </summary>
        public event EventHandler RecordChanged
        {
            add
            {
                _recordChanged += value;
            }
            remove
            {
                _recordChanged -= value;
            }
        }

        /// <summary>
        /// Check to see if anything has subscribed to the RecordChanged event and if so raise the event
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the eventargs of the event</param>
        internal virtual void OnRecordChanged(object sender, System.EventArgs e)
        {
            // Raising with no subscribers would throw NullReferenceException.
            if (_recordChanged != null)
                _recordChanged(this, e);
        }
        #endregion

        #region INotifyPropertyChanged Interface
        /// <summary>
        /// Raised when data in this object changes
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method defined to make raising the PropertyChangedEvent easier
        /// </summary>
        /// <param name="propertyName">The name of the data property that changed on this object</param>
        /// <param name="oldPropertyValue">The value before the change</param>
        /// <param name="newPropertyValue">The new value of the property</param>
        protected void OnDataChanged<T>(string propertyName, ref T oldPropertyValue, ref T newPropertyValue)
        {
            // Null old and null new count as no change; otherwise the old value's Equals decides,
            // so a type's own Equals override controls whether the record is marked dirty and
            // binding is notified.
            if (oldPropertyValue == null ? newPropertyValue != null :
                !oldPropertyValue.Equals(newPropertyValue))
            {
                IsDirty = true;
                // Writes through the ref so the caller's backing field holds the new value before
                // listeners read the property.
                oldPropertyValue = newPropertyValue;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
