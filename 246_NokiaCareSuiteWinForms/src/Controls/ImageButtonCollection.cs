namespace Nokia.CareSuite.WinForms.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Nokia.CareSuite.WinForms.Properties;

    /// <summary>
    /// ImageButton collection for HeadingLabel control.
    /// </summary>
    [Editor(@"System.ComponentModel.Design.CollectionEditor", typeof(UITypeEditor))]
    public sealed class ImageButtonCollection : IList<ImageButton>, IList
    {
        #region private members

        /// <summary>
        /// Internal collection of image buttons.
        /// </summary>        
        private List<ImageButton> m_buttons;

        /// <summary>
        /// Owner of this collection.
        /// </summary>        
        private HeadingLabel m_owner;

        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageButtonCollection"/> class.
        /// </summary>
        /// <param name="owner">owner HeadingLabel control.</param>
        internal ImageButtonCollection(HeadingLabel owner)
        {
            //// initialize the button array
            this.m_buttons = new List<ImageButton>();

            //// set the owner (should be only from within of this lib)
            this.m_owner = owner;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Changes the owner without adding and removing any controls.
        /// </summary>
        /// <param name="newOwner">owner HeadingLabel control to set.</param>
        internal void InternalChangeOwner(HeadingLabel newOwner)
        {
            //// set the new owner
            this.m_owner = newOwner;
        }

        #endregion

        #region IList<ImageButton> implementation
        /// <summary>
        /// Adds an image button to the collection.
        /// </summary>
        /// <param name="item">The image button to be added to the end of the collection.</param>
        public void Add(ImageButton item)
        {
            //// check parameters
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            //// Add to the buttons list
            this.m_buttons.Add(item);

            //// add to the owner's buttons
            this.m_owner.AddButton(item);
        }

        /// <summary>
        /// Adds an array of image buttons to the collection.
        /// </summary>
        /// <param name="items">The array of image buttons to be added to the end of the collection.</param>
        public void AddRange(ImageButton[] items)
        {
            //// check the parameter
            if (items == null)
            {
                return;
            }

            //// add all items
            foreach (ImageButton button in items)
            {
                //// a single item can be null
                if (button != null)
                {
                    //// add the item to the end of the collection
                    this.Add(button);
                }
            }
        }

        /// <summary>
        /// Removes all image buttons from the collection.
        /// </summary>
        public void Clear()
        {
            //// remove all controls
            while (this.m_buttons.Count > 0)
            {
                //// Remove the first image button
                this.RemoveAt(0);
            }
        }

        /// <summary>
        /// Determines whether an image button is in the collection.
        /// </summary>
        /// <param name="item">The image button to locate in the collection.</param>
        /// <returns>true if item is found in the collection; otherwise, false.</returns>
        public bool Contains(ImageButton item)
        {
            //// return the result
            return this.m_buttons.Contains(item);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <exception cref="System.NotImplementedException">does not work for this collection.</exception>
        /// <param name="array">array.</param>
        /// <param name="arrayIndex">array index.</param>
        public void CopyTo(ImageButton[] array, int arrayIndex)
        {
            //// throw the exception
            throw new NotImplementedException(Resources.MethodNotImplemented_Exception);
        }

        /// <summary>
        /// Gets number of image buttons in the collection.
        /// </summary>        
        public int Count
        {
            get
            {
                //// return the sum
                return this.m_buttons.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>        
        public bool IsReadOnly
        {
            get
            {
                //// return the result
                return false;
            }
        }

        /// <summary>
        /// Removes an image button from the collection.
        /// </summary>
        /// <param name="item">The image button to remove from the collection.</param>
        /// <returns>true if item was successfully removed from the collection; otherwise, false. 
        /// This method also returns false if item is not found in the collection.</returns>
        public bool Remove(ImageButton item)
        {
            //// check the parameter
            if (item == null)
            {
                return false;
            }

            //// remove the item
            if (!this.m_buttons.Remove(item))
            {
                return false;
            }

            //// remove the item from the owner's buttons
            this.m_owner.RemoveButton(item);

            //// success
            return true;
        }

        #endregion

        #region IEnumerator<ImageButton> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>IEnumerator of ImageButtons.</returns>
        public IEnumerator<ImageButton> GetEnumerator()
        {
            //// return the enumerator
            return this.m_buttons.GetEnumerator();
        }

        #region IEnumerator Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            //// return the enumerator
            return this.m_buttons.GetEnumerator();
        }

        #endregion
        #endregion

        #region IList<ImageButton> Members

        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="item">The image button to locate in the collection.</param>
        /// <returns>The index of item if found in the list; otherwise, -1.</returns>
        public int IndexOf(ImageButton item)
        {
            //// get the result
            return this.m_buttons.IndexOf(item);
        }

        /// <summary>
        /// Inserts an image button to the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The image button to insert into the collection.</param>
        public void Insert(int index, ImageButton item)
        {
            //// insert the item
            this.m_buttons.Insert(index, item);

            //// add to the owner's buttons at the same index
            this.m_owner.AddButton(item, index);
        }

        /// <summary>
        /// Removes an image button from the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the image button to be removed.</param>
        public void RemoveAt(int index)
        {
            //// get the button (indexof)
            ImageButton button = this.m_buttons[index];

            //// remove the button
            this.Remove(button);
        }

        /// <summary>
        /// Gets or sets the image button at a specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the image button to get or set.</param>
        /// <returns>The ImageButton at the specified index.</returns>
        public ImageButton this[int index]
        {
            get
            {
                //// return the item
                return this.m_buttons[index];
            }

            set
            {
                //// remove the old button from the owner's buttons
                this.m_owner.RemoveButton(this.m_buttons[index]);

                //// perform setting
                this.m_buttons[index] = value;

                //// add to the owner's buttons at the same index
                this.m_owner.AddButton(value, index);
            }
        }

        #endregion

        #region IList Members
        /// <summary>
        /// Adds an item to the IList.
        /// </summary>
        /// <param name="value">The Object to add to the IList.</param>
        /// <returns>The position into which the new element was inserted.</returns>
        int IList.Add(object value)
        {
            //// try to cast and add
            this.Add(value as ImageButton);

            //// return the index
            return this.m_buttons.Count - 1;
        }

        /// <summary>
        /// Determines whether the IList contains a specific value.
        /// </summary>
        /// <param name="value">The Object to locate in the IList.</param>
        /// <returns>True if the Object is found in the IList; otherwise, false.</returns>
        bool IList.Contains(object value)
        {
            //// return the result
            return this.Contains(value as ImageButton);
        }

        /// <summary>
        /// Determines the index of a specific item in the IList.
        /// </summary>
        /// <param name="value">The Object to locate in the IList.</param>
        /// <returns>The index of value if found in the list; otherwise, -1.</returns>
        int IList.IndexOf(object value)
        {
            //// return the index
            return this.IndexOf(value as ImageButton);
        }

        /// <summary>
        /// Inserts an item to the IList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The Object to insert into the IList.</param>
        void IList.Insert(int index, object value)
        {
            //// convert and insert
            this.Insert(index, value as ImageButton);
        }

        /// <summary>
        /// Gets a value indicating whether the IList has a fixed size.
        /// </summary>
        bool IList.IsFixedSize
        {
            get
            {
                //// always
                return false;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the IList.
        /// </summary>
        /// <param name="value">The Object to remove from the IList.</param>
        void IList.Remove(object value)
        {
            //// try to convert and remove
            this.Remove(value as ImageButton);
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        object IList.this[int index]
        {
            get
            {
                //// get the item
                return this[index];
            }

            set
            {
                //// convert and set
                this[index] = value as ImageButton;
            }
        }

        #endregion

        #region ICollection Members
        /// <summary>
        /// Copies the elements of the collection to an System.Array,
        /// starting at a particular System.Array index.
        /// </summary>
        /// <param name="array">The one-dimensional System.Array that is the destination
        /// of the elements copied from collection. The System.Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        void ICollection.CopyTo(Array array, int index)
        {
            //// throw the exception
            throw new NotImplementedException(Resources.MethodNotImplemented_Exception);
        }

        /// <summary>
        /// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
        /// </summary>
        /// <remarks>Not supported - always throws <b>NotImplementedException</b>.</remarks>
        bool ICollection.IsSynchronized
        {
            get
            {
                //// throw the exception
                throw new NotImplementedException(Resources.MethodNotImplemented_Exception);
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the ICollection.
        /// </summary>
        /// <remarks>Not supported - always throws <b>NotImplementedException</b>.</remarks>
        object ICollection.SyncRoot
        {
            get
            {
                //// throw the exception
                throw new NotImplementedException(Resources.MethodNotImplemented_Exception);
            }
        }
        #endregion
    }
}    
