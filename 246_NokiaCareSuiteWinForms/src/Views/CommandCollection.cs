namespace Nokia.CareSuite.WinForms.Views
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// A collection of Command objects.
    /// This collection inherits from KeyedCollection indexed by the name of the
    /// command.
    /// </summary>
    public class CommandCollection : KeyedCollection<string, Command>
    {
        #region Protected Methods

        /// <summary>
        /// Returns the key for the item which is used to store the item in the
        /// collection and as a parameter to index the collection.
        /// </summary>
        /// <param name="item">The item to return the key for.</param>
        /// <returns>A string, the name of the item.</returns>
        protected override string GetKeyForItem(Command item)
        {
            return item.Name;
        }

        #endregion Protected Methods

        /// <summary>
        /// Utility method to determine equality of commands by name member variable.
        /// </summary>
        /// <param name="collection">Command collection to be considered.</param>
        /// <param name="command">Command to be searched for.</param>
        /// <returns>Returns true on successful find, false if no match is found.</returns>
        /// <exception cref="System.ArgumentNullException">If the collection of commands or command is null.</exception>
        public static bool CollectionContains(KeyedCollection<string, Command> collection, Command command)
        {
            bool found = false;
            try
            {
                if (null == collection || null == command)
                {
                    if (null == collection)
                    {
                        throw new ArgumentNullException(Properties.Resources.CommandCollection_UnableToCompare_CollectionWasNull);
                    }
                    else
                    {
                        throw new ArgumentNullException(Properties.Resources.CommandCollection_UnableToCompare_CommandWasNull);
                    }
                }

                //Find the command by name
                foreach (Command c in collection)
                {
                    if (!string.IsNullOrEmpty(c.Name) && !string.IsNullOrEmpty(command.Name) && c.Name.Equals(command.Name))
                    {
                        found = true;
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
            return found;
        }
    }
}
