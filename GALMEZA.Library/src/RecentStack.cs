using System;
using System.Collections;

namespace GALMEZA.Library
{
  /// <summary>
  /// Summary description for RecentStack.
  /// </summary>
  public class RecentStack : IEnumerable
  {
    #region Const & Fields

    private const string keyRecent = "Recent";
    private const string keyItem = "Item {0}";

    private int m_MaxCount;
    private System.Collections.ArrayList m_ArrayList;

    #endregion



    #region Constructor

    /// <summary>
    /// Create a new element RecentStack with maximal items of "maxCount"
    /// </summary>
    /// <param name="maxCount">Maximal items in RecentStack.</param>
    public RecentStack(int maxCount)
    {
      if (maxCount < 0)
        throw new ArgumentOutOfRangeException();

      m_MaxCount = maxCount;
      // maxCount is only the starting size; the limit is enforced in Add and in the MaxCount
      // setter.
      m_ArrayList = new System.Collections.ArrayList(maxCount);
    }



    #endregion



    #region Properties

    /// <summary>
    /// Number of files in RecentStack
    /// </summary>
    public int Count
    {
      get {
        return m_ArrayList.Count;
      }
    }

    /// <summary>
    /// Maximal number of files in RecentStack
    /// </summary>
    public int MaxCount
    {
      get {
        return m_MaxCount;
      }
      set {
        if (value < 0)
          throw new ArgumentOutOfRangeException();

        m_MaxCount = value;
        // Lowering the limit drops the oldest items from the end of the list.
        while (m_ArrayList.Count > m_MaxCount) {
          m_ArrayList.RemoveAt(m_ArrayList.Count - 1);
        }
      }
    }

    /// <summary>
    /// Add a string element in RecentStack
    /// </summary>
    /// <param name="item">The string element</param>
    public void Add(string item)
    {
      // Remove uses string equality, so adding an item again moves it to the front instead of
      // adding a duplicate.
      m_ArrayList.Remove(item);
      m_ArrayList.Insert(0, item);
      // With MaxCount 0 the new item is removed again at once.
      while (m_ArrayList.Count > m_MaxCount) {
        m_ArrayList.RemoveAt(m_ArrayList.Count - 1);
      }
    }


    /// <summary>
    /// Indexar
    /// </summary>
    /// <param name="index">The index</param>
    /// <returns>The string value of index.</returns>
    public string this[int index]
    {
      get {
        return (string)m_ArrayList[index];
      }
    }

    /// <summary>
    /// Save RecentStack into Registration
    /// </summary>
    public void Save()
    {
      // Saves the newest item as "Item 0". Entries with higher indexes from an earlier, longer
      // list are not deleted.
      Microsoft.Win32.RegistryKey regKey = MyRegistry.UserAppDataRegistry.CreateSubKey(keyRecent);
      int count = Count;
      for (int i = 0; i < count; i++) {
        regKey.SetValue(string.Format(keyItem, i), this[i]);
      }
      regKey.Close();
    }




    /// <summary>
    /// Load RecentStack
    /// </summary>
    public void Load()
    {
      Microsoft.Win32.RegistryKey regKey = MyRegistry.UserAppDataRegistry.CreateSubKey(keyRecent);
      try {
        int maximum = MaxCount;
        // Reads from the oldest index up to the newest, so each Add pushes the newer item to the
        // front and the saved order is rebuilt.
        for (int i = maximum - 1; i >= 0; i--) {
          object o = regKey.GetValue(string.Format(keyItem, i));
          if (o != null) {
            // A value that is not a string throws InvalidCastException, which is caught and stops
            // loading, keeping the items added so far.
            this.Add((string)o);
          }
        }
      }
      catch (Exception) {
      }
      regKey.Close();
    }
    #endregion



    #region IEnumerable Members

    ///<summary>
    ///Returns an enumerator that can iterate through a collection.
    ///</summary>
    ///<returns>An System.Collections.IEnumerator that can be used to iterate through the RecentStack.</returns>
    public IEnumerator GetEnumerator()
    {
      return m_ArrayList.GetEnumerator();
    }
    #endregion
  }
}
